/*
 * Runs a stage where four panel switches walk cats onto four cushions, and the door opens once
 * switches and seating match. Each panel click steps that switch through three states, changes its
 * sprite and, in most states, starts a coroutine moving one cat toward that panel's cushion.
 * Cushions report the touching collider through CatNameIn, which stores the name and reruns
 * CatCheck. CatCheck needs switch states 1, 1, 0, 2 with Cat1–Cat4 on cushions 1–4; it then
 * disables the panels, sets the door flag and latches CatOkFlg.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt34 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public GameObject[] CushioObj;
	public Animation[] CatAnime;
	public tk2dSpriteAnimator[] CatSpriteAnime;
	public tk2dSprite[] SwitchSprite;
	public GameObject[] PanelObj;
	/// <summary>
	/// Switch states 0–2, one per panel, all starting at 0, so the first click on a panel gives
	/// state 1.
	/// </summary>
	private int[] SwitchCnt = new int[4];
	/// <summary>
	/// Name of the collider on each cushion, indexed by cushion digit minus one; needs four
	/// entries, and an empty string means nothing touches it.
	/// </summary>
	public string[] CatName; 
	private bool CatOkFlg;
	/// <summary>
	/// Per-cat busy flags: while a cat is moving, further move requests for it are dropped.
	/// </summary>
	private bool[] CatMoveFlg = new bool[4];

	// Use this for initialization
	void Start () {
	
	}

	///////////////////////////////////////////
	//アイテム使う
	///////////////////////////////////////////
	void UseItem(string SpriteName){

	}

	///////////////////////////////////////////
	//ギミックがクリックされた
	///////////////////////////////////////////
	void GimmicAction(string GimmicName){
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}
		if(GimmicName == "Panel1"){
			StartCoroutine(SwitchAction(1));
		}
		if(GimmicName == "Panel2"){
			StartCoroutine(SwitchAction(2));
		}
		if(GimmicName == "Panel3"){
			StartCoroutine(SwitchAction(3));
		}
		if(GimmicName == "Panel4"){
			StartCoroutine(SwitchAction(4));
		}
	}

	///////////////////////////////////////////
	//スイッチのセット
	///////////////////////////////////////////
	IEnumerator SwitchAction(int Num){
		AudioController.Play("switch01");
		// The number in CatActionN picks the cat (index N-1) and the argument picks the cushion.
		// Switch 1 sends cat 1, 2 or 3 to cushion 0 in states 1, 2, 0. Example: first click gives
		// state 1 and CatAction1(0).
		if(Num == 1){
			SwitchCnt[0] ++;
			if(SwitchCnt[0] == 3){
				SwitchCnt[0] = 0;
			}
			if(SwitchCnt[0] == 0){
				SwitchSprite[0].SetSprite("st34_switch3");
				StartCoroutine(CatAction3(0));
			}
			if(SwitchCnt[0] == 1){
				SwitchSprite[0].SetSprite("st34_switch1");
				StartCoroutine(CatAction1(0));
			}
			if(SwitchCnt[0] == 2){
				SwitchSprite[0].SetSprite("st34_switch2");
				StartCoroutine(CatAction2(0));
			}
		}
		// Switch 2: state 1 sends cat 2 and state 0 cat 3 to cushion 1; state 2 only changes the
		// sprite.
		if(Num == 2){
			SwitchCnt[1] ++;
			if(SwitchCnt[1] == 3){
				SwitchCnt[1] = 0;
			}
			if(SwitchCnt[1] == 0){
				SwitchSprite[1].SetSprite("st34_switch3");
				StartCoroutine(CatAction3(1));
			}
			if(SwitchCnt[1] == 1){
				SwitchSprite[1].SetSprite("st34_switch2");
				StartCoroutine(CatAction2(1));
			}
			if(SwitchCnt[1] == 2){
				SwitchSprite[1].SetSprite("st34_switch6");
			}
		}
		// Switch 3 moves a cat only in state 0, cat 3 to cushion 2; states 1 and 2 change the
		// sprite alone.
		if(Num == 3){
			SwitchCnt[2] ++;
			if(SwitchCnt[2] == 3){
				SwitchCnt[2] = 0;
			}
			if(SwitchCnt[2] == 0){
				SwitchSprite[2].SetSprite("st34_switch3");
				StartCoroutine(CatAction3(2));
			}
			if(SwitchCnt[2] == 1){
				SwitchSprite[2].SetSprite("st34_switch5");
			}
			if(SwitchCnt[2] == 2){
				SwitchSprite[2].SetSprite("st34_switch6");
			}
		}
		// Switch 4: states 1, 2 and 0 send cat 1, cat 4 or cat 3 to cushion 3.
		if(Num == 4){
			SwitchCnt[3] ++;
			if(SwitchCnt[3] == 3){
				SwitchCnt[3] = 0;
			}
			if(SwitchCnt[3] == 0){
				SwitchSprite[3].SetSprite("st34_switch3");
				StartCoroutine(CatAction3(3));
			}
			if(SwitchCnt[3] == 1){
				SwitchSprite[3].SetSprite("st34_switch1");
				StartCoroutine(CatAction1(3));
			}
			if(SwitchCnt[3] == 2){
				SwitchSprite[3].SetSprite("st34_switch4");
				StartCoroutine(CatAction4(3));
			}
		}
		yield return new WaitForSeconds(1.0f);
	}

	///////////////////////////////////////////
	//ネコの移動
	///////////////////////////////////////////
	IEnumerator CatAction1(int Num){
		// The target is 20 units above the cushion, with z taken from CatAnime[Num]. Cat 1 gets x
		// scale -1 when the cushion is to its right, the reverse of the other cats; equal x keeps
		// the facing.
		if(CatMoveFlg[0] == false){
			CatMoveFlg[0] = true;
			CatSpriteAnime[0].Play();
			float move_interavl = 2f;
			float starttime = Time.timeSinceLevelLoad;
			float diff = Time.timeSinceLevelLoad - starttime;
			Vector3 move_point = new Vector3(CushioObj[Num].transform.localPosition.x , CushioObj[Num].transform.localPosition.y + 20,CatAnime[Num].transform.localPosition.z);
			if(CatSpriteAnime[0].transform.localPosition.x < CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[0].gameObject.transform.localScale = new Vector3(-1,1,1);
			}else if(CatSpriteAnime[0].transform.localPosition.x > CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[0].transform.localScale = new Vector3(1,1,1);
			}
			// Runs about 1 s. Each frame lerps from the current position with t = elapsed / 2, so
			// the cat eases in; at 60 fps it ends on the target, at 10 fps a few percent of the
			// distance can remain.
			while (diff <= move_interavl / 2) {
				diff = Time.timeSinceLevelLoad - starttime;
				Vector3 movepos = Vector3.Lerp (CatSpriteAnime[0].transform.localPosition, move_point, diff / move_interavl);
				CatSpriteAnime[0].transform.localPosition = movepos;
				yield return null;
			}
			StopCoroutine("CatAction1");
			CatSpriteAnime[0].Stop();
			CatMoveFlg[0] = false;
		}
	}
	/// <summary>
	/// Same walk for cat index 1; cats 2–4 get x scale -1 when the cushion lies to their left.
	/// </summary>
	IEnumerator CatAction2(int Num){
		if(CatMoveFlg[1] == false){
			CatMoveFlg[1] = true;
			CatSpriteAnime[1].Play();
			float move_interavl = 2f;
			float starttime = Time.timeSinceLevelLoad;
			float diff = Time.timeSinceLevelLoad - starttime;
			Vector3 move_point = new Vector3(CushioObj[Num].transform.localPosition.x , CushioObj[Num].transform.localPosition.y + 20,CatAnime[Num].transform.localPosition.z);
			if(CatSpriteAnime[1].transform.localPosition.x < CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[1].transform.localScale = new Vector3(1,1,1);
			}else if(CatSpriteAnime[1].transform.localPosition.x > CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[1].transform.localScale = new Vector3(-1,1,1);
			}
			while (diff <= move_interavl / 2) {
				diff = Time.timeSinceLevelLoad - starttime;
				Vector3 movepos = Vector3.Lerp (CatSpriteAnime[1].transform.localPosition, move_point, diff / move_interavl);
				CatSpriteAnime[1].transform.localPosition = movepos;
				yield return null;
			}
			StopCoroutine("CatAction2");
			CatSpriteAnime[1].Stop();
			CatMoveFlg[1] = false;
		}
	}
	/// <summary>
	/// Same walk for cat index 2.
	/// </summary>
	IEnumerator CatAction3(int Num){
		if(CatMoveFlg[2] == false){
			CatMoveFlg[2] = true;
			CatSpriteAnime[2].Play();
			float move_interavl = 2f;
			float starttime = Time.timeSinceLevelLoad;
			float diff = Time.timeSinceLevelLoad - starttime;
			Vector3 move_point = new Vector3(CushioObj[Num].transform.localPosition.x , CushioObj[Num].transform.localPosition.y + 20,CatAnime[Num].transform.localPosition.z);
			if(CatSpriteAnime[2].transform.localPosition.x < CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[2].transform.localScale = new Vector3(1,1,1);
			}else if(CatSpriteAnime[2].transform.localPosition.x > CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[2].transform.localScale = new Vector3(-1,1,1);
			}
			while (diff <= move_interavl / 2) {
				diff = Time.timeSinceLevelLoad - starttime;
				Vector3 movepos = Vector3.Lerp (CatSpriteAnime[2].transform.localPosition, move_point, diff / move_interavl);
				CatSpriteAnime[2].transform.localPosition = movepos;
				yield return null;
			}
			StopCoroutine("CatAction3");
			CatSpriteAnime[2].Stop();
			CatMoveFlg[2] = false;
		}
	}
	/// <summary>
	/// Same walk for cat index 3.
	/// </summary>
	IEnumerator CatAction4(int Num){
		if(CatMoveFlg[3] == false){
			CatMoveFlg[3] = true;
			CatSpriteAnime[3].Play();
			float move_interavl = 2f;
			float starttime = Time.timeSinceLevelLoad;
			float diff = Time.timeSinceLevelLoad - starttime;
			Vector3 move_point = new Vector3(CushioObj[Num].transform.localPosition.x , CushioObj[Num].transform.localPosition.y + 20,CatAnime[Num].transform.localPosition.z);
			if(CatSpriteAnime[3].transform.localPosition.x < CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[3].transform.localScale = new Vector3(1,1,1);
			}else if(CatSpriteAnime[3].transform.localPosition.x > CushioObj[Num].transform.localPosition.x){
				CatSpriteAnime[3].transform.localScale = new Vector3(-1,1,1);
			}
			while (diff <= move_interavl / 2) {
				diff = Time.timeSinceLevelLoad - starttime;
				Vector3 movepos = Vector3.Lerp (CatSpriteAnime[3].transform.localPosition, move_point, diff / move_interavl);
				CatSpriteAnime[3].transform.localPosition = movepos;
				yield return null;
			}
			StopCoroutine("CatAction4");
			CatSpriteAnime[3].Stop();
			CatMoveFlg[3] = false;
		}
	}

	///////////////////////////////////////////
	//ネコ数値確認
	///////////////////////////////////////////
	public void CatNameIn(int Num,string Name){
		// Num comes from a cushion's name digit, 1–4. Once solved, reports are ignored, so cats
		// leaving cushions cannot undo it.
		if(CatOkFlg == false){
			CatName[Num-1] = Name;
			CatCheck();
		}
	}
	private void CatCheck(){
		// Runs only when a cushion reports, not on switch clicks; ongoing OnCollisionStay reports
		// can still pick up a switch change made after the cats are seated.
		if(SwitchCnt[0] == 1 && SwitchCnt[1] == 1 && SwitchCnt[2] == 0 && SwitchCnt[3] == 2 && CatName[0] == "Cat1" && CatName[1] == "Cat2" && CatName[2] == "Cat3" && CatName[3] == "Cat4"){
			for(int a = 0 ; a < PanelObj.Length ; a ++){
				PanelObj[a].collider.enabled = false;
			}
			DoorObj.Flg(true);
			CatOkFlg = true;
		}
	}
	///////////////////////////////////////////
	//リセットボタンが押された
	///////////////////////////////////////////
	public void BackBtnAction(){
	}

	///////////////////////////////////////////
	//アイテムを使用済みに変更
	///////////////////////////////////////////
	public void ItemUseFlgOff(string SpriteName){
	}

	///////////////////////////////////////////
	//セリフの透明化
	///////////////////////////////////////////
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec , System.Action cb){
		// Fades alpha from 1 toward 0; for example sec 0.5 at 0.02 s per frame adds 0.01 each
		// frame, taking 50 frames, about 1 s. cb runs after the loop, at once if sec is 0 or less.
		float aTime = 0;
		while(aTime < sec){
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,  (sec - aTime) / sec);
			yield return 0;
		}
		if(cb != null){
			cb();
		}
		yield return 0;
	}
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec , System.Action cb){
		// Raises alpha toward 1; the last step may set it slightly above 1.
		float aTime = 0;
		while(aTime < sec){
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,  aTime / sec);
			yield return 0;
		}
		if(cb != null){
			cb();
		}
		yield return 0;
	}
}
