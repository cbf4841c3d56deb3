/*
 * Calls ManagerSt13.BootsCatInAction whenever anything collides with this object.
 */
using UnityEngine;

public class BootsIn : MonoBehaviour {

    public ManagerSt13 MG13;

	// Use this for initialization
	void Start () {

       
	}

    void OnCollisionEnter(Collision collision)
    {
        MG13.BootsCatInAction();
    }	
	

}
