/*
 * Routes gimmick and item names for a room. Tapping the cat plays its animation and slides it
 * aside. Animation events then disable the cat's collider and enable Item1's collider. The door
 * unlocks if the key is selected and otherwise only moves. A hidden cat behind a cover can be
 * collected, and the "Cat42" PlayerPrefs key records this so Start hides it on later loads.
 * KeyUpFlg and KeyUseFlg hold the key's selection state and are shared by UseItem, DoorAction and
 * ItemUseFlgOff.
 */
using UnityEngine;
using System.Collections;
using System;

public class ManagerSt2 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;

	public Door DoorObj;

	public tk2dSpriteAnimator CatAnime;
	public GameObject Item1Obj;

	bool KeyUseFlg = false;
	bool KeyUpFlg = false;

	public GameObject SecretCatObj;
	public GameObject CatCoverObj;

	// Use this for initialization
	void Start () {
		CatAnime.AnimationEventTriggered = HandledAnimationEvent;
		if (PlayerPrefs.HasKey ("Cat42")) {
			SecretCatObj.SetActive (false);
		}
	}

	void UseItem(string SpriteName){
		if (SpriteName == "key") {
			// Repeated taps cycle the flags none, then up, then up and use, then none.
			if (!KeyUseFlg && !KeyUpFlg) {
				KeyUpFlg = true;
			}else if (!KeyUseFlg && KeyUpFlg){
				KeyUseFlg = true;
			}else if(KeyUseFlg && KeyUpFlg){
				KeyUseFlg = false;
				KeyUpFlg = false;
			}
		}
	}


	void GimmicAction(string GimmicName){
		if (GimmicName == "Cat") {
			CatAnime.Play();
			Go.to(CatAnime.transform,1,new GoTweenConfig().localPosition(new Vector3(375,CatAnime.transform.localPosition.y,CatAnime.transform.localPosition.z)).onComplete(c=>{
				return;
			}));
		}
		if (GimmicName == "DoorClose") {
			DoorAction();
		}
		if (GimmicName == "CatCover") {
			MyException.Disable(CatCoverObj);
			MyException.Enable(SecretCatObj);
		}
		if (GimmicName == "SecretCat") {
			BM.CollectionOn();
			SecretCatObj.collider.enabled = false;
			PlayerPrefs.SetString("Cat42","Get");
		}
	}

	void DoorAction(){
		// Either flag counts as the key being selected, so a single tap is enough to unlock the
		// door; the key display is cleared and both flags reset.
		if (KeyUseFlg || KeyUpFlg) {
			IM.UseItemViewDisable("key");
			KeyUseFlg = false;
			KeyUpFlg = false;
			DoorObj.Flg(true);
		}else{
			DoorObj.DoorMove();
		}
	}

	void HandledAnimationEvent (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo) {
		if (clip.name == "Cat1") {
			tk2dSpriteAnimationFrame cur = clip.GetFrame(frameNo);
			// The event strings come from frames of the "Cat1" clip. "Push" stops further taps on
			// the cat, and "PushEnd" makes Item1 tappable and halts the animation.
			if(cur.eventInfo == "Push"){
				CatAnime.collider.enabled = false;
			}
			if(cur.eventInfo == "PushEnd"){
				Item1Obj.collider.enabled = true;
				CatAnime.Stop();
			}
		}
	}


	public void BackBtnAction(){
	}


	public void ItemUseFlgOff(string SpriteName){
		if (SpriteName == "key") {
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}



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
