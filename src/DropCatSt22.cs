/*
 * When a collider with the checked name hits this object, ManagerSt22 puts that object back at its
 * start point.
 */
using UnityEngine;

public class DropCatSt22 : MonoBehaviour {

	public ManagerSt22 MG22;
	// Use this for initialization
	void Start () {
	
	}
	


	void OnCollisionEnter2D(Collision2D collision){
		if (collision.collider.name == "Roomba") {
			MG22.CatPosReset();

		}
	}
}
