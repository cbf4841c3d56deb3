/*
 * Runs a stage with two puzzles: a four-dial combination lock, and a juice item that must be put
 * in the dish before the device is shaken to open the door. GimmicAction turns tap names into
 * calls, and UseItem moves the two juice flags through a cycle. MilkInAction needs at least one of
 * those flags set, and it starts the tilt counting that Update carries out. BtnCheck compares the
 * dials with the fixed code and either opens the board or flashes the error lamps.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt30 : MonoBehaviour {
	
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	
	public Door DoorObj;
	
	public GameObject[] UpBtnObj;
	public GameObject[] DownbtnObj;
	public tk2dSprite[] TextSprite;
	public tk2dSprite[] TextSSSprite;
	
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;
	
	private bool MilkUseFlg = false;
	private bool MilkUpFlg = false;
	
	public GameObject[] CatObj;
	
	public GameObject BoardSSObj;
	
	/// <summary>
	/// One digit per dial, always kept in 0 to 9 by BtnUp and BtnDown.
	/// </summary>
	private int[] BtnCnt = new int[4] {0, 0, 0, 0};

	public GameObject OpenObj;
	
	private bool MilkInFlg = false;
	/// <summary>
	/// DirCnt counts alternating tilts, and DirFlg records whether the last counted tilt was to the
	/// right.
	/// </summary>
	private int DirCnt = 0;
	private bool DirFlg = false;
	
	void Start () {
	}

	void Update () {
		
		// Only a swing past the opposite threshold counts, so the device must be rocked: right
		// (1), left (2), right (3), left (4), right (5), left (6) opens the door. Readings between
		// -0.5 and 0.5, or repeated tilts to the same side, add nothing.
		if(MilkInFlg) {
			float dirx = Input.acceleration.x;
			if (DirFlg == false) {
				if (dirx > 0.5f) {
					DirCnt++;
					DirFlg = true;
				}
			} else if (DirFlg == true) {
				if (dirx < -0.5f) {
					DirCnt++;
					DirFlg = false;
				}
			}
			if(DirCnt == 6) {
				DoorObj.Flg(true);
				// Clearing MilkInFlg stops all counting; DirCnt is not reset.
				MilkInFlg = false;
			}
		}
	}
	
	void UseItem (string SpriteName){
		
		if(SpriteName == "st30_juice") {
			// Each selection of the juice moves the flags (Use, Up) through false,false then
			// false,true then true,true and back to false,false.
			if(MilkUseFlg == false && MilkUpFlg == false) {
				MilkUpFlg = true;
			} else if(MilkUseFlg == false && MilkUpFlg == true) {
				MilkUseFlg = true;
			} else if(MilkUseFlg == true && MilkUpFlg == true) {
				MilkUseFlg = false;
				MilkUpFlg = false;
			}
		}
	}
	void GimmicAction (string GimmicName) {
		
		if(GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}
		
		if(GimmicName == "DownBtn1") {
			BtnDown(0);
		}
		if(GimmicName == "DownBtn2") {
			BtnDown(1);
		}
		if(GimmicName == "DownBtn3") {
			BtnDown(2);
		}
		if(GimmicName == "DownBtn4") {
			BtnDown(3);
		}
		
		if(GimmicName == "UpBtn1") {
			BtnUp(0);
		}
		if(GimmicName == "UpBtn2") {
			BtnUp(1);
		}
		if(GimmicName == "UpBtn3") {
			BtnUp(2);
		}
		if(GimmicName == "UpBtn4") {
			BtnUp(3);
		}
		
		if(GimmicName == "OkBtn") {
			StartCoroutine(BtnCheck());
		}
		
		if(GimmicName == "Dish") {
			MilkInAction();
		}
	}
	void MilkInAction() {
		// Either flag being set is enough, so the juice counts as used in both of the selected
		// states.
		if(MilkUseFlg == true || MilkUpFlg == true) {
			CatObj[0].SetActive(false);
			CatObj[1].SetActive(true);
			MilkInFlg = true;
			MilkUseFlg = false;
			MilkUpFlg = false;
			IM.UseItemViewDisable("st30_juice");
		}
	}
	void BtnUp(int Num) {
		BtnCnt[Num]++;
		AudioController.Play("switch01");
		// Digits wrap upward, so 9 goes to 10 and is stored as 0; the sprite names run from st30_0
		// to st30_9.
		if(BtnCnt[Num] == 10) {
			BtnCnt[Num] = 0;
		}
		TextSprite[Num].SetSprite("st30_"+BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st30_"+BtnCnt[Num]);
	}
	void BtnDown(int Num) {
		BtnCnt[Num]--;
		AudioController.Play("switch01");
		// Digits wrap downward, so 0 goes to -1 and is stored as 9.
		if(BtnCnt[Num] == -1) {
			BtnCnt[Num] = 9;
		}
		TextSprite[Num].SetSprite("st30_"+BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st30_"+BtnCnt[Num]);
	}
	
	IEnumerator BtnCheck() {
		// The code is 1, 8, 7, 3 on dials one to four. On success the dial and OK colliders stay
		// off for good.
		if(BtnCnt[0] == 1 && BtnCnt[1] == 8 && BtnCnt[2] == 7 && BtnCnt[3] == 3) {
			
			for(int i=0; i<BtnCnt.Length; i++) {
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			AudioController.Play("キーオープン");
			MyException.Enable(OkLampSprite[0]);
			MyException.Enable(OkLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			BoardSSObj.SetActive(false);
			OpenObj.SetActive(true);
			
		} else {
			
			// On a wrong code the dials are locked and the error lamps stay lit for half a second.
			// After that the dials are unlocked, the lamps are turned off and the OK sprite is
			// passed to MyException.Enable.
			for(int i=0; i<BtnCnt.Length; i++) {
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(ErrorLampSprite[0]);
			MyException.Enable(ErrorLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			for(int i=0; i<BtnCnt.Length; i++) {
				UpBtnObj[i].collider.enabled = true;
				DownbtnObj[i].collider.enabled = true;
			}
			
			MyException.Disable(ErrorLampSprite[0]);
			MyException.Disable(ErrorLampSprite[1]);
			MyException.Enable(OKBtnSprite);
		
		}
		
	}
	
	public void BackBtnAction(){}
	public void ItemUseFlgOff (string SpriteName){
		if(SpriteName == "st30_juice") {
			MilkUseFlg = false;
			MilkUpFlg = false;
		}
	}
	/*
	スプライトのアルファ値を0に近づけるコルーチン
	*/
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
	{
		// Time runs at half speed, so the fade lasts 2 * sec seconds; alpha runs from 1 to 0.
		float aTime = 0.0f;
		while(aTime < sec){
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		// If sec is zero or less the loop never runs, the alpha is left as it was and cb fires at
		// once.
		if(cb != null) cb();
		yield return 0;
	}
	/*
	スプライトのアルファ値を1に近づけるコルーチン
	*/
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0.0f;
		// Uses the same halved time as GoAlpha0, so alpha climbs from 0 to 1 over about twice sec;
		// with sec = 1 that is roughly two seconds.
		while(aTime < sec){
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, aTime/sec);
			yield return 0;
			
		}
		if(cb != null) cb();
		yield return 0;
	}
}
