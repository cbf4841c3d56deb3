/*
 * Runs a stage with two independent puzzles. Each frame, Update reads the device's sideways tilt
 * and moves a ball until it reaches the right edge; from then on it stops reading tilt and shows
 * the second cat animator in place of the first. Separately, GimmicAction maps tap names to up and
 * down presses on four digit wheels held in BtnCnt, and an OK tap starts BtnCheck. BtnCheck
 * compares the wheels to the code and either unlocks the door or briefly locks the inputs.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Stage manager: tilting rolls a ball to a cat, and a four digit code opens the door.
/// </summary>
public class ManagerSt21 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;

	public Door DoorObj;

	public GameObject[] UpBtnObj;
	public GameObject[] DownbtnObj;
	public tk2dSprite[] TextSprite;
	public tk2dSprite[] TextSSSprite;
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;
	public GameObject BallObj;
	public tk2dSpriteAnimator[] CatAnime;
	bool CatBallFlg = false;
	/// <summary>
	/// Digits start at 0 and stay within 0 to 9. The index matches the UpBtnObj, DownbtnObj,
	/// TextSprite and TextSSSprite arrays, which BtnCheck loops over using BtnCnt.Length, so each
	/// needs at least four entries.
	/// </summary>
	int[] BtnCnt = new int[4];

	// Use this for initialization
	void Start () {
	
	}

	void Update(){
		if(!CatBallFlg){
			float Accel = Input.acceleration.x;
			// Tilt past 0.5 either way moves the ball 2 units per frame, kept between x -120 and
			// 160.
			if(BallObj.transform.localPosition.x < 160 && Accel > 0.5){
				// The bound is checked before the step, so x can go past 160. For example, x 159
				// becomes 161, and the check below still catches it in the same frame.
				BallObj.transform.localPosition = new Vector3 (BallObj.transform.localPosition.x + 2, BallObj.transform.localPosition.y, BallObj.transform.localPosition.z);
			}
			if(BallObj.transform.localPosition.x > -120 && Accel < -0.5){
				BallObj.transform.localPosition = new Vector3 (BallObj.transform.localPosition.x - 2, BallObj.transform.localPosition.y, BallObj.transform.localPosition.z);
			}

			// Reaching x 160 ends tilt input and swaps the first cat animation for the second.
			if(BallObj.transform.localPosition.x >= 160){
				// Nothing resets this flag, so the ball can never be moved again after it arrives.
				CatBallFlg = true;
				BallObj.SetActive(false);
				CatAnime[0].gameObject.SetActive(false);
				CatAnime[1].gameObject.SetActive(true);
			}
		}
	}

	void UseItem(string SpriteName){

	}


	void GimmicAction(string GimmicName){
		if (GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}
		if (GimmicName == "DownBtn1") {
			BtnDown(0);
		}
		if (GimmicName == "DownBtn2") {
			BtnDown(1);
		}
		if (GimmicName == "DownBtn3") {
			BtnDown(2);
		}
		if (GimmicName == "DownBtn4") {
			BtnDown(3);
		}
		if (GimmicName == "UpBtn1") {
			BtnUp(0);
		}
		if (GimmicName == "UpBtn2") {
			BtnUp(1);
		}
		if (GimmicName == "UpBtn3") {
			BtnUp(2);
		}
		if (GimmicName == "UpBtn4") {
			BtnUp(3);
		}
		if (GimmicName == "OkBtn") {
			// This runs as a coroutine because the wrong-code path must wait half a second before
			// restoring input.
			StartCoroutine(BtnCheck());
		}
	}

	void BtnUp(int Num){
		BtnCnt[Num] = BtnCnt[Num] + 1;
		AudioController.Play("switch01");
		// Digits wrap 9 to 0 going up and 0 to 9 going down.
		if(BtnCnt[Num] == 10){
			BtnCnt[Num] = 0;
		}
		// The digit picks the sprite name; for example, 7 gives "st9_no_7". Both sprite sets are
		// kept showing the same digit.
		TextSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);
	}

	void BtnDown(int Num){
		BtnCnt[Num] = BtnCnt[Num] - 1;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		TextSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);
	}

	IEnumerator BtnCheck(){
		// The code is 4, 6, 1, 2.
		if (BtnCnt [0] == 4 && BtnCnt [1] == 6 && BtnCnt [2] == 1 && BtnCnt [3] == 2) {
			for(int i = 0;i < BtnCnt.Length; i++){
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(OkLampSprite[0]);
			MyException.Enable(OkLampSprite[1]);
			// On success nothing turns these colliders back on, so the code can't be entered
			// again.
			OKBtnSprite.collider.enabled = false;

			DoorObj.Flg(true);
		}else{
			// A wrong code locks the buttons and lights the error lamps for half a second, then
			// restores input.
			for(int i = 0;i < BtnCnt.Length; i++){
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(ErrorLampSprite[0]);
			MyException.Enable(ErrorLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			for(int i = 0;i < BtnCnt.Length; i++){
				UpBtnObj[i].collider.enabled = true;
				DownbtnObj[i].collider.enabled = true;
			}
			MyException.Disable(ErrorLampSprite[0]);
			MyException.Disable(ErrorLampSprite[1]);
			MyException.Enable(OKBtnSprite);

		}
	}

	public void BackBtnAction(){
	}


	public void ItemUseFlgOff(string SpriteName){

	}


	/// <summary>
	/// Alpha runs from 1 to 0. With sec 1, alpha is 0.5 after about one second of real time,
	/// because elapsed time is halved.
	/// </summary>
	public IEnumerator GoAlpha0 (tk2dSprite sprite, float sec, Action cb) {
		float aTime = 0;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, (sec-aTime)/sec );
			yield return 0;
		}
		if (cb != null)
			cb ();
		
		yield return 0;
	}
	
	/// <summary>
	/// This mirrors GoAlpha0, with alpha rising from 0 toward 1. The callback runs only after the
	/// loop ends.
	/// </summary>
	public IEnumerator GoAlpha255 (tk2dSprite sprite, float sec, Action cb) {
		float aTime = 0;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b,aTime/sec);
			yield return 0;
		}
		if (cb != null)
			cb ();
		
		yield return 0;
	}
}
