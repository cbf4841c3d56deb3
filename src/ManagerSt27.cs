/*
 * Reacts to a "Cat1" gimmick according to BoxSetFlg. Before CatBoxInAction has run, the cat shows
 * a tap sprite for one second and then reverts. Afterwards, the same event hides the first cat
 * object, shows the second, swaps the box sprite and calls DoorObj.Flg(true). CatBoxInAction fixes
 * the box at local x 320 and disables its collider.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt27 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public GameObject[] CatObj;

	public tk2dSprite BoxSprite;
	
	public tk2dSprite CatSprite;

	/// <summary>
	/// Once set, this flag is never cleared here, so every later Cat1 event takes the box branch.
	/// </summary>
	private bool BoxSetFlg;

	void Start () {
	}


	void UseItem(string SpriteName){
	}

	void GimmicAction(string GimmicName){
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}

		if(GimmicName == "Cat1"){
			StartCoroutine(CatAction());
		}

	}

	IEnumerator CatAction(){
		if(!BoxSetFlg){
			// The collider stays off during the one-second wait, so taps cannot start overlapping
			// coroutines.
			CatSprite.collider.enabled = false;
			CatSprite.SetSprite("cat26_tap1");
			yield return new WaitForSeconds(1f);
			CatSprite.collider.enabled = true;
			CatSprite.SetSprite("cat26_1");
		}
		else if(BoxSetFlg){
			CatObj[0].SetActive(false);
			CatObj[1].renderer.enabled = true;
			DoorObj.Flg(true);
			BoxSprite.SetSprite("st27_box_down");
		}
	}

	public void CatBoxInAction(){
		BoxSprite.collider.enabled = false;
		// Only x is forced to 320; y and z keep their current values.
		BoxSprite.transform.localPosition = new Vector3(320 ,BoxSprite.transform.localPosition.y ,BoxSprite.transform.localPosition.z);
		BoxSetFlg = true;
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
		// Alpha falls from 1 to 0 over about 2*sec seconds, because only half of each frame's
		// deltaTime is added.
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
