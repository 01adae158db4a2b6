using UnityEngine;

/// <summary>
/// Paints this object's first material with the saved player color when it starts.
/// </summary>
[System.Serializable] public class colorSetter : MonoBehaviour
{
	public  GameObject colorObject;
	public  Color color;

	public virtual void Start ()
	{
		colorObject = this.gameObject;
		color = PlayerPrefsX.GetColor("player_color");
		colorObject.renderer.material.color = color;
	}
	
	public virtual void  Update ()
	{
		
	}
}
