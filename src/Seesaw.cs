/*
 * While the checked collider touches this object, each enter and stay callback moves the
 * ManagerSt22 countdown one step.
 */
using UnityEngine;

public class Seesaw : MonoBehaviour {

	public ManagerSt22 MG22;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.collider.name == "Roomba") {
			MG22.CountDown();

		}
	}

	void OnCollisionStay2D(Collision2D collisionInfo){
		if (collisionInfo.collider.name == "Roomba") {
			MG22.CountDown();
		}
	}
}
