/*
 * Scrolls a horizontal level list. Pressing on an object tagged levels drags the list with the
 * pointer, and releasing flings it by the last frame's mouse movement. A release with no
 * horizontal movement since the press sends StartLevel to the clicked object. Outside a drag the
 * list eases back within bounds: wakeUp from this object's resizeRelative is the upper x limit,
 * and maxPos is the lower one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class mouseScrollRelative : MonoBehaviour
{
	public  resizeRelative resizer;
	public  Camera NGUICam;
	public  Vector3 point;
	public  Vector3 startPoint;
	public  bool dragEnabled;
	public  Vector3 resultPoint;
	public  Vector3 startTransform;
	public  Vector3 minPosition;
	public  Vector3 wakeUpPos;
	public  Vector3 maxPos;
	public  GameObject endObject;
	public  bool noMaxPos = true;
	public  Vector2 mousePos;
	public  levelScript localLevelScript;
	public  GameObject loading;
	public  RaycastHit hit;
	public  Vector3 testMousePos;
	public  float mouseDifference;
	public  bool scrollB;
	public  bool scrollA;
	public  Vector3 mousePosA;
	public  Vector3 mousePosB;
	public  float scrollCounter = 1;

	public virtual void Start ()
	{
		resizer = (resizeRelative)this.gameObject.GetComponent(typeof(resizeRelative));
	}
	
	public virtual void  Update ()
	{
		// Computed before testMousePos is refreshed below, so it holds the pointer's x change
		// since the previous frame.
		mouseDifference = Input.mousePosition.x - testMousePos.x;

		if(scrollB)
		{
			scrollCounter = Mathf.Lerp(scrollCounter, 0,0.1f);
			// While scrollCounter is at most 1, the step is its square; above 1, t clamps and the
			// step equals it. A 50 px flick sets 0.5: the first frame cuts it to 0.45 and moves
			// 0.2025, and the counter drops 10% a frame until it falls below 0.1 after 16 frames.
			Vector3 newPosition = this.gameObject.transform.position; newPosition.x = Mathf.Lerp(newPosition.x, newPosition.x + scrollCounter, scrollCounter); this.gameObject.transform.position = newPosition;
			if(scrollCounter < 0.1f)
				scrollB = false;
		}

		if(scrollA)
		{
			scrollCounter = Mathf.Lerp(scrollCounter, 0,0.1f);
			Vector3 newPosition = this.gameObject.transform.position; newPosition.x = Mathf.Lerp(newPosition.x, newPosition.x - scrollCounter, scrollCounter); this.gameObject.transform.position = newPosition;
			if(scrollCounter < 0.1f)
				scrollA = false;
		}

		testMousePos = Input.mousePosition;

		if(Input.GetMouseButtonUp(0))
		{
			// Only the release frame's movement sets the fling. A positive difference runs scrollB
			// (rightward), a negative one runs scrollA (leftward).
			if(mouseDifference > 0)
			{
				scrollCounter = mouseDifference / 100;
				scrollB = true;
			}

			if(mouseDifference < 0)
			{
				scrollCounter = (mouseDifference / 100) * -1;
				scrollA = true;
			}
		}

		if (Input.GetMouseButtonDown(0))
			mousePos = Input.mousePosition;

		wakeUpPos = resizer.wakeUp;

		if(endObject.renderer.isVisible == true && noMaxPos == true)
		{
			maxPos = this.transform.localPosition;
			noMaxPos = false;
		}

		// Each frame covers 30% of the remaining distance back toward wakeUp or maxPos. Until
		// endObject has been seen, maxPos keeps its initial value.
		if(dragEnabled == false)
		{
			if(this.transform.localPosition.x > wakeUpPos.x)
			{
				Vector3 newPosition = this.transform.localPosition; newPosition.x = Mathf.Lerp(newPosition.x, wakeUpPos.x, 0.3f); this.transform.localPosition = newPosition;
			}

			if(this.transform.localPosition.x < maxPos.x)
			{
				Vector3 newPosition = this.transform.localPosition; newPosition.x = Mathf.Lerp(newPosition.x, maxPos.x, 0.3f); this.transform.localPosition = newPosition;
			}
		}
		
		if (dragEnabled == true)
		{
			point = NGUICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.transform.position.z - NGUICam.transform.position.z));
			point.z = this.transform.position.z;

			// The list moves by how far the pointer has travelled in world space since startPoint,
			// keeping the offset it had at the press.
			Vector3 newPosition = this.transform.position; newPosition.x = startTransform.x - (startPoint.x - point.x); this.transform.position = newPosition;
		}
		
		// Runs after the drag step, so the press frame only records start points, and dragging
		// begins the next frame.
		if (Input.GetMouseButtonDown(0))
		{
			startTransform = this.transform.position;
			startPoint = NGUICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.transform.position.z - NGUICam.transform.position.z));
			Ray ray = NGUICam.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100f))
			{
				if (hit.collider.gameObject.tag == "levels")
					dragEnabled = true;
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = NGUICam.ScreenPointToRay(Input.mousePosition);
			
			// Equal x at press and release counts as a click; vertical movement is ignored.
			if (Physics.Raycast(ray, out hit, 100f))
			if(mousePos.x == Input.mousePosition.x)
				hit.collider.gameObject.SendMessage("StartLevel");
		}
		
		// Cleared last, so the release frame still applies the drag step.
		if (Input.GetMouseButtonUp(0))
			dragEnabled = false;
	}
	
	public virtual void  OnMouseDrag ()
	{
		point = NGUICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.transform.position.z - NGUICam.transform.position.z));
		point.z = this.transform.position.z;
		this.transform.position = point;
	}
	
	public virtual IEnumerator  loadingF ()
	{
		loading.SetActive(true);
		yield return new WaitForSeconds(1);
		localLevelScript = (levelScript)hit.collider.gameObject.GetComponent(typeof(levelScript));
		Application.LoadLevel(localLevelScript.thisLevelButton);
	}
}
