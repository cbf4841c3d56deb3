using UnityEngine;
using System.Collections;

public class StartBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	//コルーチン（スタートボタンを押してから）
	private IEnumerator StartGame () {
		// Waits one second before loading "1st". Being private, it can only be started from within
		// this class.
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel("1st");
	}
}
