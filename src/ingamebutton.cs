/*
 * Opens the external store page when a left click's ray from the UI camera hits the object named
 * gplay.
 */
using UnityEngine;

[System.Serializable] public class ingamebutton : MonoBehaviour
{
	public  Camera NGUICam;
	
	public virtual void  Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = NGUICam.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100f))
			{
				if (hit.collider.gameObject.name == "gplay")
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.examplegame&hl=en");
			}
		}
	}
}
