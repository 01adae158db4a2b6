/*
 * Orbits the camera around target at 30 degrees per second, starting from -45 degrees and five
 * units out. It eases the height toward 1.25 and looks at the target's point on the ground plane.
 */
using UnityEngine;

[System.Serializable]
public class CarCamAround : MonoBehaviour {

	public Transform target;
	
	private float distance = 5.0f;

	private float heightDamping = 2.0f;

	private float wantedRotationAngle;
	public float rot;
	public void LateUpdate () 
	{
		if(!target)
			return;

		rot += Time.deltaTime;
		wantedRotationAngle = -45 - rot*30;

		float wantedHeight = 1.25f;
		float myRotationAngle = transform.eulerAngles.y;
		float myHeight = transform.position.y;

		myRotationAngle = wantedRotationAngle;
		myHeight = Mathf.Lerp(myHeight, wantedHeight, heightDamping * Time.deltaTime);

		var currentRotation = Quaternion.Euler(0, myRotationAngle, 0);

		Vector3 pos = target.position;
		pos -= currentRotation * Vector3.forward * distance;

		pos.y = myHeight;
		
		// Position eases at rate deltaTime*10 instead of jumping straight to the orbit point.
		transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime*10);

		Vector3 lookPoint = target.position;
		lookPoint.y = 0;
		
		
			
		transform.LookAt(lookPoint);
	}
}
