/*
 * Runs a room where the remote shows or hides the monitors and four dials must be set to 0, 1, 2,
 * 1. BtnUp and BtnDown cycle each dial from 0 to 4 and colour its two text sprites by value.
 * BtnCheck, started by the OK button, either locks the dials and sets the door flag or flashes the
 * error lamps for half a second. A collectible cat is saved to PlayerPrefs under Cat47 and stays
 * hidden on later loads.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt18 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public tk2dSpriteAnimator CatAnime;

	/// <summary>
	/// RemoconUpFlg and RemoconUseFlg cycle in UseItem: both false, then only Up true, then both
	/// true, then both false; ItemUseFlgOff also clears them.
	/// </summary>
	private bool RemoconUseFlg;
	private bool RemoconUpFlg;

	public GameObject RemoconOnObj;
	/// <summary>
	/// Tracks whether the monitors are shown; RemoconAction toggles it.
	/// </summary>
	private bool RemoconOnFlg;
	public GameObject[] MoniterObj;
	public GameObject RemoconObj;
	public GameObject[] UpBtnObj;
	public GameObject[] DownbtnObj;
	public tk2dSprite[] TextSprite;
	public tk2dSprite[] TextSSSprite;
	/// <summary>
	/// Value of each of the four dials, 0 to 4, starting at 0. BtnUp and BtnDown wrap it, and
	/// BtnCheck compares it.
	/// </summary>
	private int[] BtnCnt = new int[4];
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;

	public GameObject SecretCatObj;
	
	// Use this for initialization
	void Start () {
		// Assigning the delegate replaces any earlier handler on CatAnime.
		CatAnime.AnimationEventTriggered = HandledAnimationEvent;
		//PlayerPrefsにCat47に値が入っていたらSecretCatを非表示
		if(PlayerPrefs.HasKey("Cat47")){
			// Once Cat47 is saved, the collectible is not shown on later loads.
			SecretCatObj.SetActive(false);
		}
	}

	/// <summary>
	/// Only frames of the Cat16Cat clip matter. Push disables the cat's collider and PushEnd
	/// enables it again, so the cat cannot be retriggered while the clip plays.
	/// </summary>
	void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo){
	 	//アニメションのクリップの名前がジタバタ足りの場合
	 	if(clip.name == "Cat16Cat"){
		//tk2dSpriteAnimatorクリップを先頭から指定フレ－ム番目記憶する
		tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
		//もしアニメーションして、eventInfoがPush だったら
	 	if(frame.eventInfo == "Push"){
	 		//CatAnimeのコンポネントの中からColliderを呼んで無効にする
	 		CatAnime.collider.enabled = false;
	 	}
	 	//もしアニメーションして、eventInfoがPushEnd だったら
	 	if(frame.eventInfo == "PushEnd"){
	 		//CatAnimeのコンポネントの中からColliderを呼んで有効にする
	 		CatAnime.collider.enabled = true;
	 		}
	 	}
	 }

	//アイテム使用時
	private void UseItem(string SpriteName) {
		//アイテム名がst18_remocon
		if (SpriteName == "st18_remocon") {
			//RemoconUseFlgがfalseでRemoconUpFlgがfalseだったら、RemoconUpフラグをtrue
			if(!RemoconUseFlg && !RemoconUpFlg){
              RemoconUpFlg = true;  
			}
			//RemoconUseFlgがfalseでRemoconUpFlgがtrueだったら、もう一度ボタンを押したらフラグをtrue
			else if(!RemoconUseFlg && RemoconUpFlg){
				RemoconUseFlg = true;
			}
			//RemoconUseフラグがtrueでRemoconUpフラグがtrueだったら、もう一度ボタンを押したら二つのフラグを false
			else if(RemoconUseFlg && RemoconUpFlg){
				RemoconUseFlg = false;
				RemoconUpFlg = false;
			}
		}
	}

	private void GimmicAction(string GimmicName){
		//ギミック名がDoorCloseだったら DoorクラスのDoorMoveを実行
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}
		//ギミック名がRemoconUpだったら
		if(GimmicName == "RemoconUp"){
			RemoconAction();
		}
		//ギミック名がCat2だったら
		if(GimmicName =="Cat2"){
			// Plays the animator's default clip.
			CatAnime.Play();
		}
		//ギミック名がDownBtn1だったら
		if(GimmicName == "DownBtn1"){
			BtnDown(0);
		}
		//ギミック名がDownBtn2だったら
		if(GimmicName == "DownBtn2"){
			BtnDown(1);
		}
		//ギミック名がDownBtn3だったら
		if(GimmicName == "DownBtn3"){
			BtnDown(2);
		}
		//ギミック名がDownBtn4だったら
		if(GimmicName == "DownBtn4"){
			BtnDown(3);
		}
		//ギミック名がUpBtn1だったら
		if(GimmicName == "UpBtn1"){
			BtnUp(0);
		}
		//ギミック名がUpBtn2だったら
		if(GimmicName == "UpBtn2"){
			BtnUp(1);
		}
		//ギミック名がUpBtn3だったら
		if(GimmicName == "UpBtn3"){
			BtnUp(2);
		}
		//ギミック名がUpBtn4だったら
		if(GimmicName == "UpBtn4"){
			BtnUp(3);
		}
		//ギミック名がOkBtnだったら
		if(GimmicName == "OkBtn"){
			StartCoroutine(BtnCheck());
		}
		//ギミック名がItem1だったら
		if(GimmicName == "Item1"){
			RemoconObj.SetActive(false);
		}
		//ギミック名がSecretCatだったら
		if(GimmicName == "SecretCat"){
			// The collider is disabled and Cat47 is saved after the collection call, so the cat
			// counts once and stays collected across sessions.
			BM.CollectionOn();
			//コンポネントの中からcolliderを呼んで無効
			SecretCatObj.collider.enabled = false;
			//PlayerPrefsに保存 
			PlayerPrefs.SetString("Cat47","Get");
		}
	}

	/*上のボタンを押すと数字が上がり、
	下のボタンを押すと数字が下がる*/
	private void BtnUp(int Num){
		// Increments with wrap: 4 goes to 5, which is reset to 0. Each value picks one colour,
		// applied to both TextSprite and TextSSSprite at Num, so both arrays need four entries.
		BtnCnt[Num]++;
		//ボタンが押されたら効果音を鳴らす
		AudioController.Play("switch01");
		//もし最後まで行ったらスタートの始めにする
		if(BtnCnt[Num] == 5){
			BtnCnt[Num]=0;
		}
		//今回はStartが0でコードに書いてるのでStart時の色を決める
		if(BtnCnt[Num] == 0){
		TextSprite[Num].color = new Color(255/255f,0/255f,17/255f);
		TextSSSprite[Num].color = new Color(255/255f,0/255f,17/255f);
		}
		//今回は右が1でコードに書いてるの右手の色を決める
		if(BtnCnt[Num] == 1){
		TextSprite[Num].color = new Color(49/255f,0/255f,255/255f);
		TextSSSprite[Num].color = new Color(49/255f,0/255f,255/255f);
		}
		//今回は下が2でコードに書いてるので下の色を決める
		if(BtnCnt[Num] == 2){
		TextSprite[Num].color = new Color(255/245f,245/255f,0/255f);
		TextSSSprite[Num].color = new Color(255/245f,245/255f,0/255f);
		}
		//今回は左が3でコードに書いてるの左手の色を決める
		if(BtnCnt[Num] == 3){
		TextSprite[Num].color = new Color(31/255f,195/255f,138/255f);
		TextSSSprite[Num].color = new Color(31/255f,195/255f,138/255f);
		}
		//今回は出口が4でコードに書いてるので出口の色を決める
		if(BtnCnt[Num] == 4){
		TextSprite[Num].color = new Color(173/255f,78/255f,255/255f);
		TextSSSprite[Num].color = new Color(173/255f,78/255f,255/255f);
		}
	}

	private void BtnDown(int Num){
		// Decrements with wrap: 0 goes to -1, which becomes 4. Each value gets the same colour
		// that BtnUp gives it.
		BtnCnt[Num]--;
		AudioController.Play("switch01");
		//もし最後まで行ったら最後を始めにする
		if(BtnCnt[Num] == -1){
			BtnCnt[Num]=4;
		}
				//今回はStartが0でコードに書いてるのでStart時の色を決める
		if(BtnCnt[Num] == 0){
		TextSprite[Num].color = new Color(255/255f,0/255f,17/255f);
		TextSSSprite[Num].color = new Color(255/255f,0/255f,17/255f);
		}
		//今回は右が1でコードに書いてるの右手の色を決める
		if(BtnCnt[Num] == 1){
		TextSprite[Num].color = new Color(49/255f,0/255f,255/255f);
		TextSSSprite[Num].color = new Color(49/255f,0/255f,255/255f);
		}
		//今回は下が2でコードに書いてるので下の色を決める
		if(BtnCnt[Num] == 2){
		TextSprite[Num].color = new Color(255/245f,245/255f,0/255f);
		TextSSSprite[Num].color = new Color(255/245f,245/255f,0/255f);
		}
		//今回は左が3でコードに書いてるの左手の色を決める
		if(BtnCnt[Num] == 3){
		TextSprite[Num].color = new Color(31/255f,195/255f,138/255f);
		TextSSSprite[Num].color = new Color(31/255f,195/255f,138/255f);
		}
		//今回は出口が4でコードに書いてるので出口の色を決める
		if(BtnCnt[Num] == 4){
		TextSprite[Num].color = new Color(173/255f,78/255f,255/255f);
		TextSSSprite[Num].color = new Color(173/255f,78/255f,255/255f);
		}
	}

	/// <summary>
	/// Compares the dials with 0, 1, 2, 1. A miss does not reset the dial values, so the player
	/// adjusts from the current settings.
	/// </summary>
	private IEnumerator BtnCheck(){
		//もし1番目が0で2番目が1で3番目が2で4番目が1の
		//数字が表示されていた場合
		if(BtnCnt[0] == 0 && BtnCnt[1] == 1 && BtnCnt[2] == 2 && BtnCnt[3] == 1){
			// BtnCnt.Length is 4, so UpBtnObj and DownbtnObj need at least four entries.
			for(int i=0;i < BtnCnt.Length;i++){
			//UpBtnObjのコンポネントの中からColliderを呼んで無効にする
			UpBtnObj[i].collider.enabled = false;
			//DownbtnObjのコンポネントの中からColliderを呼んで無効にする
			DownbtnObj[i].collider.enabled = false;
			}
			//OkLampSpriteに表示する
			MyException.Enable(OkLampSprite[0]);
			//OkLampSpriteに表示する
			MyException.Enable(OkLampSprite[1]);
			//OKBtnSpriteのコンポネントの中からColliderを呼んで無効にする
			OKBtnSprite.collider.enabled = false;
			//DoorObjのコンポネントの中からFlgを呼んで有効にする
			DoorObj.Flg(true);
			
			//それ以外の場合
		}else{
			// On a miss, the dials stay locked during the half-second error display, so no value
			// can change mid-flash, and they unlock after the wait.
			for(int i=0;i < BtnCnt.Length;i++){
			//UpBtnObjのコンポネントの中からColliderを呼んで無効にする
			UpBtnObj[i].collider.enabled = false;
			//DownbtnObjのコンポネントの中からColliderを呼んで無効にする
			DownbtnObj[i].collider.enabled = false;
			}
			//ErrorLampSpriteに表示する
			MyException.Enable(ErrorLampSprite[0]);
			//ErrorLampSpriteに表示する
			MyException.Enable(ErrorLampSprite[1]);
			//OKBtnSpriteのコンポネントの中からColliderを呼んで無効にする
			OKBtnSprite.collider.enabled = false;
			//0.5秒待機 
			yield return new WaitForSeconds(0.5f);
			for(int i=0;i < BtnCnt.Length;i++){
			//UpBtnObjのコンポネントの中からColliderを呼んで有効にする
			UpBtnObj[i].collider.enabled = true;
			//DownbtnObjのコンポネントの中からColliderを呼んで有効にする
			DownbtnObj[i].collider.enabled = true;
			}
			//disableに送り Error非表示へ
			MyException.Disable(ErrorLampSprite[0]);
			//disableに送り Error非表示へ
			MyException.Disable(ErrorLampSprite[1]);
			//OKBtnSpriteを表示する
			MyException.Enable(OKBtnSprite);
			
		}
	}

	/// <summary>
	/// Each call flips the state: one call shows every monitor and the remote's on sprite, the next
	/// hides them.
	/// </summary>
	private void RemoconAction(){
		if(!RemoconOnFlg){
			//モニターを表示
			for(int i = 0; i < MoniterObj.Length;i++){
				MoniterObj[i].SetActive(true);
			}
			//リモコンの電源のSpriteをonに切り替える
			RemoconOnObj.renderer.enabled = true;
			RemoconOnFlg = true;
		}
		else if(RemoconOnFlg){
			//モニターを非表示
			for(int i = 0; i < MoniterObj.Length;i++){
				MoniterObj[i].SetActive(false);
			}
			//リモコンの電源のSpriteをnoonに切りかえる
			RemoconOnObj.renderer.enabled = false;
			RemoconOnFlg = false;
		}
	}

	
	public void BackBtnAction() {
		
	}

	public void ItemUseFlgOff(string SpriteName) {
		//アイテム名がst18_remoconの場合
		if (SpriteName == "st18_remocon") {
			//RemoconUseFlgをfalse、RemoconUpFlgをfalseにして初期化
			RemoconUseFlg = false;
			// Returns the remote cycle to its start; other item names do nothing.
			RemoconUpFlg = false;
		}
	}

	/// <summary>
	/// Fade out: aTime grows by half of each frame's deltaTime. If sec is 0 or less, the loop is
	/// skipped and only cb runs.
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
	/// Fade in: alpha is aTime/sec. With sec = 0.5, half a real second gives aTime 0.25 and alpha
	/// 0.5.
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
