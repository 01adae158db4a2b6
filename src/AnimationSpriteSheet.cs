using UnityEngine;

[System.Serializable]
public class AnimationSpriteSheet : MonoBehaviour {

	public int uvX = 4;
	public int uvY = 2;
	public float fps = 24f;

	public void Update () {
		int index = (int)(Time.time * fps);
		// With a 4x2 sheet at 24 fps, t=0.2 gives index 4, so u=0 and v=1. That is the bottom row
		// at offset (0, 0).
		index = index % (uvX * uvY);

		Vector2 size = new Vector2(1.0f/uvX,1.0f/uvY);
		
		int u = index % uvX;
		int v = index / uvX;
		
		// V is flipped, so index 0 is the top-left cell.
		Vector2 offset = new Vector2(u*size.x, 1.0f - size.y - v*size.y);

		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}
}
