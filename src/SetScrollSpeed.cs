using UnityEngine;

[System.Serializable]
public class SetScrollSpeed : MonoBehaviour {
	public bool flipDirection;
	public float speed;
	private float timer;
	
	public void Update () {
	// The timer accumulates instead of using Time.time, so flipping direction reverses from the
	// current value without jumping.
	timer += !flipDirection ? (Time.deltaTime * speed) : (Time.deltaTime * -speed);
	renderer.material.SetFloat("_EnvTimer",timer);
	}
}
