using UnityEngine;

/// <summary>
/// Forces normal game speed every frame, undoing any pause set elsewhere.
/// </summary>
[System.Serializable] public class timescale : MonoBehaviour
{
	public virtual void Start ()
	{
		
	}
	
	public virtual void  Update ()
	{
		Time.timeScale = 1;
	}
}
