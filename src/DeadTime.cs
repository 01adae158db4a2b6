using UnityEngine;

[System.Serializable]
public class DeadTime : MonoBehaviour {
	 
	 public float deadTime;
	
	
	public void Awake () {
		// The countdown starts when the object is created, so deadTime is its lifetime in seconds.
		Destroy(gameObject, deadTime);
	}
}
