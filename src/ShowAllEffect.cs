/*
 * Effect browser: on start it shows one prefab from Effect at the origin. The z and x keys step
 * EffectIndex backward or forward with wraparound and spawn the newly selected effect, c spawns
 * the current one again, and Text1 shows the one-based number with its name.
 */
using UnityEngine;

[System.Serializable]
public class ShowAllEffect : MonoBehaviour {
	
		public string[] EffectName = {"BlueBall", "DeadBall" , "DeadExplode", "ElementalArrow",
		 "ElementalArrow2", "ElementalBal", "ElementalBall2", "ElementalBall3", 
		 "ElementalBall4" ,"Explode", "Explode2", "Explode3", "Explode4", 
		 "Explode5", "Explode6", "Explode7" ,"Explode8", "Explode9", "Explode10", 
		 "Explode11", "FireBall", "FlameEmission", "Hole", "IceBall" ,"IceCloud", 
		 "Kunai", "Kunai2", "Kunai3", "Kunai4", "Kunai5" ,"LaserFire", "LaserFire2", 
		 "LightningArrow", "LightningBall", "LightningBall2" ,"LightningRotateBall", 
		 "MagicCircleExplode", "MagicCircleRelease", "MagicCube" ,"PosionExplode", "Portal", 
		 "Portal2" ,"RainBowExplode", "RainBowExplode2", "RuneOfMagicCircle", "StarCore" ,
		 "StormCloud", "Strom", "SummonMagicCircle", "SummonMagicCircle2", "SummonMagicCircle3" ,
		 "Swamp"};
		
		public Transform[] Effect = new Transform [53];
		public  GUIText Text1;
		public int EffectIndex = 0;
		
		
		public void Start () {
		
		 Instantiate(Effect[EffectIndex], Vector3.zero, Quaternion.identity);   
		
		}
		
		public void Update () {
			
			// Index 0 shows as 1:BlueBall.
			Text1.text = EffectIndex + 1 +":"+ EffectName[EffectIndex];
			
		if (Input.GetKeyDown ("z"))
		{
			// Stepping wraps between 0 and 51: z at 0 goes to 51, and x at 51 goes to 0.
			if (EffectIndex <= 0)
				EffectIndex = 51;
			else
				EffectIndex-=1;
			
		 // Spawned copies are not removed here, so each key press adds another instance.
		 Instantiate(Effect[EffectIndex], Vector3.zero, Quaternion.identity);
		}
		
		if (Input.GetKeyDown ("x"))
		{
			if (EffectIndex < 51)
				EffectIndex+=1;
			else
				EffectIndex = 0;
			
		 Instantiate(Effect[EffectIndex], Vector3.zero, Quaternion.identity);
		}
		
		if (Input.GetKeyDown ("c"))
		{
		 Instantiate(Effect[EffectIndex], Vector3.zero, Quaternion.identity);
		}	
	
	}
}
