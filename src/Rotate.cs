using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {

	public Vector3 speed;
	
	
	public void Start () {
	
			// The random initial turn gives each copy a different starting angle, so copies don't
			// rotate in step.
			transform.Rotate(speed * Random.Range(0,1f));
	

	}
	
	public void Update () {
		
		transform.Rotate(speed * Time.deltaTime);
	}
}
