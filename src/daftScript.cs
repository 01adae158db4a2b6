/*
 * Plays a clip each time the object is enabled, shows a black cover 7 s later, and loads the menu
 * scene 1 s after that.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class daftScript : MonoBehaviour
{
	public  UISprite background;
	public  float fadeAlpha;
	public  bool finito;
	public  bool fadeOutb;
	public  AudioClip yeah;
	public  GameObject daftObject;
	public  GameObject blackObject;
	
	public virtual void  OnEnable ()
	{
		StartCoroutine(starter());
	}
	
	public virtual IEnumerator  starter ()
	{
		// Plays through this object's AudioSource.
		this.audio.PlayOneShot(yeah);
		yield return new WaitForSeconds(7);
		blackObject.SetActive(true);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("menu");
		yield break;
	}
}
