using UnityEngine;
using System.Collections;

/// <summary>
/// Hover flash: starts fully visible, fades by 20% of the rest each frame, and turns itself off
/// after 0.3 s.
/// </summary>
[System.Serializable] public class hoverscript : MonoBehaviour
{
	public  UISprite background;
	public  float fadeAlpha;
	
	public virtual void  OnEnable ()
	{
		// Reset on enable so each click shows the full flash again.
		fadeAlpha = 1;
		StartCoroutine(Hover());
	}
	
	public virtual void  Update ()
	{
		background = (UISprite)this.gameObject.GetComponent(typeof(UISprite));
		background.color = new Color(1, 1, 1, fadeAlpha);
		fadeAlpha = Mathf.Lerp(fadeAlpha, 0, 0.2f);
	}
	
	public virtual IEnumerator  Hover ()
	{
		yield return new WaitForSeconds(0.3f);
		this.gameObject.SetActive(false);
	}
}
