// Replacement for NGUI's widgets (outside code): the sprite and texture components with the
// members the scripts set. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color = new Color(1, 1, 1);
}

public class UITexture : MonoBehaviour {
	public Color color = new Color(1, 1, 1);
}
