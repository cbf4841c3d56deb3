/*
 * Runs three cat columns whose cushion counts live in CushionCnt. GimmicAction routes named
 * events: Switch1 and Switch2 each add a cushion and lift their cat, and the count cycles back
 * after five. Switch3 breaks on its first use and fades a bomb, after which a "Cat3" event adds a
 * cushion if UseItem has selected the cushion item. Cat1Action, Cat2Action and CushioSetAction
 * then call CatCheck.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt26 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public GameObject[] Cushion1Obj;
	public GameObject[] Cushion2Obj;
	public GameObject[] Cushion3Obj;
	public GameObject[] CatObj;


	public tk2dSprite BombSprite;
	public tk2dSprite[] SwitchSprite;

	private bool CushionUseFlg;
	private bool CushionUpFlg;

	/// <summary>
	/// All counts start at 1. A count n marks the newest visible cushion, so the cushion arrays are
	/// read at index n-1.
	/// </summary>
	private int[] CushionCnt = {1,1,1};

	void Start () {
	}







	/// <summary>
	/// Repeated "st26_cushion" calls cycle the flags from none, to up, to up and used, and back to
	/// none. The used-only state matches no branch and is left unchanged.
	/// </summary>
	void UseItem(string SpriteName){
		if(SpriteName == "st26_cushion"){
			if(!CushionUseFlg && !CushionUpFlg){
				CushionUpFlg = true;
			}
			else if(!CushionUseFlg && CushionUpFlg){
				CushionUseFlg = true;
			}
			else if(CushionUseFlg && CushionUpFlg){
				CushionUseFlg = false;
				CushionUpFlg = false;
			}
		}
	}

	void GimmicAction(string GimmicName){
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}

		if(GimmicName == "Switch1"){
			Cat1Action();
		}
		if(GimmicName == "Switch2"){
			Cat2Action();
		}
		if(GimmicName == "Switch3"){
			Cat3Action();
		}

		if(GimmicName == "Cat3"){
			CushioSetAction();
		}
	}

	void CushioSetAction(){
		// Either flag means the cushion is selected. Clearing both flags and hiding the item view
		// consumes one cushion per Cat3 event.
		if(CushionUseFlg || CushionUpFlg){
			CushionCnt[2]++;
			CatObj[2].transform.localPosition = new Vector3(CatObj[2].transform.localPosition.x ,CatObj[2].transform.localPosition.y+20 ,CatObj[2].transform.localPosition.z);
			Cushion3Obj[CushionCnt[2]-1].renderer.enabled = true;
			CushionUseFlg = false;
			CushionUpFlg = false;
			IM.UseItemViewDisable("st26_cushion");

			CatCheck();
		}
	}

	void Cat1Action(){
		CushionCnt[0]++;
		if(CushionCnt[0] == 6){
			CushionCnt[0] = 1;
		}
		CatObj[0].transform.localPosition = new Vector3(CatObj[0].transform.localPosition.x ,CatObj[0].transform.localPosition.y+20 ,CatObj[0].transform.localPosition.z);
		Cushion1Obj[CushionCnt[0]-1].renderer.enabled = true;
		// On wrap (5 becomes 6, which becomes 1) the cat returns to y 220, which overrides the
		// lift of 20 above, and every cushion except the first is hidden.
		if(CushionCnt[0] == 1){
			CatObj[0].transform.localPosition = new Vector3(CatObj[0].transform.localPosition.x ,220 ,CatObj[0].transform.localPosition.z);
			Cushion1Obj[0].renderer.enabled = true;
			for(int i = 1; i < Cushion1Obj.Length; i++){
				 Cushion1Obj[i].renderer.enabled = false;
			}
		}
		CatCheck();
	}

	void Cat2Action(){
		CushionCnt[1]++;
		if(CushionCnt[1] == 6){
			CushionCnt[1] = 1;
		}
		CatObj[1].transform.localPosition = new Vector3(CatObj[1].transform.localPosition.x ,CatObj[1].transform.localPosition.y+20 ,CatObj[1].transform.localPosition.z);
		Cushion2Obj[CushionCnt[1]-1].renderer.enabled = true;
		if(CushionCnt[1] == 1){
			CatObj[1].transform.localPosition = new Vector3(CatObj[1].transform.localPosition.x ,220 ,CatObj[1].transform.localPosition.z);
			Cushion2Obj[0].renderer.enabled = true;
			for(int i = 1; i < Cushion1Obj.Length; i++){
				Cushion2Obj[i].renderer.enabled = false;
			}
		}
		CatCheck();
	}

	void Cat3Action(){
		CushionCnt[2]++;
		if(CushionCnt[2] == 2){
			SwitchSprite[2].SetSprite("st26_switch_break");
			SwitchSprite[2].collider.enabled = false;
			BombSprite.renderer.enabled = true;
			// The first Switch3 press takes the count from 1 to 2 and disables the switch's
			// collider. Cat 3's collider turns on only in the fade's callback, about two seconds
			// later.
			StartCoroutine(GoAlpha0(BombSprite, 1.0f, delegate{
				CatObj[2].collider.enabled = true;
			}));
		}
		CatObj[2].transform.localPosition = new Vector3(CatObj[2].transform.localPosition.x ,CatObj[2].transform.localPosition.y+20 ,CatObj[2].transform.localPosition.z);
		Cushion3Obj[CushionCnt[2]-1].renderer.enabled = true;
	}

	void CatCheck(){
		// From 1,1,1 this takes one Switch1 press, four Switch2 presses (plus any whole cycles of
		// five), then the switch break and one cushion on column three.
		if(CushionCnt[0] == 2 && CushionCnt[1] == 5 && CushionCnt[2] == 3){
			for(int i = 0; i < SwitchSprite.Length; i++){
				SwitchSprite[i].collider.enabled = false;
			}
			DoorObj.Flg(true);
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
		// Alpha falls linearly from 1 to 0. aTime grows by half of each frame's time, so with sec
		// 1 the alpha reaches 0.5 after about one real second. The callback runs after the loop
		// ends.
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
		// Alpha rises as aTime/sec on the same halved clock, so a full fade-in takes about 2*sec
		// seconds.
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
