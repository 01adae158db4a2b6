using UnityEngine;

/// <summary>
/// Colors the second material, so the renderer must have at least two materials.
/// </summary>
[System.Serializable] public class colorSetterHead : MonoBehaviour
{
	public  GameObject colorObject;
	public  Color color;

	public virtual void Start ()
	{
		colorObject = this.gameObject;
		color = PlayerPrefsX.GetColor("player_color");
		colorObject.renderer.materials[1].color = color;
	}
	
	public virtual void  Update ()
	{
		
	}
}
