/*
 * Runs a stage with four ribbon items, four clickable cats and a four-dial lock that opens the
 * door. UseItem steps a pair of flags per ribbon, and each RibbonNSet coroutine reads those flags
 * when its cat is clicked: the cat's own ribbon is fastened and consumed, while any other held
 * ribbon plays a drop animation and stays held. Four Item clicks make the panel clickable, Memori
 * clicks step the dials, and OkBtn runs NumCheck, which sets DoorObj.Flg(true) or flashes the
 * error lamp. GimmicAction maps clicked names to all of these.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt33 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	/// <summary>
	/// Each ribbon has a Use/Up flag pair that UseItem cycles through none, Up, then both; a cat
	/// treats the ribbon as held when either flag is set.
	/// </summary>
	private bool RedRibbonUseFlg;
	private bool RedRibbonUpFlg;
	private bool BlueRibbonUseFlg;
	private bool BlueRibbonUpFlg;
	private bool YellowRibbonUseFlg;
	private bool YellowRibbonUpFlg;
	private bool GreenRibbonUseFlg;
	private bool GreenRibbonUpFlg;
	/// <summary>
	/// These arrays, like RibbonAnime, RibbonObj and DropRibbonSprite, are indexed 0–3 by cat
	/// number minus one and need at least four entries each.
	/// </summary>
	public tk2dSpriteAnimator[] CatSpriteAnime;
	public tk2dSprite[] CatSprite;
	public Animation[] RibbonAnime;
	public GameObject[] RibbonObj;
	public tk2dSprite[] DropRibbonSprite;
	/// <summary>
	/// Counts Item1–Item4 clicks, not distinct items; PanelOn acts only when it reaches exactly 4.
	/// </summary>
	private int ItemGetCnt;
	public GameObject PanelObj;
	public GameObject[] MeterObj;
	/// <summary>
	/// One dial position 0–3 per MemoriObj, all starting at 0; NumCheck expects 1, 0, 2, 3.
	/// </summary>
	private int[] MemoriCnt = new int[4];
	public GameObject[] MemoriObj;
	public tk2dSprite OkLampSprite;
	public tk2dSprite ErrorLampSprite;
	public GameObject BtnObj;

	// Use this for initialization
	void Start () {
	
	}

	///////////////////////////////////////////
	//アイテム使う
	///////////////////////////////////////////
	void UseItem(string SpriteName){
		// Each call steps the named ribbon's flags: both false sets Up; Up alone also sets Use;
		// both true clears both. Use without Up is never produced here and would be left
		// unchanged. Example: three red uses in a row return red to unheld.
		if(SpriteName == "st33_ribon1_red"){
			if(RedRibbonUseFlg == false && RedRibbonUpFlg == false){
				RedRibbonUpFlg = true;
			}else if(RedRibbonUseFlg == false && RedRibbonUpFlg == true){
				RedRibbonUseFlg = true;
			}else if(RedRibbonUseFlg == true && RedRibbonUpFlg == true){
				RedRibbonUseFlg = false;
				RedRibbonUpFlg = false;
			}
		}
		if(SpriteName == "st33_ribon1_blue"){
			if(BlueRibbonUseFlg == false && BlueRibbonUpFlg == false){
				BlueRibbonUpFlg = true;
			}else if(BlueRibbonUseFlg == false && BlueRibbonUpFlg == true){
				BlueRibbonUseFlg = true;
			}else if(BlueRibbonUseFlg == true && BlueRibbonUpFlg == true){
				BlueRibbonUseFlg = false;
				BlueRibbonUpFlg = false;
			}
		}
		if(SpriteName == "st33_ribon1_yellow"){
			if(YellowRibbonUseFlg == false && YellowRibbonUpFlg == false){
				YellowRibbonUpFlg = true;
			}else if(YellowRibbonUseFlg == false && YellowRibbonUpFlg == true){
				YellowRibbonUseFlg = true;
			}else if(YellowRibbonUseFlg == true && YellowRibbonUpFlg == true){
				YellowRibbonUseFlg = false;
				YellowRibbonUpFlg = false;
			}
		}
		if(SpriteName == "st33_ribon1_green"){
			if(GreenRibbonUseFlg == false && GreenRibbonUpFlg == false){
				GreenRibbonUpFlg = true;
			}else if(GreenRibbonUseFlg == false && GreenRibbonUpFlg == true){
				GreenRibbonUseFlg = true;
			}else if(GreenRibbonUseFlg == true && GreenRibbonUpFlg == true){
				GreenRibbonUseFlg = false;
				GreenRibbonUpFlg = false;
			}
		}
	}

	///////////////////////////////////////////
	//ギミックがクリックされた
	///////////////////////////////////////////
	void GimmicAction(string GimmicName){
		// Each name is tested on its own; names matching nothing are ignored, and Item1–Item4
		// behave the same.
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}
		if(GimmicName == "Cat1"){
			StartCoroutine(Ribbon1Set());
		}
		if(GimmicName == "Cat2"){
			StartCoroutine(Ribbon2Set());
		}
		if(GimmicName == "Cat3"){
			StartCoroutine(Ribbon3Set());
		}
		if(GimmicName == "Cat4"){
			StartCoroutine(Ribbon4Set());
		}
		if(GimmicName == "Item1"){
			ItemGetCnt ++;
			PanelOn();
		}
		if(GimmicName == "Item2"){
			ItemGetCnt ++;
			PanelOn();
		}
		if(GimmicName == "Item3"){
			ItemGetCnt ++;
			PanelOn();
		}
		if(GimmicName == "Item4"){
			ItemGetCnt ++;	
			PanelOn();
		}
		if(GimmicName == "Memori1"){
			MemoriAction(0);
		}
		if(GimmicName == "Memori2"){
			MemoriAction(1);
		}
		if(GimmicName == "Memori3"){
			MemoriAction(2);
		}
		if(GimmicName == "Memori4"){
			MemoriAction(3);
		}
		if(GimmicName == "OkBtn"){
			StartCoroutine(NumCheck());
		}
	}

	///////////////////////////////////////////
	//メモリ回る
	///////////////////////////////////////////
	void MemoriAction(int Num){
		// Steps the dial and wraps 3 to 0, then places it by count at y = -65, -25, 25 or 65,
		// keeping x and z. Example: count 3 plus a click gives 4, reset to 0, so y becomes -65.
		MemoriCnt[Num] ++;
		if(MemoriCnt[Num] == 4){
			MemoriCnt[Num] = 0;
		}
		if(MemoriCnt[Num] == 0){
			MemoriObj[Num].transform.localPosition = new Vector3(MemoriObj[Num].transform.localPosition.x,-65,MemoriObj[Num].transform.localPosition.z);
		}
		if(MemoriCnt[Num] == 1){
			MemoriObj[Num].transform.localPosition = new Vector3(MemoriObj[Num].transform.localPosition.x,-25,MemoriObj[Num].transform.localPosition.z);
		}
		if(MemoriCnt[Num] == 2){
			MemoriObj[Num].transform.localPosition = new Vector3(MemoriObj[Num].transform.localPosition.x,25,MemoriObj[Num].transform.localPosition.z);
		}
		if(MemoriCnt[Num] == 3){
			MemoriObj[Num].transform.localPosition = new Vector3(MemoriObj[Num].transform.localPosition.x,65,MemoriObj[Num].transform.localPosition.z);
		}
	}

	///////////////////////////////////////////
	//数値チェック
	///////////////////////////////////////////
	IEnumerator NumCheck(){
		// On success the meter colliders stay off and the OK button collider is disabled, so the
		// dials cannot be changed or rechecked once the door flag is set.
		if(MemoriCnt[0] == 1 && MemoriCnt[1] == 0 && MemoriCnt[2] == 2 && MemoriCnt[3] == 3){
			for(int a = 0 ; a < MeterObj.Length ; a ++){
				MeterObj[a].collider.enabled = false;
			}
			MyException.Enable(OkLampSprite);
			BtnObj.collider.enabled = false;
			DoorObj.Flg(true);
		}else{
			// On failure the meters are blocked only while the error lamp shows for 0.5 s, then
			// re-enabled and the lamp hidden; the dial counts are kept.
			for(int a = 0 ; a < MeterObj.Length ; a ++){
				MeterObj[a].collider.enabled = false;
			}
			MyException.Enable(ErrorLampSprite);
			yield return new WaitForSeconds(0.5f);
			for(int a = 0 ; a < MeterObj.Length ; a ++){
				MeterObj[a].collider.enabled = true;
			}
			MyException.Disable(ErrorLampSprite);
		}
	}

	///////////////////////////////////////////
	//パネル表示
	///////////////////////////////////////////
	void PanelOn(){
		// The test is equality, so only the click that brings the count to exactly 4 enables the
		// panel collider.
		if(ItemGetCnt == 4){
			PanelObj.collider.enabled = true;
		}
	}

	///////////////////////////////////////////
	//猫のリボン
	///////////////////////////////////////////
	IEnumerator Ribbon1Set(){
		// Branches are tried in the order red, blue, green, yellow, so with several ribbons held
		// the first listed decides. Yellow is this cat's ribbon; the others only play the drop.
		if(RedRibbonUseFlg == true || RedRibbonUpFlg == true){
			CatSpriteAnime[0].Play();
			// The cat's collider is off during the drop so a click cannot restart this coroutine;
			// it returns after the wait. The ribbon flags stay set, so the ribbon is still held.
			RibbonAnime[0].renderer.enabled = true;
			CatSpriteAnime[0].collider.enabled = false;
			DropRibbonSprite[0].SetSprite("st33_ribon1_red");
			RibbonAnime[0].Play();
			yield return new WaitForSeconds(0.5f);
			RibbonAnime[0].renderer.enabled = false;
			CatSpriteAnime[0].collider.enabled = true;
		}else if(BlueRibbonUseFlg == true || BlueRibbonUpFlg == true){
			CatSpriteAnime[0].Play();
			RibbonAnime[0].renderer.enabled = true;
			CatSpriteAnime[0].collider.enabled = false;
			DropRibbonSprite[0].SetSprite("st33_ribon1_blue");
			RibbonAnime[0].Play();
			yield return new WaitForSeconds(0.5f);
			RibbonAnime[0].renderer.enabled = false;
			CatSpriteAnime[0].collider.enabled = true;
		}else if(GreenRibbonUseFlg == true || GreenRibbonUpFlg == true){
			CatSpriteAnime[0].Play();
			RibbonAnime[0].renderer.enabled = true;
			CatSpriteAnime[0].collider.enabled = false;
			DropRibbonSprite[0].SetSprite("st33_ribon1_green");
			RibbonAnime[0].Play();
			yield return new WaitForSeconds(0.5f);
			RibbonAnime[0].renderer.enabled = false;
			CatSpriteAnime[0].collider.enabled = true;
		}else if(YellowRibbonUseFlg == true || YellowRibbonUpFlg == true){
			// Matching ribbon: shows the fastened ribbon, leaves the cat's collider off for good,
			// swaps the cat sprite, asks ItemManager to hide the item and clears both flags.
			RibbonObj[0].renderer.enabled = true;
			CatSpriteAnime[0].collider.enabled = false;
			CatSprite[0].SetSprite("st33_cat2");
			IM.UseItemViewDisable("st33_ribon1_yellow");
			YellowRibbonUseFlg = false;
			YellowRibbonUpFlg = false;
		}
	}
	/// <summary>
	/// Same pattern as Ribbon1Set for cat index 1, with green as the matching ribbon and a 0.2 s
	/// drop.
	/// </summary>
	IEnumerator Ribbon2Set(){
		if(RedRibbonUseFlg == true || RedRibbonUpFlg == true){
			CatSpriteAnime[1].Play();
			RibbonAnime[1].renderer.enabled = true;
			CatSpriteAnime[1].collider.enabled = false;
			DropRibbonSprite[1].SetSprite("st33_ribon1_red");
			RibbonAnime[1].Play();
			yield return new WaitForSeconds(0.2f);
			RibbonAnime[1].renderer.enabled = false;
			CatSpriteAnime[1].collider.enabled = true;
		}else if(BlueRibbonUseFlg == true || BlueRibbonUpFlg == true){
			CatSpriteAnime[1].Play();
			RibbonAnime[1].renderer.enabled = true;
			CatSpriteAnime[1].collider.enabled = false;
			DropRibbonSprite[1].SetSprite("st33_ribon1_blue");
			RibbonAnime[1].Play();
			yield return new WaitForSeconds(0.2f);
			RibbonAnime[1].renderer.enabled = false;
			CatSpriteAnime[1].collider.enabled = true;
		}else if(GreenRibbonUseFlg == true || GreenRibbonUpFlg == true){
			RibbonObj[1].renderer.enabled = true;
			CatSpriteAnime[1].collider.enabled = false;
			CatSprite[1].SetSprite("st33_cat2");
			IM.UseItemViewDisable("st33_ribon1_green");
			GreenRibbonUseFlg = false;
			GreenRibbonUpFlg = false;
		}else if(YellowRibbonUseFlg == true || YellowRibbonUpFlg == true){
			CatSpriteAnime[1].Play();
			RibbonAnime[1].renderer.enabled = true;
			CatSpriteAnime[1].collider.enabled = false;
			DropRibbonSprite[1].SetSprite("st33_ribon1_yellow");
			RibbonAnime[1].Play();
			yield return new WaitForSeconds(0.2f);
			RibbonAnime[1].renderer.enabled = false;
			CatSpriteAnime[1].collider.enabled = true;
		}
	}
	/// <summary>
	/// Cat index 2: red is the matching ribbon and the drop lasts 0.05 s.
	/// </summary>
	IEnumerator Ribbon3Set(){
		if(RedRibbonUseFlg == true || RedRibbonUpFlg == true){
			RibbonObj[2].renderer.enabled = true;
			CatSpriteAnime[2].collider.enabled = false;
			CatSprite[2].SetSprite("st33_cat2");
			IM.UseItemViewDisable("st33_ribon1_red");
			RedRibbonUseFlg = false;
			RedRibbonUpFlg = false;
		}else if(BlueRibbonUseFlg == true || BlueRibbonUpFlg == true){
			CatSpriteAnime[2].Play();
			RibbonAnime[2].renderer.enabled = true;
			CatSpriteAnime[2].collider.enabled = false;
			DropRibbonSprite[2].SetSprite("st33_ribon1_blue");
			RibbonAnime[2].Play();
			yield return new WaitForSeconds(0.05f);
			RibbonAnime[2].renderer.enabled = false;
			CatSpriteAnime[2].collider.enabled = true;
		}else if(GreenRibbonUseFlg == true || GreenRibbonUpFlg == true){
			CatSpriteAnime[2].Play();
			RibbonAnime[2].renderer.enabled = true;
			CatSpriteAnime[2].collider.enabled = false;
			DropRibbonSprite[2].SetSprite("st33_ribon1_green");
			RibbonAnime[2].Play();
			yield return new WaitForSeconds(0.05f);
			RibbonAnime[2].renderer.enabled = false;
			CatSpriteAnime[2].collider.enabled = true;
		}else if(YellowRibbonUseFlg == true || YellowRibbonUpFlg == true){
			CatSpriteAnime[2].Play();
			RibbonAnime[2].renderer.enabled = true;
			CatSpriteAnime[2].collider.enabled = false;
			DropRibbonSprite[2].SetSprite("st33_ribon1_yellow");
			RibbonAnime[2].Play();
			yield return new WaitForSeconds(0.05f);
			RibbonAnime[2].renderer.enabled = false;
			CatSpriteAnime[2].collider.enabled = true;
		}
	}
	/// <summary>
	/// Cat index 3: blue matches and the drop lasts 0.2 s.
	/// </summary>
	IEnumerator Ribbon4Set(){
		if(RedRibbonUseFlg == true || RedRibbonUpFlg == true){
			CatSpriteAnime[3].Play();
			RibbonAnime[3].renderer.enabled = true;
			CatSpriteAnime[3].collider.enabled = false;
			DropRibbonSprite[3].SetSprite("st33_ribon1_red");
			RibbonAnime[3].Play();
			yield return new WaitForSeconds(0.2f);
			RibbonAnime[3].renderer.enabled = false;
			CatSpriteAnime[3].collider.enabled = true;
		}else if(BlueRibbonUseFlg == true || BlueRibbonUpFlg == true){
			RibbonObj[3].renderer.enabled = true;
			CatSpriteAnime[3].collider.enabled = false;
			CatSprite[3].SetSprite("st33_cat2");
			IM.UseItemViewDisable("st33_ribon1_blue");
			BlueRibbonUseFlg = false;
			BlueRibbonUpFlg = false;
		}else if(GreenRibbonUseFlg == true || GreenRibbonUpFlg == true){
			CatSpriteAnime[3].Play();
			RibbonAnime[3].renderer.enabled = true;
			CatSpriteAnime[3].collider.enabled = false;
			DropRibbonSprite[3].SetSprite("st33_ribon1_green");
			RibbonAnime[3].Play();
			yield return new WaitForSeconds(0.2f);
			RibbonAnime[3].renderer.enabled = false;
			CatSpriteAnime[3].collider.enabled = true;
		}else if(YellowRibbonUseFlg == true || YellowRibbonUpFlg == true){
			CatSpriteAnime[3].Play();
			RibbonAnime[3].renderer.enabled = true;
			CatSpriteAnime[3].collider.enabled = false;
			DropRibbonSprite[3].SetSprite("st33_ribon1_yellow");
			RibbonAnime[3].Play();
			yield return new WaitForSeconds(0.2f);
			RibbonAnime[3].renderer.enabled = false;
			CatSpriteAnime[3].collider.enabled = true;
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
		// Clears both flags of the named ribbon, returning it to unheld; any other name changes
		// nothing.
		if(SpriteName == "st33_ribon1_red"){
			RedRibbonUseFlg = false;
			RedRibbonUpFlg = false;
		}
		if(SpriteName == "st33_ribon1_blue"){
			BlueRibbonUseFlg = false;
			BlueRibbonUpFlg = false;
		}
		if(SpriteName == "st33_ribon1_yellow"){
			YellowRibbonUseFlg = false;
			YellowRibbonUpFlg = false;
		}
		if(SpriteName == "st33_ribon1_green"){
			GreenRibbonUseFlg = false;
			GreenRibbonUpFlg = false;
		}
	}

	///////////////////////////////////////////
	//セリフの透明化
	///////////////////////////////////////////
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec , System.Action cb){
		// If sec is 0 or less the loop is skipped and cb runs at once. The last step can push
		// alpha a little below 0: with sec 1 and aTime going from 0.99 to 1.01, alpha is set to
		// -0.01.
		float aTime = 0;
		while(aTime < sec){
			// Time advances at half speed, so the fade takes about 2*sec seconds. Alpha runs
			// from 1 to 0 whatever sec is.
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
		// Mirror of GoAlpha0: alpha rises from near 0 as aTime / sec and may end slightly above 1
		// on the last step.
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
