using UnityEngine;

/// <summary>
/// Fades the sprite from transparent toward opaque white each frame.
/// </summary>
[System.Serializable] public class fadein : MonoBehaviour
{
	public  UISprite background;
	public  float fadeAlpha;

	public virtual void  OnEnable ()
	{
		fadeAlpha = 0;
		background = (UISprite)this.gameObject.GetComponent(typeof(UISprite));
		background.color = new Color(1, 1, 1, fadeAlpha);
	}
	
	public virtual void  Update ()
	{
		background.color = new Color(1, 1, 1, fadeAlpha);
		// Moves 10% of the remaining gap per frame, e.g. 0, 0.1, 0.19, so it nears 1 but never
		// reaches it exactly.
		fadeAlpha = Mathf.Lerp(fadeAlpha, 1, 0.1f);
	}
}
