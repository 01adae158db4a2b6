using UnityEngine;

/// <summary>
/// Requests the default clip every frame, so it is playing whenever this component is enabled.
/// </summary>
[System.Serializable]
public class AnimationSpin : MonoBehaviour {
	// Update is called once per frame
 		 public void Update () {
     		animation.Play();
 		 }
}
