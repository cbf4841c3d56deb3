/*
 * Runs a room with three puzzles. Update turns a rightward swipe over the BoxBase collider into
 * TapeCutAction, which changes the tape sprite and opens the box on the third cut to show the
 * apple. Tapping the apple starts CatAppleOnAction, a timed walk that leaves the finished cat in
 * place. BtnChange records up to four left or right presses, and BtnCheck, started by the OK
 * button, compares them with left, right, right, left. A match sets the door flag; a miss flashes
 * the error lamps and resets.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt17 : MonoBehaviour {
	public BtnManager BM ;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;

	public GameObject BoxBaseObj;
	public tk2dSprite BoxTapeSprite;
	public GameObject BoxCloseObj;
	public GameObject BoxOpenObj;
	private float TouchPos;
	private float EndPos;
	/// <summary>
	/// Starts at 1 so the first cut shows st17_tape2; the box opens when it reaches 4.
	/// </summary>
	private int TapeCnt =1;
	public tk2dSprite AppleSprite;
	public GameObject AppleMaskObj;
	public GameObject Cat1Obj;
	public GameObject Cat2Obj;
	public Animation CatWalkAnime;
	public tk2dSpriteAnimator CatWalkSpriteAnime;
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;
	public tk2dSprite[] BtnSprite;
	/// <summary>
	/// BtnCheckCnt[k] holds press k+1, 1 for left and 2 for right, with 0 in empty slots; BtnCnt
	/// counts the filled slots.
	/// </summary>
	private int[] BtnCheckCnt = new int[4];
	private int BtnCnt;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		//タッチの数が0以外だったら
		if(Input.touchCount !=0){
			//タッチフェイズが始まった時
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				//カメラからのタッチ位置を送る(画面のどこを触ったか)
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				//スクリーン内をタッチした最初の場所がInputPointと言う変数に代入
				RaycastHit InputPoint;
				//タッチしたコライダーの場所がBoxBaseだったら
				if (Physics.Raycast(ray, out InputPoint,Mathf.Infinity) && InputPoint.transform.name =="BoxBase") {
					//タッチした位置のxをTouchPosに代入
					TouchPos = Input.GetTouch(0).position.x;
				}
			}
			// The touch must begin and end on BoxBase. If it began elsewhere, TouchPos keeps the
			// value it last held.
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				//カメラからのタッチ位置を送る(画面のどこを触ったか)
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				//スクリーン内をタッチした最初の場所がInputPointと言う変数に代入
				RaycastHit InputPoint;
				//タッチしたコライダーの場所がBoxBaseだったら
				if (Physics.Raycast(ray, out InputPoint,Mathf.Infinity) && InputPoint.transform.name =="BoxBase") {
					//指を離した位置のxをEndPosに代入
					EndPos = Input.GetTouch(0).position.x;
					//最初に触れた位置 - 現段階の触れている位置でこのシーン用にマイナス20以下だったら
					float SwipeDelta = TouchPos - EndPos;
					// TouchPos - EndPos is negative when the finger moved right. Example: a start
					// at x 100 and an end at 150 give -50, a cut; an end at 110 gives -10, and
					// nothing happens.
					if(SwipeDelta < -20){
						TapeCutAction();
					}
				}
			}
		}
	}

	private void TapeCutAction(){
		TapeCnt++;
		if(TapeCnt <= 3){
		BoxTapeSprite.SetSprite("st17_tape"+ TapeCnt);
		}
		// Further swipes raise TapeCnt past 4 but change nothing.
		if(TapeCnt == 4){
			BoxCloseObj.SetActive(false);
			BoxOpenObj.SetActive(true);
			AppleSprite.gameObject.SetActive(true);
		}
	}
	//アイテム使用時
	private void UseItem(string SpriteName) {
	}

	private void GimmicAction(string GimmicName){
		//ギミック名がDoorCloseだったら DoorクラスのDoorMoveを実行
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}
		//ギミック名がAppleだったら
		if(GimmicName == "Apple"){
			StartCoroutine(CatAppleOnAction());
		}
		//ギミック名がBtnLeftだったら
		if(GimmicName == "BtnLeft"){
			BtnChange(1);
		}
		//ギミック名がBtnRightだったら
		if(GimmicName == "BtnRight"){
			BtnChange(2);
		}
		//ギミック名がOkBtnだったら
		if(GimmicName == "OkBtn"){
			StartCoroutine(BtnCheck());
		}
	}

	/// <summary>
	/// The sound plays on every press, but presses after the fourth are not recorded until BtnCheck
	/// resets the count.
	/// </summary>
	private void BtnChange(int Num){
		//ボタンが押されたら効果音を鳴らす
		AudioController.Play("switch01");
		//BtnCntが4未満だったら
		if(BtnCnt < 4){
			//Num[0]のbtnLeftが触られたらBtnCnt+1し、BtnCheckCntの配列に1を代入
			if(Num == 1){
				BtnCnt++;
				BtnCheckCnt[BtnCnt-1] =1;
			}
			//Num[1]のbtnRightが触られたらBtnCnt+1し、BtnCheckCntの配列に2を代入
			if(Num == 2){
				BtnCnt++;
				BtnCheckCnt[BtnCnt-1] =2;
			}
		}
	}


	/// <summary>
	/// Fewer than four presses always fail, because empty slots hold 0. On a miss, the OK button's
	/// collider is off for one second while the lamps show, then the buttons and the collider come
	/// back.
	/// </summary>
	private IEnumerator BtnCheck(){
		//もし1回目が左(1回目にbtnLeftのボタンを押して、BtnCheckCntの配列0番の要素に1が入っている場合)のボタンで
		//2回目が右(2回に2回目のbtnRightに触って、BtnCheckCntの配列1番の要素に2が入っている場合)のボタンで
		//3回目が右(3回に2回目のbtnRightに触って、BtnCheckCntの配列2番の要素に2が入っている場合)のボタンで
		//4回目が左(4回に2回目のbtnLeftに触って、BtnCheckCntの配列3番の要素に1が入っている場合)のボタンで
		if(BtnCheckCnt[0] == 1 && BtnCheckCnt[1] == 2 && BtnCheckCnt[2] == 2 && BtnCheckCnt[3] == 1){
			// The loop runs to BtnSprite.Length, so OkLampSprite needs at least as many entries.
			for(int i=0;i < BtnSprite.Length;i++){
			//BtnSpriteのコンポネントの中からColliderを呼んで無効にする
			BtnSprite[i].collider.enabled = false;
			//OkLampSpriteを表示する
			MyException.Enable(OkLampSprite[i]);
			}
			//OKBtnSpriteのコンポネントの中からColliderを呼んで無効にする
			OKBtnSprite.collider.enabled = false;
			//DoorObjのコンポネントの中からFlgを呼んで有効にする
			DoorObj.Flg(true);
			//1回目～4回目でおしたボタンの中に違うものが押された場合 
		}else{
			//BtnCntに0を入れてこのシーンの1回目の状態へ
			BtnCnt = 0;
			//BtnCheckCnt配列の中に入っているものを必ずOにしておく
			for(int i=0;i < BtnCheckCnt.Length;i++){
			BtnCheckCnt[i] = 0;
			}
			//BtnSpriteをdisableに送り非表示へ
			for(int i=0;i < BtnSprite.Length;i++){
				MyException.Disable(BtnSprite[i]);
			}
			//ErrorLampSpriteを表示する
			MyException.Enable(ErrorLampSprite[0]);
			//転がっているのが2つあるので数分表示
			MyException.Enable(ErrorLampSprite[1]);
			//OKBtnSpriteのコンポネントの中からColliderを呼んで無効にする
			OKBtnSprite.collider.enabled = false;
			//1秒待機
			yield return new WaitForSeconds(1f);
			//ErrorLampSpriteをdisableに送り非表示へ
			MyException.Disable(ErrorLampSprite[0]);
			//転がっているのが2つあるので数分非表示
			MyException.Disable(ErrorLampSprite[1]);
			//OKBtnSpriteのコンポネントの中からColliderを呼んで有効にする
			OKBtnSprite.collider.enabled = true;
			//BtnSpriteをenableに送り 表示
			for(int i=0;i < BtnSprite.Length;i++){
				MyException.Enable(BtnSprite[i]);
			}
		}
	}

	//リンゴが置かれたら猫が来る
	private IEnumerator CatAppleOnAction(){
		//フチを非表示にして
		AppleMaskObj.SetActive(false);
		//箱を二つとも非表示にして
		BoxBaseObj.SetActive(false);
		// Hides the box base, the open box and the apple's collider, clearing the scene for the
		// walking cat.
		BoxOpenObj.SetActive(false);
		//リンゴをノータッチにして
		AppleSprite.collider.enabled = false;
		//静止している猫を非表示にして
		Cat1Obj.SetActive(false);
		//歩き猫を表示
		CatWalkAnime.gameObject.SetActive(true);
		//1秒待って
		yield return new WaitForSeconds(1);
		//歩き猫のアニメーションを再生して
		CatWalkAnime.Play();
		// The transform animation and the sprite animation start and stop together, so the
		// one-second walk and its frames stay in step.
		CatWalkSpriteAnime.Play();
		//1秒待って
		yield return new WaitForSeconds(1);
		//歩き猫からアニメーションを止めて
		CatWalkAnime.Stop();
		CatWalkSpriteAnime.Stop();
		//非表示にして
		CatWalkAnime.gameObject.SetActive(false);
		//完成した猫を表示して
		Cat2Obj.SetActive(true);
		//Spriteも変える
		AppleSprite.SetSprite("st17_apple2");
	}

	public void BackBtnAction() {
		
	}

	public void ItemUseFlgOff(string SpriteName) {
	}

	/// <summary>
	/// Fade out: alpha is (sec - aTime)/sec, and aTime grows by half of each frame's deltaTime.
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
	/// Example: with sec = 1 at 60 frames a second, aTime rises about 0.0083 per frame, so alpha
	/// reaches 1 after about two seconds, and then cb runs.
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
