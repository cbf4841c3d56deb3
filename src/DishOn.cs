using UnityEngine;

public class DishOn : MonoBehaviour {

	public ManagerSt23 MG23;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Every 3D collision reports to the stage 23 manager, whatever the other object is.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		MG23.DishOnAction();
	}
}
