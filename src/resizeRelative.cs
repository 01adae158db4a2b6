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
		float importantBase = (Screen.width / widthModifier);
		Vector3 newPosition = this.gameObject.transform.localScale; newPosition.x = importantBase; this.gameObject.transform.localScale = newPosition;
		importantBase = (Screen.height / heightModifier);
		newPosition = this.gameObject.transform.localScale; newPosition.y = importantBase; this.gameObject.transform.localScale = newPosition;

		// Offset is screen minus screen divided by the factor, e.g. 1280 with factor 4 gives 960;
		// factor 1 gives 0.
		importantBase = (Screen.width - Screen.width/xPosition);
		newPosition = this.gameObject.transform.localPosition; newPosition.x = importantBase; this.gameObject.transform.localPosition = newPosition;
		importantBase = (Screen.height - Screen.height/yPosition);
		newPosition = this.gameObject.transform.localPosition; newPosition.y = importantBase; this.gameObject.transform.localPosition = newPosition;

		// Recorded once at start as the rest position the scroll list eases back to.
		wakeUp = this.transform.localPosition;
	}
	
	/// <summary>
	/// Repeated every frame so orientation or resolution changes are followed. The position is
	/// placed at start only, as the scroll list moves it from there.
	/// </summary>
	public virtual void  Update ()
	{
		float importantBase = (Screen.width / widthModifier);
		Vector3 newPosition = this.gameObject.transform.localScale; newPosition.x = importantBase; this.gameObject.transform.localScale = newPosition;
		importantBase = (Screen.height / heightModifier);
		newPosition = this.gameObject.transform.localScale; newPosition.y = importantBase; this.gameObject.transform.localScale = newPosition;
	}
}
