/*
 * Runs a colour-code puzzle in which four buttons each cycle through three shades, and the OK
 * button compares them with a fixed answer and unlocks the door on a match. GimmicAction receives
 * tap names and routes them to BtnChange, BtnCheck, the door or a cat animation. BtnCnt is the
 * state BtnChange writes and BtnCheck reads. Start hooks the cat animators so their frame events
 * can switch the cats' colliders off and on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt3 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public tk2dSprite[] BtnsSprite;
	public tk2dSprite[] BtnSprite;
	public tk2dSprite OkBtnsSprite;
	public tk2dSprite OkBtnSprite;
	public tk2dSpriteAnimator[] CatAnime;
	/// <summary>
	/// One shade index per button, starting at 0. Index i matches BtnSprite[i] and BtnsSprite[i].
	/// </summary>
	private int[] BtnCnt = new int[4];

	void Start () {
		CatAnime[0].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[1].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[2].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[3].AnimationEventTriggered = HandledAnimationEvent;
	}

	/// <summary>
	/// Each cat's collider is off between its Push and PushEnd frames, so taps during the animation
	/// are ignored.
	/// </summary>
	void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo) {
		// The clip name, not the animator argument, decides which cat's collider is toggled.
		if(clip.name == "Cat14"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[0].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[0].collider.enabled = true;
			}
		}
		if(clip.name == "Cat11"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[1].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[1].collider.enabled = true;
			}
		}
		if(clip.name == "Cat22"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			if (frame.eventInfo == "Push"){
				CatAnime[2].collider.enabled = false;
			}
			if (frame.eventInfo == "PushEnd"){
				CatAnime[2].collider.enabled = true;
			}
		}
	}

	
	void UseItem(string SpriteName){
	}

	/// <summary>
	/// Each name is tested by its own if, so a name that matches nothing has no effect.
	/// </summary>
	void GimmicAction(string GimmicName){
		if(GimmicName == "Btn1"){
			BtnChange(0);
		}
		if(GimmicName == "Btn2"){
			BtnChange(1);
		}
		if(GimmicName == "Btn3"){
			BtnChange(2);
		}
		if(GimmicName == "Btn4"){
			BtnChange(3);
		}

		if(GimmicName == "OkBtn"){
			BtnCheck();

		}

		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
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


	/// <summary>
	/// Each button cycles through three shades: 0 white, 1 grey (150/255), 2 black.
	/// </summary>
	void BtnChange(int Num){
		// Increment first, then wrap, so the index goes 2 to 3 and is reset to 0 in the same call.
		BtnCnt[Num]++;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == 3){
			BtnCnt[Num] = 0;
		}

		// Both sprite arrays get the same colour so the two views of a button stay in step.
		if(BtnCnt[Num] == 0){
			BtnSprite[Num].color = new Color(1f,1f,1f);
			BtnsSprite[Num].color = new Color(1f,1f,1f);
		}
		if(BtnCnt[Num] == 1){
			BtnSprite[Num].color = new Color(150f/255f,150f/255f,150f/255f);
			BtnsSprite[Num].color = new Color(150f/255f,150f/255f,150f/255f);
		}
		if(BtnCnt[Num] == 2){
			BtnSprite[Num].color = new Color(0f,0f,0f);
			BtnsSprite[Num].color = new Color(0f,0f,0f);
		}
	}

	/// <summary>
	/// The solution is white, grey, black, white. On success the buttons lock, the board closes and
	/// the door unlocks. A wrong answer does nothing.
	/// </summary>
	void BtnCheck(){
		// From the starting state 0,0,0,0, pressing Btn2 once and Btn3 twice gives 0,1,2,0 and
		// passes. Any three extra presses on one button cycle it back to the same shade.
		if(BtnCnt[0] == 0 && BtnCnt[1] == 1 && BtnCnt[2] == 2 && BtnCnt[3] == 0){
			// Only the BtnSprite colliders are switched off here. BtnsSprite is left unchanged.
			for(int i = 0; i<BtnCnt.Length; i++){
				BtnSprite[i].collider.enabled = false;
			}
			BM.BackBtnOnMouseDown("Board");
			DoorObj.Flg(true);
			MyException.Disable(OkBtnSprite);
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
		float aTime = 0.0f;               	// 時間を初期化.
		while(aTime < sec) {               	// 何秒間ループするか.
			// Halving deltaTime stretches the fade, so with sec = 1 the alpha reaches 0 after
			// about 2 seconds of real time.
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
			// Alpha rises as aTime/sec, the mirror of GoAlpha0, with the same halved time step.
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			yield return 0;               	// １フレーム毎に Loop.
		}
		if (cb != null) cb();
		yield return 0;
	}

	
}
