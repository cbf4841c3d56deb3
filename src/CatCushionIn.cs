/*
 * Forwards every collision on this cushion to ManagerSt34.CatNameIn with the touching collider's
 * name, or an empty name once contact ends.
 */
using UnityEngine;

public class CatCushionIn : MonoBehaviour {
	public ManagerSt34 MG34;

	// Use this for initialization
	void Start () {
	}

	///////////////////////////////////////////
	//オブジェクトに触れたら
	///////////////////////////////////////////
	void OnCollisionEnter(Collision collision){
		// This object's name must have a digit 1–4 at index 7; CatNameIn subtracts one to index
		// CatName.
		MG34.CatNameIn(int.Parse(collider.name.Substring(7, 1)),collision.collider.name);
	}
	void OnCollisionExit(Collision collisionInfo) { 
		MG34.CatNameIn(int.Parse(collider.name.Substring(7, 1)),string.Empty);
	}
	void OnCollisionStay(Collision collisionInfo) {
		MG34.CatNameIn(int.Parse(collider.name.Substring(7, 1)),collisionInfo.collider.name);
	}
}
