using UnityEngine;

/// <summary>
/// Fades the texture toward 70% black, e.g. alpha 0, 0.07, 0.133.
/// </summary>
[System.Serializable] public class fadeintexture : MonoBehaviour
{
	public  UITexture background;
	public  float fadeAlpha;

	public virtual void  OnEnable ()
	{
		fadeAlpha = 0;
	}
	
	public virtual void  Update ()
	{
		background = (UITexture)this.gameObject.GetComponent(typeof(UITexture));
		background.color = new Color(0, 0, 0, fadeAlpha);
		fadeAlpha = Mathf.Lerp(fadeAlpha, 0.7f, 0.1f);
	}
}
