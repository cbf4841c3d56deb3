/*
 * Routes gimmick and item names for a room with four cats. The scissors and the balloon each keep
 * an up flag and a use flag, shared by UseItem, ItemUseFlgOff and the actions that spend them.
 * Cutting the string with the scissors selected drops the first cat and grants item 1. Tapping any
 * other cat moves it up or down one 70-unit step. CatCheck unlocks the door when cats two, three
 * and four reach 3, 1 and 2 steps. The second cat can only reach three steps after the balloon has
 * been set on it.
 */
using UnityEngine;
using System.Collections;
using System;

public class ManagerSt19 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;

	public Door DoorObj;

	bool ScissorsUseFlg = false;
	bool ScissorsUpFlg = false;
	bool BalloonUseFlg = false;
	bool BalloonUpFlg = false;
	public GameObject ScissorsObj;
	public GameObject String1Obj;
	public GameObject[] CatObj;
	/// <summary>
	/// These hold each cat's direction and step count. A cat climbs one step per tap until it
	/// reaches its cap, then the flag flips and it descends back to zero.
	/// </summary>
	bool[] CatMoveFlg = new bool[4];
	int[] CatMoveCnt = new int[4];
	bool BalloonSetFlg = false;
	public GameObject Cat2RedBalloonObj;

	// Use this for initialization
	void Start () {
	
	}

	void UseItem(string SpriteName){
		if (SpriteName == "st19_scissors_up") {
			// Taps cycle the flags none, then up, then up and use, then none. Any state other than
			// none counts as selected wherever the item is spent.
			if (!ScissorsUseFlg && !ScissorsUpFlg) {
				ScissorsUpFlg = true;
			}else if (!ScissorsUseFlg && ScissorsUpFlg){
				ScissorsUseFlg = true;
			}else if(ScissorsUseFlg && ScissorsUpFlg){
				ScissorsUseFlg = false;
				ScissorsUpFlg = false;
			}
		}
		if (SpriteName == "st19_balloon_up") {
			if (!BalloonUseFlg && !BalloonUpFlg) {
				BalloonUpFlg = true;
			}else if (!BalloonUseFlg && BalloonUpFlg){
				BalloonUseFlg = true;
			}else if(BalloonUseFlg && BalloonUpFlg){
				BalloonUseFlg = false;
				BalloonUpFlg = false;
			}
		}
	}


	void GimmicAction(string GimmicName){
		if (GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}
		if (GimmicName == "Item2") {
			ScissorsObj.SetActive(false);
		}
		if (GimmicName == "String1") {
			StringCutAction();
		}
		if (GimmicName == "Cat1") {
			Cat1Action();
		}
		if (GimmicName == "Cat2") {
			Cat2Action();
		}
		if (GimmicName == "Cat3") {
			Cat3Action();
		}
		if (GimmicName == "Cat4") {
			Cat4Action();
		}
	}

	void Cat1Action(){
		if (!CatMoveFlg[0]) {
			CatMoveCnt[0] = CatMoveCnt[0] + 1;
			CatObj[0].transform.localPosition = new Vector3(CatObj[0].transform.localPosition.x,CatObj[0].transform.localPosition.y + 70f,CatObj[0].transform.localPosition.z);
			// With a cap of 3, the first three taps raise the cat 70, 140 and 210 above its start,
			// and the next three taps lower it back.
			if (CatMoveCnt[0] == 3) {
				CatMoveFlg[0] = true;
			}
		}else if(CatMoveFlg[0]){
			CatMoveCnt[0] = CatMoveCnt[0] - 1;
			CatObj[0].transform.localPosition = new Vector3(CatObj[0].transform.localPosition.x,CatObj[0].transform.localPosition.y - 70f,CatObj[0].transform.localPosition.z);
			if (CatMoveCnt[0] == 0) {
				CatMoveFlg[0] = false;
			}
		}
		CatCheck();
	}

	void Cat2Action(){
		// With the balloon selected, the tap spends the balloon and shows the red balloon instead
		// of moving the cat.
		if (BalloonUseFlg || BalloonUpFlg) {
			BalloonSetFlg = true;
			Cat2RedBalloonObj.renderer.enabled = true;
			BalloonUseFlg = false;
			BalloonUpFlg = false;
			IM.UseItemViewDisable("st19_balloon_up");
		}else if (!BalloonSetFlg) {
			if (!CatMoveFlg[1]) {
				CatMoveCnt[1] = CatMoveCnt[1] + 1;
				CatObj[1].transform.localPosition = new Vector3(CatObj[1].transform.localPosition.x,CatObj[1].transform.localPosition.y + 70f,CatObj[1].transform.localPosition.z);
				if (CatMoveCnt[1] == 2) {
					CatMoveFlg[1] = true;
				}
			}else if(CatMoveFlg[1]){
				CatMoveCnt[1] = CatMoveCnt[1] - 1;
				CatObj[1].transform.localPosition = new Vector3(CatObj[1].transform.localPosition.x,CatObj[1].transform.localPosition.y - 70f,CatObj[1].transform.localPosition.z);
				if (CatMoveCnt[1] == 0) {
					CatMoveFlg[1] = false;
				}
			}
		}else if (BalloonSetFlg) {
			if (!CatMoveFlg[1]) {
				CatMoveCnt[1] = CatMoveCnt[1] + 1;
				CatObj[1].transform.localPosition = new Vector3(CatObj[1].transform.localPosition.x,CatObj[1].transform.localPosition.y + 70f,CatObj[1].transform.localPosition.z);
				if (CatMoveCnt[1] == 3) {
					CatMoveFlg[1] = true;
				}
			}else if(CatMoveFlg[1]){
				CatMoveCnt[1] = CatMoveCnt[1] - 1;
				CatObj[1].transform.localPosition = new Vector3(CatObj[1].transform.localPosition.x,CatObj[1].transform.localPosition.y - 70f,CatObj[1].transform.localPosition.z);
				if (CatMoveCnt[1] == 0) {
					CatMoveFlg[1] = false;
				}
			}
		}

		CatCheck();
	}
	void Cat3Action(){
		if (!CatMoveFlg[2]) {
			CatMoveCnt[2] = CatMoveCnt[2] + 1;
			CatObj[2].transform.localPosition = new Vector3(CatObj[2].transform.localPosition.x,CatObj[2].transform.localPosition.y + 70f,CatObj[2].transform.localPosition.z);
			if (CatMoveCnt[2] == 3) {
				CatMoveFlg[2] = true;
			}
		}else if(CatMoveFlg[2]){
			CatMoveCnt[2] = CatMoveCnt[2] - 1;
			CatObj[2].transform.localPosition = new Vector3(CatObj[2].transform.localPosition.x,CatObj[2].transform.localPosition.y - 70f,CatObj[2].transform.localPosition.z);
			if (CatMoveCnt[2] == 0) {
				CatMoveFlg[2] = false;
			}
		}
		CatCheck();
	}
	void Cat4Action(){
		if (!CatMoveFlg[3]) {
			CatMoveCnt[3] = CatMoveCnt[3] + 1;
			CatObj[3].transform.localPosition = new Vector3(CatObj[3].transform.localPosition.x,CatObj[3].transform.localPosition.y + 70f,CatObj[3].transform.localPosition.z);
			if (CatMoveCnt[3] == 3) {
				CatMoveFlg[3] = true;
			}
		}else if(CatMoveFlg[3]){
			CatMoveCnt[3] = CatMoveCnt[3] - 1;
			CatObj[3].transform.localPosition = new Vector3(CatObj[3].transform.localPosition.x,CatObj[3].transform.localPosition.y - 70f,CatObj[3].transform.localPosition.z);
			if (CatMoveCnt[3] == 0) {
				CatMoveFlg[3] = false;
			}
		}
		CatCheck();
	}

	void CatCheck(){
		// This passes, for example, with cat two at three steps, cat three at one and cat four at
		// two; cat one's count plays no part.
		if (CatMoveCnt[1] == 3 && CatMoveCnt[2] == 1 && CatMoveCnt[3] == 2) {
			// The loop starts at index 1, so cat one's collider is left as it is.
			for (int i = 1; i < 4; i++) {
				CatObj[i].collider.enabled = false;
			}
			DoorObj.Flg(true);
		}
	}

	void StringCutAction(){
		if (ScissorsUseFlg || ScissorsUpFlg) {
			ScissorsUseFlg = false;
			ScissorsUpFlg = false;
			IM.UseItemViewDisable("st19_scissors_up");
			IM.ItemGet(1);
			String1Obj.SetActive(false);
			// Spending the scissors hides the string, disables the first cat's collider and sets
			// it to local y 275, whatever its step count was.
			CatObj[0].collider.enabled = false;
			CatObj[0].transform.localPosition = new Vector3(CatObj[0].transform.localPosition.x,275f,CatObj[0].transform.localPosition.z);
		}
	}

	public void BackBtnAction(){
	}

	/// <summary>
	/// Clears both flags for the named item only and leaves the other item's state untouched.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName){
		if (SpriteName == "st19_scissors_up") {
			ScissorsUseFlg = false;
			ScissorsUpFlg = false;
		}
		if (SpriteName == "st19_balloon_up") {
			BalloonUseFlg = false;
			BalloonUpFlg = false;
		}
	}


	public IEnumerator GoAlpha0 (tk2dSprite sprite, float sec, Action cb) {
		float aTime = 0;
		
		while (aTime < sec) {
			// Time is halved, so a fade of sec seconds lasts about twice that; alpha runs from 1
			// to 0.
			aTime += Time.deltaTime / 2;
			// For example, with sec 1 a 0.1 s frame adds 0.05 to aTime, giving alpha 0.95. The
			// last frame can push aTime past sec, which puts alpha slightly below 0.
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, (sec-aTime)/sec );
			yield return 0;
		}
		if (cb != null)
			cb ();

		yield return 0;
	}

	public IEnumerator GoAlpha255 (tk2dSprite sprite, float sec, Action cb) {
		float aTime = 0;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			// Mirrors GoAlpha0, with alpha rising from near 0 to 1; cb runs once the loop ends.
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b,aTime/sec);
			yield return 0;
		}
		if (cb != null)
			cb ();
		
		yield return 0;
	}
}
