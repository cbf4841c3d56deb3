/*
 * Runs a six-step ball sequence that two cats drive in turn. "Cat2" starts a step when BallCnt is
 * even (0, 2, 4) and "Cat1" when it is odd (1, 3, 5), so the taps must alternate, starting with
 * cat two. Each step plays one ball animation, waits three seconds, then swaps in a WollObj and
 * the next ball. The last step reveals Item1Obj. The door opens through DoorObj.Flg(true) only
 * while the key item is selected; otherwise it calls DoorMove.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt28 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public tk2dSpriteAnimator[] CatAnime;
	public Animation[] BallAnime;
	/// <summary>
	/// BallCnt goes up only at the end of BallAction, so during a step's three-second wait it still
	/// equals that step's index. A tap on the other cat during the wait does not start a step.
	/// </summary>
	private int BallCnt;
	public GameObject[] WollObj;
	public GameObject Item1Obj;
	private bool KeyUseFlg;
	private bool KeyUpFlg;

	void Start () {
	}


	void UseItem(string SpriteName){
		if(SpriteName == "key"){
			if(!KeyUseFlg && !KeyUpFlg){
				KeyUpFlg = true;
			}
			else if(!KeyUseFlg && KeyUpFlg){
				KeyUseFlg = true;
			}
			else if(KeyUseFlg && KeyUpFlg){
				KeyUseFlg = false;
				KeyUpFlg = false;
			}
		}
	}

	void GimmicAction(string GimmicName){
		if(GimmicName == "DoorClose"){
			DoorAction();
		}

		if(GimmicName == "Cat1"){
			StartCoroutine(Cat1Anime());
		}

		if(GimmicName == "Cat2"){
			StartCoroutine(Cat2Anime());
		}
	}

	IEnumerator Cat1Anime(){
		CatAnime[0].Play();
		CatAnime[0].collider.enabled = false;
		// The cat plays its animation on every tap. A ball step starts only on the odd counts, and
		// the collider stays off for three seconds.
		if(BallCnt == 1){
			StartCoroutine(BallAction());
		}
		else if(BallCnt == 3){
			StartCoroutine(BallAction());
		}
		else if(BallCnt == 5){
			StartCoroutine(BallAction());
		}
		yield return new WaitForSeconds(3f);


		CatAnime[0].Stop();
		CatAnime[0].collider.enabled = true;
	}

	IEnumerator Cat2Anime(){
		CatAnime[1].Play();
		CatAnime[1].collider.enabled = false;
		if(BallCnt == 0){
			StartCoroutine(BallAction());
		}
		else if(BallCnt == 2){
			StartCoroutine(BallAction());
		}
		else if(BallCnt == 4){
			StartCoroutine(BallAction());
		}
		yield return new WaitForSeconds(3f);

		CatAnime[1].Stop();
		CatAnime[1].collider.enabled = true;
	}

	/// <summary>
	/// Example: with BallCnt 2, BallAnime[2] plays. After three seconds it is hidden, WollObj[2]
	/// and BallAnime[3] become visible, and BallCnt becomes 3, which Cat1Anime accepts next.
	/// </summary>
	IEnumerator BallAction(){
		if(BallCnt == 0){
			BallAnime[0].Play();
		}
		if(BallCnt == 1){
			BallAnime[1].Play();
		}
		if(BallCnt == 2){
			BallAnime[2].Play();
		}
		if(BallCnt == 3){
			BallAnime[3].Play();
		}
		if(BallCnt == 4){
			BallAnime[4].Play();
		}
		if(BallCnt == 5){
			BallAnime[5].Play();
		}

		yield return new WaitForSeconds(3f);

		if(BallCnt == 0){
			BallAnime[0].Stop();
			BallAnime[0].renderer.enabled = false;
			WollObj[0].renderer.enabled = true;
			BallAnime[1].renderer.enabled = true;
		}
		if(BallCnt == 1){
			BallAnime[1].Stop();
			BallAnime[1].renderer.enabled = false;
			WollObj[1].renderer.enabled = true;
			BallAnime[2].renderer.enabled = true;
		}
		if(BallCnt == 2){
			BallAnime[2].Stop();
			BallAnime[2].renderer.enabled = false;
			WollObj[2].renderer.enabled = true;
			BallAnime[3].renderer.enabled = true;
		}
		if(BallCnt == 3){
			BallAnime[3].Stop();
			BallAnime[3].renderer.enabled = false;
			WollObj[3].renderer.enabled = true;
			BallAnime[4].renderer.enabled = true;
		}
		if(BallCnt == 4){
			BallAnime[4].Stop();
			BallAnime[4].renderer.enabled = false;
			WollObj[4].renderer.enabled = true;
			BallAnime[5].renderer.enabled = true;
		}
		// The final step has no next ball, so it shows Item1Obj instead. BallCnt then reaches 6,
		// which neither cat handler matches.
		if(BallCnt == 5){
			BallAnime[5].Stop();
			BallAnime[5].renderer.enabled = false;
			WollObj[5].renderer.enabled = true;
			Item1Obj.SetActive(true);
		}

		BallCnt++;
	}
	
	void DoorAction(){
		// Either key flag counts as selected. The key is consumed: its view is hidden and both
		// flags are cleared before the door call.
		if(KeyUseFlg || KeyUpFlg){
			IM.UseItemViewDisable("key");
			KeyUseFlg = false;
			KeyUpFlg = false;
			DoorObj.Flg(true);
		}
		else{
			DoorObj.DoorMove();
		}
	}

/******************************************************************************/
/******************************************************************************/
/******************************************************************************/
/******************************************************************************/
	public void BackBtnAction(){ //戻るボタン  使わないやつはdeleteしない

	}

	public void ItemUseFlgOff(string SpriteName){ //アイテムの文字切り替え  使わないやつはdeleteしない 
		// Clears the key selection without using it, so DoorAction falls back to DoorMove.
		if(SpriteName == "key"){
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}
	//透過
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb) {
		// Alpha goes from 1 to 0 over about 2*sec real seconds, and the callback runs afterward.
		float aTime = 0.0f;               	// 時間を初期化.
		while(aTime < sec) {               	// 何秒間ループするか.
			aTime += Time.deltaTime/2.0f;	// 経過した時間を足す.
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;               	// １フレーム毎に Loop.
		}
		if (cb != null) cb();
		yield return 0;
	}
	
	//表示
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb) {
		float aTime = 0.0f;               	// 時間を初期化.
		while(aTime < sec) {               	// 何秒間ループするか.
			aTime += Time.deltaTime/2.0f;	// 経過した時間を足す.
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			yield return 0;               	// １フレーム毎に Loop.
		}
		if (cb != null) cb();
		yield return 0;
	}


}
