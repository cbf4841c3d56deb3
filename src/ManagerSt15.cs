/*
 * Runs one room's puzzle. Tapping the goods sprites swaps their images in pairs, and once all
 * three names match GoodsCheckString the stopper is hidden and StopperFlg lets Update read the
 * tilt sensor. Tilting the device pushes the pink chest right until its local x reaches 80, which
 * sets OkFlg and starts CatJumpAction to reveal Item1Obj. UseItem steps the key flags through a
 * cycle, and DoorAction reads them to choose between the key path and the plain door move.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt15 : MonoBehaviour {
	public BtnManager BM ;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;

	public GameObject PinkStopperObj;
	/// <summary>
	/// Set only by GoodsChangeAction when the goods are solved; until then Update ignores the tilt.
	/// </summary>
	private bool StopperFlg;
	
	public GameObject PinkChestObj;
	public tk2dSprite[] GoodsUpSprite = new tk2dSprite[3];
	public string[] GoodsCheckString = new string[3];
	public tk2dSpriteAnimator CatSpriteAnime;
	public Animation CatAnime;

	public GameObject Item1Obj;
	/// <summary>
	/// Set when the chest reaches the goal, so Update starts CatJumpAction a single time.
	/// </summary>
	private bool OkFlg;

	/// <summary>
	/// KeyUpFlg and KeyUseFlg cycle in UseItem: both false, then only KeyUpFlg true, then both
	/// true, then both false again.
	/// </summary>
	private bool KeyUseFlg;
	private bool KeyUpFlg;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Only index 0 of these arrays is used: the flag marks a goods slot that is hidden and waiting
	/// for a partner, SetNum[0] holds that slot and Setstring[0] its sprite name.
	/// </summary>
	private bool[] GoodsChangeFlg = new bool[2];
	//それぞれのグッズの管理用配列
	private int[] SetNum = new int[2];
	private string[] Setstring = new string[2];
	private string[] Changestring = new string[2];
	// Update is called once per frame
	void Update () {
		//OkFlg falseかつStopperFlg trueの時次の処理を実行
		if(!OkFlg && StopperFlg){
			//Input Acceleration　端末の左側へ移動するとxの値がプラス 右側へ移動するとマイナス
			float moveX = Input.acceleration.x;
			//moveXのxの角度がプラス0.8より大きかったらピンクの箱を右側へ移動
			if(moveX > 0.8f){
				// Vector3.right adds one local unit on each frame the tilt holds, so the speed
				// depends on frame rate.
				PinkChestObj.transform.localPosition += Vector3.right;
			   //ピンクの箱のX軸が80以上だったらこのシーン内ゴールなのでOkFlgをtrueにしてCatJumpActionを実行
                if (PinkChestObj.transform.localPosition.x >= 80) {
                    OkFlg = true;
                    StartCoroutine(CatJumpAction());
                }
			}
		}
	}
	//猫ジャンプしてアイテム出現
	IEnumerator CatJumpAction(){
		
        CatAnime.Play();
        CatSpriteAnime.Play();
        yield return new WaitForSeconds(1.5f);
        CatAnime.Stop();
        CatSpriteAnime.Stop();
        // Keeps the current z so only x and y change; enabling the collider lets the revealed item
        // be tapped.
        Item1Obj.transform.localPosition = new Vector3(-90,-20,Item1Obj.transform.localPosition.z);
        Item1Obj.collider.enabled = true;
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

	/// <summary>
	/// Each Goods gimmick passes the tapped slot's current sprite name and its index, 0 to 2, to
	/// GoodsChangeAction.
	/// </summary>
	private void GimmicAction(string GimmicName){
		//ギミック名がGoods1だったら
		if(GimmicName == "Goods1"){
		//GoodsUpSprite[0]のGetCurrentSpriteDef().nameをaの変数に代入 
		//GoodsChangeActionのメソッドへ実行してaの変数とGoodsUpSprite[0]のnumを渡す
			string a = GoodsUpSprite[0].GetCurrentSpriteDef().name;
			GoodsChangeAction(a,0);
		}
        if (GimmicName == "Goods2")
        {
            string b = GoodsUpSprite[1].GetCurrentSpriteDef().name;
            GoodsChangeAction(b,1);
        }
        if (GimmicName == "Goods3")
        {
            string c = GoodsUpSprite[2].GetCurrentSpriteDef().name;
            GoodsChangeAction(c,2);
        }
        if(GimmicName == "DoorClose"){
        	DoorAction();
        }
	}

	private void DoorAction(){
			//KeyUseFlgがtrueもしくはKeyUpFlgがtrueだったら
			if(KeyUseFlg || KeyUpFlg){
				//ItemManagerのUseItemViewDisableを開けて、キー名が渡ってくる
				IM.UseItemViewDisable("key");
			// With both flags cleared, the next DoorClose without a new key selection takes the
			// DoorMove branch.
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
	/// Swaps two goods over two calls. Example: slot 0 shows a and slot 2 shows c; tapping slot 0
	/// hides it and stores a and 0; tapping slot 2 then sets slot 2 to a and reshows slot 0 as c.
	/// Tapping the same slot twice reshows it unchanged. The match test runs after every call, even
	/// while a slot is hidden; a match disables all goods colliders, hides the stopper and sets
	/// StopperFlg.
	/// </summary>
	private void GoodsChangeAction(string GoodsName,int Num){
		//GoodsChangeFlg[0]がfalseだったら
		if(!GoodsChangeFlg[0]){
			//Setstring[0]にstring型で受け取ったgoodsの名前が代入される
			Setstring[0] = GoodsName;
			//現段階で仕様するgoodsをGoodsUpSpriteの名前を検索してそのGoodsUpSpriteをdisableに渡して非表示に
			MyException.Disable(GoodsUpSprite[Num]);
			//SetNumにNum(0~2)が代入されてセットされる
			SetNum[0] = Num;
			//GoodsChangeFlg[0]にtrueが入る
			GoodsChangeFlg[0] = true;

			//GoodsChangeFlg[0]がtrueの時
		}else if(GoodsChangeFlg[0]){
			//変えたい箇所のスプライトGoodsUpSpriteに変えたいSprite名をいれて変更
			GoodsUpSprite[Num].SetSprite(Setstring[0]);
			//最初に隠した箇所を表示するように変更
			MyException.Enable(GoodsUpSprite[SetNum[0]]);
			//最初に隠した箇所に変えたいSpriteを表示
			GoodsUpSprite[SetNum[0]].SetSprite(GoodsName);
			//GoodsChangeFlg[0]をfalseに戻して
			GoodsChangeFlg[0] = false;
		}
        //もし今表示しているスプライトがGoodsCheckString[0]に入っている単語と合っていて、
        //もし今表示しているスプライトがGoodsCheckString[1]に入っている単語と合っていて、
        //もし今表示しているスプライトがGoodsCheckString[2]に入っている単語と合っていて、
        if (GoodsUpSprite[0].GetCurrentSpriteDef().name == GoodsCheckString[0]
            && GoodsUpSprite[1].GetCurrentSpriteDef().name == GoodsCheckString[1]
            && GoodsUpSprite[2].GetCurrentSpriteDef().name == GoodsCheckString[2])
        {  
        	//forでGoodsUpSpriteの個数分回す(今回3つ)
            for(int i = 0; i < GoodsUpSprite.Length;i++){
            	//GoodsUpSpriteの持っている、コンポネントの中からColliderを呼んで無効にする
                GoodsUpSprite[i].collider.enabled = false;
            }
            //PinkStopperObjのコンポネントの中からRendererを呼んで無効にする
            PinkStopperObj.renderer.enabled = false;
            //StopperFlgにtrueが代入される
            StopperFlg = true;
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
	/// Time runs at half speed, so a fade takes 2*sec seconds; alpha runs from 1 to 0 whatever sec
	/// is. The callback runs once the loop ends.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb) {
		// Example: with sec = 2 and a 0.1 s frame, aTime becomes 0.05 and alpha 0.975. If sec is 0
		// or less, the loop never runs.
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
	/// Fade in with alpha aTime/sec. With sec = 1, one real second gives aTime 0.5 and alpha 0.5;
	/// cb runs if it is given.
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
