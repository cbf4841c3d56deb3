/*
 * Lets the player drag this object with the mouse while keeping the point where it was grabbed
 * under the cursor. In scene "st13", releasing the mouse puts it back at the local position
 * recorded in Start.
 */
using UnityEngine;

public class CatMove : MonoBehaviour {

    Vector3 screenPoint;
    Vector3 offset;
    bool Drag_flg;
    Vector3 StartPos;

	// Use this for initialization
	void Start () {
        StartPos = transform.localPosition;
	}
	
    void OnMouseDown()
    {
        Drag_flg = true;
        if (Drag_flg)
        {
            screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            // This is the world-space gap between the object and the cursor, measured at the
            // object's screen depth, so that dragging keeps the same z and the object doesn't jump
            // to the cursor.
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
      
    }

    void OnMouseDrag()
    {
        if (Drag_flg)
        {
            Vector3 cursorScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint) + offset;
            transform.position = cursorPosition;
        }
     
    }

    void OnMouseUp()
    {
        Drag_flg = false;
        if (Application.loadedLevelName == "st13")
        {
            transform.localPosition = new Vector3(StartPos.x, StartPos.y, StartPos.z);
        }
    }

    /// <summary>
    /// This stops the drag. Later OnMouseDrag calls leave the object where it is until the next
    /// mouse press.
    /// </summary>
    void NoDrag()
    {
        Drag_flg = false;
    }
}
