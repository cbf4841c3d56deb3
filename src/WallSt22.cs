/*
 * Each enter or stay contact with the checked collider asks ManagerSt22 to restart its countdown,
 * which ManagerSt22 ignores once the room is cleared.
 */
using UnityEngine;

public class WallSt22 : MonoBehaviour {

	public ManagerSt22 MG22;
	// Use this for initialization
	void Start () {
	
	}


	void OnCollisionEnter2D(Collision2D collision){
		if (collision.collider.name == "Roomba") {
			MG22.PreCountReset();
		}
	}

	void OnCollisionStay2D(Collision2D collisionInfo){
		if (collisionInfo.collider.name == "Roomba") {
			MG22.PreCountReset();
		}
	}
}
