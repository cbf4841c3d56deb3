/*
 * Lets each shelf hold at most one object. On the first collision while empty, the shelf records
 * the other collider's name, makes that object its child and moves it to shelf-local x 0 at a
 * height chosen per cat. It then reports its own name and the cat's name to ManagerSt31. When that
 * same object leaves, the shelf hands it back to Bg1, clears its slot and reports CatNameOut.
 */
using UnityEngine;

public class ShelfOn : MonoBehaviour {
	
	public string CatName;
	public GameObject Bg1;
	public ManagerSt31 MG31; 
	
	void Start () {
		// The scene needs objects named Bg1 and Manager, and Manager must carry a ManagerSt31.
		Bg1 = GameObject.Find("Bg1");
		MG31 = GameObject.Find("Manager").GetComponent<ManagerSt31>();
	}
	void OnCollisionEnter(Collision collision) {
		// While a name is held, other collisions are ignored. Any collider can fill an empty
		// shelf, but only Cat1 to Cat8 are moved into position.
		if(CatName == "") {
			CatName = collision.collider.name;
			collision.gameObject.transform.parent = transform;
			switch (collision.collider.name) {
			case "Cat1":
				collision.transform.localPosition = new Vector3(0.0f, 45.0f, collision.transform.localPosition.z);
				break;
			case "Cat2":
				collision.transform.localPosition = new Vector3(0.0f, 30.0f, collision.transform.localPosition.z);
				break;
			case "Cat3":
				collision.transform.localPosition = new Vector3(0.0f, 35.0f, collision.transform.localPosition.z);
				break;
			case "Cat4":
				collision.transform.localPosition = new Vector3(0.0f, 40.0f, collision.transform.localPosition.z);
				break;
			case "Cat5":
				collision.transform.localPosition = new Vector3(0.0f, 35.0f, collision.transform.localPosition.z);
				break;
			case "Cat6":
				collision.transform.localPosition = new Vector3(0.0f, 40.0f, collision.transform.localPosition.z);
				break;
			case "Cat7":
				collision.transform.localPosition = new Vector3(0.0f, 50.0f, collision.transform.localPosition.z);
				break;
			case "Cat8":
				collision.transform.localPosition = new Vector3(0.0f, 35.0f, collision.transform.localPosition.z);
				break;
			}
			// collider.name is this shelf's own name, which must be Shelf1 to Shelf8 to fill one
			// of the manager's slots.
			MG31.CatNameIn(collider.name, collision.collider.name);
		}
	}
	
	void OnCollisionExit(Collision collision) {
		// Only the object that was recorded can free the shelf.
		if (CatName == collision.collider.name) {
			collision.gameObject.transform.parent = Bg1.transform;
			CatName = "";
			MG31.CatNameOut(collider.name);
		}
	}
}
