using UnityEngine;

[System.Serializable]
public class AnimationScrollTexture : MonoBehaviour {

	public float Speed = 0.25f;
	
	public void FixedUpdate () 
	{
    	// The offset comes from absolute time, not accumulated time, so changing Speed shifts the
    	// texture immediately. A negative value scrolls the other way.
    	float yOffset = Time.time * -Speed;
    	renderer.material.mainTextureOffset = new Vector2(0, yOffset);
	}
}
