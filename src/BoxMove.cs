/*
 * Drags this object sideways with the mouse. A press stores the object's screen depth and its
 * offset from the cursor's world point. Each drag frame moves it to the cursor plus that offset
 * while local x is inside 0..640 and local y is 340, then snaps y back to 340 and x into 1..639.
 * Mouse up or NoDrag stops dragging.
 */
using UnityEngine;

public class BoxMove : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;

	private bool Drag_flg;
	void OnMouseDown(){
		Drag_flg = true;
		if(Drag_flg){
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// The offset keeps the point that was grabbed under the cursor, so the object's center
			// does not jump to the cursor.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	}
	
	void OnMouseDrag(){
		if(Drag_flg){
		if(transform.localPosition.x >0f){
			if(transform.localPosition.x<640f){
				if(transform.localPosition.y == 340){
					Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
					Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
						transform.position = curPosition;
					}
				}
			}
			if(transform.localPosition.y != 340){
				transform.localPosition = new Vector3(transform.localPosition.x ,340 ,transform.localPosition.z);
			}
			if(transform.localPosition.x <= 0f){
				transform.localPosition = new Vector3(1 ,transform.localPosition.y ,transform.localPosition.z);
			}
			if(transform.localPosition.x >= 640f){
				transform.localPosition = new Vector3(639 ,transform.localPosition.y ,transform.localPosition.z);
			}
		}
	}

	public void OnMouseUp(){
		Drag_flg = false;
	}

	public void NoDrag(){
		Drag_flg = false;
	}
}
