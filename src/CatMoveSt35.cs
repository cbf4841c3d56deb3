/*
 * Lets the player drag an object with the mouse at a fixed screen depth, and ends the drag when it
 * touches one of seven shelf colliders, saving that collider's name in ShelfName. OnMouseDown
 * stores the depth and grab offset, and OnMouseDrag reuses them every frame. OnMouseUp or a shelf
 * collision clears Drag_flg, so drag events are ignored until the next press.
 */
using UnityEngine;

public class CatMoveSt35 : MonoBehaviour
{
	/// <summary>
	/// Screen position at press time. Its z, the distance from the camera, is reused in every drag
	/// conversion so the object keeps the same depth.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor point at press time. For example, object
	/// (2,0,10) and cursor point (1.5,0,10) give an offset of (0.5,0,0), so the object does not
	/// jump to center on the cursor.
	/// </summary>
	private Vector3 offset;
	private bool Drag_flg;
	public string ShelfName;

	private void OnMouseDown()
	{

		Drag_flg = true;
		if(Drag_flg)
		{
		screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	}
	private void OnMouseDrag()
	{
		if(Drag_flg)
		{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
		}
	}
	private void OnMouseUp()
	{
		Drag_flg = false;
	}
	private void NoDrag()
	{
		Drag_flg = false;
	}

	/// <summary>
	/// Names other than the seven shelves leave both ShelfName and the drag state untouched.
	/// </summary>
	void OnCollisionEnter(Collision collision)
    {
		switch(collision.collider.name)
		{
		case "Shelf1_1":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
		case "Shelf2_1":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
		case "Shelf3_1":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
		case "Shelf4_1":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
		case "Shelf1_2":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
		case "Shelf2_2":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
		case "Shelf3_2":
		ShelfName = collision.collider.name;
		Drag_flg = false;
			break;
			default:
			break;
		}
    }

	void OnCollisionExit(Collision collision)
    {
    }

}
