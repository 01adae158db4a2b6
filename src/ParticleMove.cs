using UnityEngine;

[System.Serializable]
public class ParticleMove : MonoBehaviour {
		public float speed = 0.1f;
			

   		public void Update () {
  
     		// Moves speed units along local -Z each frame rather than per second, so distance per
     		// second follows the frame rate.
     		transform.Translate(Vector3.back * speed);
       
   		}
}
