using UnityEngine;

/// <summary>
/// Scales and places this object from the screen size each frame, keeping it relative across
/// resolutions.
/// </summary>
[System.Serializable] public class resizeRelative : MonoBehaviour
{
	public  float widthModifier = 1f;
	public  float heightModifier = 1f;
	public  float xPosition = 1f;
	public  float yPosition = 1f;
	public  Vector3 wakeUp;

	public virtual void Start ()
	{
		// Scale is screen size divided by the modifier, e.g. width 1280 with modifier 2 gives 640.
		Vector3 newScale = this.gameObject.transform.localScale; newScale.x = Screen.width / widthModifier; this.gameObject.transform.localScale = newScale;
		newScale = this.gameObject.transform.localScale; newScale.y = Screen.height / heightModifier; this.gameObject.transform.localScale = newScale;

		// Offset is screen minus screen divided by the factor, e.g. 1280 with factor 4 gives 960;
		// factor 1 gives 0.
		Vector3 newPosition = this.gameObject.transform.localPosition; newPosition.x = Screen.width - Screen.width/xPosition; this.gameObject.transform.localPosition = newPosition;
		newPosition = this.gameObject.transform.localPosition; newPosition.y = Screen.height - Screen.height/yPosition; this.gameObject.transform.localPosition = newPosition;

		// Recorded once at start as the rest position the scroll list eases back to.
		wakeUp = this.transform.localPosition;
	}
	
	/// <summary>
	/// Repeated every frame so orientation or resolution changes are followed. The position is
	/// placed at start only, as the scroll list moves it from there.
	/// </summary>
	public virtual void  Update ()
	{
		Vector3 newScale = this.gameObject.transform.localScale; newScale.x = Screen.width / widthModifier; this.gameObject.transform.localScale = newScale;
		newScale = this.gameObject.transform.localScale; newScale.y = Screen.height / heightModifier; this.gameObject.transform.localScale = newScale;
	}
}
