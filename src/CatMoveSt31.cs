/*
 * Lets the player drag this object across the screen at the object's current camera depth, and
 * ends the drag when it collides with a collider named Shelf1 to Shelf8, keeping that collider's
 * name in ShelfName. OnMouseDown stores the depth and the grab offset, OnMouseDrag reuses both on
 * every drag frame, and OnMouseUp, NoDrag or a shelf collision clear the flag.
 */
using UnityEngine;

public class CatMoveSt31 : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	private bool Drag_flg = false;
	
	public string ShelfName;
	
	void OnMouseDown (){
		Drag_flg = true;
		if(Drag_flg == true) {
			screenPoint = Camera.main.WorldToScreenPoint(transform.position);
			// The offset keeps the point the player grabbed under the cursor; without it the
			// object's centre would jump to the cursor on the first drag frame.
			offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	}
	
	void OnMouseDrag (){
		if(Drag_flg == true) {
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
		}
	}
	
	void OnMouseUp () {
		Drag_flg = false;
	}
	
	void NoDrag () {
		Drag_flg = false;
	}

	void OnCollisionEnter(Collision collision) {
		// A shelf hit clears the flag, so any further OnMouseDrag calls do nothing until the next
		// OnMouseDown; any other collider name leaves both the flag and ShelfName untouched.
		switch (collision.collider.name) {
		case "Shelf1":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf2":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf3":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf4":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf5":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf6":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf7":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		case "Shelf8":
			ShelfName = collision.collider.name;
			Drag_flg = false;
			break;
		}
	}
	
	void OnCollisionExit(Collision collision) {
	}
}
