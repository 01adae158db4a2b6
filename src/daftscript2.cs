using UnityEngine;
using System.Collections;

/// <summary>
/// Turns the camera on 2 s after start.
/// </summary>
[System.Serializable] public class daftscript2 : MonoBehaviour
{
	public  GameObject cameraObj;
	
	public virtual void  Start ()
	{
		StartCoroutine(cameraOn());
	}
	
	public virtual IEnumerator  cameraOn ()
	{
		yield return new WaitForSeconds(2);
		cameraObj.SetActive(true);
		yield break;
	}
}
