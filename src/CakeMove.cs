/*
 * Drags this object with the mouse. The press records the object's screen depth and its grab
 * offset, and each drag frame then moves it under the cursor at that same depth.
 */
using UnityEngine;

public class CakeMove : MonoBehaviour {

	Vector3 screenPoint;
	Vector3 offset;
	bool Drag_flg = false;
	
	void OnMouseDown() {
		Drag_flg = true;
		if(Drag_flg){
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Keeping this offset stops the object's pivot from jumping to the cursor.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z ));
		}
	}


	void OnMouseDrag() {
		if(Drag_flg){
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
		}
	}


	void OnMouseUp() {
		Drag_flg = false;
	}

	void NoDrag(){
		Drag_flg = false;
	}

}
