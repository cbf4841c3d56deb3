/*
 * Any collision with this object calls MG27.CatBoxInAction and then BM.NoDrag, which ends the
 * drag.
 */
using UnityEngine;

public class CatBoxIn : MonoBehaviour {

	public ManagerSt27 MG27;
	public BoxMove BM;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter ( Collision collision) 
	{
		MG27.CatBoxInAction();
		BM.NoDrag();
	}
}
