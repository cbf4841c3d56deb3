/*
 * Runs three mechanisms. Update counts accelerometer tilts that alternate past +0.5 and -0.5, and
 * on the sixth it places BoxObj, enables Cat4Obj's collider and stops counting. Four dials in
 * BtnCnt cycle through 1..4. The OK button tests for 4,2,3,1: a match locks the inputs, lights the
 * OK lamps and calls DoorObj.Flg(true); a miss flashes the error lamps for half a second with the
 * inputs locked. One handler serves all four cat animators' frame events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt29 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public GameObject BoxObj;

	private int DirCnt;
	private bool DirFlg;

	private bool BoxFlg;

	public GameObject Cat4Obj;

	public GameObject[] UpBtnObj;
	public GameObject[] DownbtnObj;
	public tk2dSprite[] TextSprite;
	public tk2dSprite[] TextSSSprite;
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;
	public tk2dSpriteAnimator[] CatAnime;
	private int[] BtnCnt = {1,1,1,1};

	void Start () {
		// Assignment replaces any earlier handler on each animator. The same method serves all
		// four.
		CatAnime[0].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[1].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[2].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[3].AnimationEventTriggered = HandledAnimationEvent;
	}

	/// <summary>
	/// The animator argument is ignored. The clip name alone picks the index: Cat13 selects 0,
	/// Cat39 selects 1, Cat30 selects 2 and Cat38 selects 3. "Push" disables that cat's collider
	/// and "PushEnd" restores it.
	/// </summary>
	void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo) {
		if(clip.name == "Cat13"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[0].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[0].collider.enabled = true;
			}
		}
		if(clip.name == "Cat39"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[1].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[1].collider.enabled = true;
			}
		}
		if(clip.name == "Cat30"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[2].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[2].collider.enabled = true;
			}
		}
		
		if(clip.name == "Cat38"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[3].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[3].collider.enabled = true;
			}
		}
	}

	void Update () {
		if(!BoxFlg){
			float TiltX = Input.acceleration.x;
			// DirFlg records which side crossed last. The gap between -0.5 and +0.5 means small
			// shakes do not count. Right, left, right, left, right, left gives 6.
			if(!DirFlg){
				if(TiltX>0.5f){
					DirCnt++;
					DirFlg = true;
				}
			}
			else if(DirFlg){
				if(TiltX<-0.5f){
					DirCnt++;
					DirFlg = false;
				}
			}
			// DirCnt rises by at most one per frame, so it always reaches exactly 6. BoxFlg then
			// stops any further polling.
			if(DirCnt == 6){
				BoxObj.transform.localPosition = new Vector3(630,320,-6);
				BoxObj.transform.eulerAngles = new Vector3(0,0,-60);
				Cat4Obj.collider.enabled = true;
				BoxFlg = true;
			}
		}
	}

	void UseItem(string SpriteName){
	}

	void GimmicAction(string GimmicName){
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}



		if(GimmicName == "DownBtn1"){
			BtnDown(0);
		}
		if(GimmicName == "DownBtn2"){
			BtnDown(1);
		}
		if(GimmicName == "DownBtn3"){
			BtnDown(2);
		}
		if(GimmicName == "DownBtn4"){
			BtnDown(3);
		}

		if(GimmicName == "UpBtn1"){
			BtnUp(0);
		}
		if(GimmicName == "UpBtn2"){
			BtnUp(1);
		}
		if(GimmicName == "UpBtn3"){
			BtnUp(2);
		}
		if(GimmicName == "UpBtn4"){
			BtnUp(3);
		}

		if(GimmicName == "OkBtn"){
			StartCoroutine(BtnCheck());
		}

		if(GimmicName == "Cat1"){
			CatAnime[0].Play();
		}
		if(GimmicName == "Cat2"){
			CatAnime[1].Play();
		}
		if(GimmicName == "Cat3"){
			CatAnime[2].Play();
		}
		if(GimmicName == "Cat4"){
			CatAnime[3].Play();
		}
	}

	void BtnUp(int Num){
		// Example: 4 goes to 5, which wraps to 1.
		BtnCnt[Num]++;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == 5){
			BtnCnt[Num] = 1;
		}
		// Builds names such as "st29_switch3", so both sprite sets need the names for 1 through 4.
		TextSprite[Num].SetSprite("st29_switch"+BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st29_switch"+BtnCnt[Num]);
	}

	void BtnDown(int Num){
		BtnCnt[Num]--;
		AudioController.Play("switch01");
		// Example: 1 goes to 0, which wraps to 4.
		if(BtnCnt[Num] == 0){
			BtnCnt[Num] = 4;
		}
		TextSprite[Num].SetSprite("st29_switch"+BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st29_switch"+BtnCnt[Num]);
	}
	
	IEnumerator  BtnCheck(){
		if(BtnCnt[0] == 4 && BtnCnt[1] == 2 && BtnCnt[2] == 3 && BtnCnt[3] == 1){
			// On success the dial and OK colliders are disabled and nothing here turns them back
			// on.
			for(int i = 0; i<BtnCnt.Length; i++){
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(OkLampSprite[0]);
			MyException.Enable(OkLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			DoorObj.Flg(true);
		}
		else{
			// On failure the inputs are locked during the 0.5-second error display, then restored.
			// The OK button comes back through MyException.Enable.
			for(int i = 0; i<BtnCnt.Length; i++){
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(ErrorLampSprite[0]);
			MyException.Enable(ErrorLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			for(int i = 0; i<BtnCnt.Length; i++){
				UpBtnObj[i].collider.enabled = true;
				DownbtnObj[i].collider.enabled = true;
			}
			MyException.Disable(ErrorLampSprite[0]);
			MyException.Disable(ErrorLampSprite[1]);
			MyException.Enable(OKBtnSprite);
		}
	}

/******************************************************************************/
/******************************************************************************/
/******************************************************************************/
/******************************************************************************/
	public void BackBtnAction(){ //戻るボタン  使わないやつはdeleteしない

	}

	public void ItemUseFlgOff(string SpriteName){ //アイテムの文字切り替え  使わないやつはdeleteしない 

	}

	//透過
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb) {
		// Alpha falls from 1 to 0 over about 2*sec seconds, then the callback runs.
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
