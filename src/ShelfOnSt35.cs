/*
 * Acts as a single shelf slot that holds at most one cat. While CatName is empty, the first object
 * to collide is parented to the shelf, snapped to a per-cat local height, and reported with this
 * shelf's collider name to ManagerSt35.CatNameIn. When that same object's collision ends, it is
 * moved back under Bg1 and the slot is cleared through CatNameOut. Bg1 and the manager are found
 * by object name in Start.
 */
using UnityEngine;

public class ShelfOnSt35 : MonoBehaviour
{
/// <summary>
/// Name of the object held on this shelf. An empty value means the slot is free.
/// </summary>
public string CatName;
public GameObject Bg1;
public ManagerSt35 MG35;

	void Start()
	{
		Bg1 = GameObject.Find("Bg1");
		MG35 = GameObject.Find("Manager").GetComponent<ManagerSt35>();
	}

	void OnCollisionEnter(Collision collision)
    {
		// Collisions while a cat is held are ignored until that cat leaves.
		if(CatName == string.Empty)
		{
		CatName = collision.collider.name;
		// Parenting comes first, so the positions below are relative to the shelf.
		collision.gameObject.transform.parent = transform;

		    // x=0 centers the cat on the shelf, y is a per-cat height and z is kept. For example,
		    // Cat2 ends at (0,50,z).
		    switch(collision.collider.name)
			{
		    case "Cat1":
			collision.transform.localPosition = new Vector3(0,35,collision.transform.localPosition.z);				
		        break;
		    case "Cat2":
			collision.transform.localPosition = new Vector3(0,50,collision.transform.localPosition.z);				
		        break;
		    case "Cat3":
			collision.transform.localPosition = new Vector3(0,35,collision.transform.localPosition.z);				
		        break;
		    case "Cat4":
			collision.transform.localPosition = new Vector3(0,30,collision.transform.localPosition.z);				
		        break;
		    case "Cat5":
			collision.transform.localPosition = new Vector3(0,35,collision.transform.localPosition.z);				
		        break;
		    case "Cat6":
			collision.transform.localPosition = new Vector3(0,40,collision.transform.localPosition.z);				
		        break;
		    case "Cat7":
			collision.transform.localPosition = new Vector3(0,40,collision.transform.localPosition.z);				
		        break;
		    case "Cat8":
			collision.transform.localPosition = new Vector3(0,35,collision.transform.localPosition.z);				
		        break;
		    case "Cat9":
			collision.transform.localPosition = new Vector3(0,35,collision.transform.localPosition.z);				
		        break;
		    case "Cat10":
			collision.transform.localPosition = new Vector3(0,50,collision.transform.localPosition.z);				
		        break;
		    case "Cat11":
			collision.transform.localPosition = new Vector3(0,50,collision.transform.localPosition.z);
				break;
			case "Cat12":
			collision.transform.localPosition = new Vector3(0,50,collision.transform.localPosition.z);
				break;
		        // Other names are still parented and reported, but keep their current local
		        // position.
		        default:
		        break;
			}
		// collider.name is this shelf's own collider name, which must match the manager's Shelf*
		// cases.
		MG35.CatNameIn(collider.name,collision.collider.name);
		}
    }

	void OnCollisionExit(Collision collision)
    {
		// Only the held object frees the slot, so other objects leaving leave it unchanged.
		if(CatName == collision.collider.name)
		{
		collision.gameObject.transform.parent = Bg1.transform;
		CatName = string.Empty;
		// どの本棚かを送る
		MG35.CatNameOut(collider.name);
		}
    }

}
