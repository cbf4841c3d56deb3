/*
 * Runs a room where the cat must be tapped head, body, head in that order. CatAction records each
 * tap, checks the sequence so far and plays a glad or angry clip; a wrong step resets the record,
 * and the full sequence swaps CatObj and calls BM.BackBtnOnMouseDown("Cat").
 * HandledAnimationEvent, hooked up in Start, turns the head and body colliders off between the
 * Push and PushEnd frame events and leaves them off once solved.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt16 : MonoBehaviour {
	public BtnManager BM ;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public tk2dSpriteAnimator CatAnime;
	public GameObject[] CatPartsObj;
	/// <summary>
	/// Count of correct taps so far. CatCheckCnt[CatCnt-1] holds the part each tap hit, 1 for head
	/// and 2 for body.
	/// </summary>
	private int CatCnt;
	public GameObject[] CatObj;

	private bool KeyUseFlg;
	private bool KeyUpFlg;
	private int[] CatCheckCnt = new int[3];
	// Use this for initialization
	void Start () {
		// Assigning the delegate replaces any handler set earlier on this animator.
		CatAnime.AnimationEventTriggered = HandledAnimationEvent;
	}
	 /// <summary>
	 /// Reacts only to the two cat clips. After PushEnd turns the colliders back on, a solved
	 /// sequence (CatCnt 3 with 1, 2, 1) turns them off again, so the finished cat takes no more
	 /// taps.
	 /// </summary>
	 void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo){
	 	//アニメションのクリップの名前がポンッとジタンダの場合
	 	if(clip.name == "St16CatAngry" || clip.name == "St16CatGlad"){
		//tk2dSpriteAnimatorクリップを先頭から指定フレ－ム番目記憶する
		tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
		//もしアニメーションして、eventInfoがPush だったら
	 	if(frame.eventInfo == "Push"){
	 		//CatPartsObj[0]のコンポネントの中からColliderを呼んで無効にする
	 		CatPartsObj[0].collider.enabled = false;
	 		//CatPartsObj[1]のコンポネントの中からColliderを呼んで無効にする
	 		CatPartsObj[1].collider.enabled = false;
	 	}
	 	//もしアニメーションして、eventInfoがPushEnd だったら
	 	if(frame.eventInfo == "PushEnd"){
	 		//CatPartsObj[0]のコンポネントの中からColliderを呼んで有効にする
	 		CatPartsObj[0].collider.enabled = true;
	 		//CatPartsObj[1]のコンポネントの中からColliderを呼んで有効にする
	 		CatPartsObj[1].collider.enabled = true;
	 		//CatCntが3に入り、CatCheckCnt[0]が1に入っていて、CatCheckCnt[1]が2に入っていて、CatCheckCnt[2]が1に入っている場合
	 		if(CatCnt == 3 && CatCheckCnt[0] == 1 && CatCheckCnt[1] == 2 && CatCheckCnt[2] == 1){
	 			//CatPartsObj[0]のコンポネントの中からColliderを呼んで無効にする
	 			CatPartsObj[0].collider.enabled = false;
	 			//CatPartsObj[1]のコンポネントの中からColliderを呼んで無効にする
	 			CatPartsObj[1].collider.enabled = false;
	 			}
	 		}
	 	}
	 }
	//アイテム使用時
	private void UseItem(string SpriteName) {
		//アイテム名がkey
		if (SpriteName == "key") {
			//KeyUseFlgがfalseでKeyUpFlgがfalseだったら、KeyUpフラグをtrue
			if(!KeyUseFlg && !KeyUpFlg){
              KeyUpFlg = true;  
			}
			//KeyUseFlgがfalseでKeyUpflgがtrueだったら、もう一度ボタンを押したらフラグをtrue
			else if(!KeyUseFlg && KeyUpFlg){
				KeyUseFlg = true;
			}
			//KeyUseフラグがtrueでKeyUpフラグがtrueだったら、もう一度ボタンを押したら二つのフラグを false
			else if(KeyUseFlg && KeyUpFlg){
				KeyUseFlg = false;
				KeyUpFlg = false;
			}
		}
	}

	private void GimmicAction(string GimmicName){
		//ギミック名がHeadだったら
		if(GimmicName == "Head"){
			CatAction(1);
		}
		//ギミック名がBodyだったら
		if(GimmicName == "Body"){
			CatAction(2);
		}
		//ギミック名がDoorCloseだったら
		if(GimmicName == "DoorClose"){
			DoorAction();
		}
	}

	/// <summary>
	/// If the key was picked in either step, the key view is closed, both flags are cleared and
	/// Door.Flg(true) is called; otherwise the door just runs DoorMove.
	/// </summary>
	private void DoorAction(){
			//KeyUseFlgがtrueもしくはKeyUpFlgがtrueだったら
			if(KeyUseFlg || KeyUpFlg){
				//ItemManagerのUseItemViewDisableを開けて、キー名が渡ってくる
				IM.UseItemViewDisable("key");
			KeyUseFlg = false;
		 	KeyUpFlg = false;
			//DoorクラスのFlgへ行き、アニメーションを再生し終わった後にギミックを実行してられえるbool
			DoorObj.Flg(true);
		//keyのアニメションが終わってからDoorのDoorMoveが動く
		}else{
			DoorObj.DoorMove();
		}
	}

	/// <summary>
	/// Example: Head gives CatCnt 1 and [1,0,0], so Glad plays; Body gives [1,2,0], Glad; Body
	/// again gives [1,2,2], which fails the third check, so Angry plays and everything returns to
	/// 0. A failure sets CatCnt to 0, so the later checks in the same call do not fire.
	/// </summary>
	private void CatAction(int Num){
		//Numが1(Head)のときタッチされたら+1する
		if(Num == 1){
			CatCnt++;
			CatCheckCnt[CatCnt-1] = 1;
		}
		//Numが2(Body)のときタッチされたら+1する
		if(Num == 2){
			CatCnt++;
			CatCheckCnt[CatCnt-1] = 2;
		}
		//もし1回めの時
		if(CatCnt == 1){
			//CatCheckCnt配列の0には1が入っている場合
			if(CatCheckCnt[0] == 1){
				//CatGladアニメーション再生
				CatAnime.Play("St16CatGlad");
				//それ以外
			}else{
				//CatAngryアニメーション再生
				CatAnime.Play("St16CatAngry");
				//CatCntを0にして次回の1回めの状態へ
				CatCnt = 0;
				//CatCheckCntの配列の中に入っているものを必ずOにしておく
				for(int i = 0; i < CatCheckCnt.Length;i++){
					CatCheckCnt[i] = 0;
				}
			}
		}
		//もし2回めの時
		if(CatCnt == 2){
			//CatCheckCnt配列の0に1が入っていてCatCheckCnt配列の1に2が入っている場合
			if(CatCheckCnt[0] == 1 && CatCheckCnt[1] == 2){
				//CatGladアニメーション再生
				CatAnime.Play("St16CatGlad");
				//それ以外
			}else{
				//CatAngryアニメーション再生
				CatAnime.Play("St16CatAngry");
				//CatCntを0にして次回の1回めの状態へ
				CatCnt = 0;
				//CatCheckCntの配列の中に入っているものを必ずOにしておく
				for(int i = 0; i < CatCheckCnt.Length;i++){
					CatCheckCnt[i] = 0;
				}
			}
		}
		//もし3回めの時
		if(CatCnt == 3){
			//CatCheckCnt配列の0に1が入っていて、CatCheckCnt配列の1に2が入っていて、CatCheckCnt配列の2に1が入っている場合
			if(CatCheckCnt[0] == 1 && CatCheckCnt[1] == 2 && CatCheckCnt[2] == 1){
				//CatGladのアニメーション
				CatAnime.Play("St16CatGlad");
				//足している体を見えないプレハブに足して見えるようにする
				CatObj[0].SetActive(false);
				// CatObj[0] is hidden and CatObj[1] shown, swapping the cat for its finished form.
				CatObj[1].SetActive(true);
				//BackBtnOnMouseDownのメソッドへ"Cat"を送る
				BM.BackBtnOnMouseDown("Cat");
				//それ以外
			}else{
				//CatAngryのアニメーション
				CatAnime.Play("St16CatAngry");
				//CatCntを0にして次回の1回めの状態へ
				CatCnt = 0;
				//CatCheckCntの配列の中に入っているものを必ずOにしておく
				for(int i = 0; i < CatCheckCnt.Length;i++){
					CatCheckCnt[i] = 0;
				}
			}
		}
	}


	public void BackBtnAction() {
		
	}

	/// <summary>
	/// Returns the key cycle to its start; other item names do nothing.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName) {
		if (SpriteName == "key") {
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}

	/// <summary>
	/// aTime grows by half of each frame's deltaTime and alpha is (sec - aTime)/sec, so the sprite
	/// fades over about twice sec seconds.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb) {
		float aTime = 0;
		
		// 透明度を変更する
		while (aTime < sec){
			// 加算
			aTime += Time.deltaTime/2;
			
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			
			yield return 0;
		}
		
		if (cb != null) cb();
		yield return 0;
	}
	
	/// <summary>
	/// Fade in: alpha is aTime/sec. If sec is 0 or less, the loop is skipped and cb runs at once.
	/// </summary>
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb) {
		float aTime = 0;
		
		// 透明度を変更する
		while (aTime < sec){
			// 加算
			aTime += Time.deltaTime/2;
			
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			
			yield return 0;
		}
		
		if (cb != null) cb();
		yield return 0;
	}
}
