/*
 * Runs a stage with a three-digit dial lock and three cat dishes. Up and down gimmicks turn each
 * digit through 0 to 9 with wraparound and show it on two sprite sets. The OK gimmick either opens
 * the door for the right code or flashes error lamps and re-enables the dials. Using the cat-food
 * item advances two private flags that gate FoodOn. After four feedings in total the flags clear
 * and IM.UseItemViewDisable is called for the item.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt10 : MonoBehaviour
{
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

	/// <summary>
	/// Current digit of each dial, kept in 0..9 by BtnUp and BtnDown and compared in BtnCheck; all
	/// start at 0.
	/// </summary>
	private int[] BtnCnt = new int[3];
	
	private bool CatFoodUseFlg;
	private bool CatFoodUpFlg;
	public tk2dSprite[] FoodSprite;
	private int FoodCnt;
	private int MoreFoodCnt;
	public GameObject[] DishObj;
	public tk2dSpriteAnimator[] CatAnime;
	public tk2dSprite[] CatSprite;
	public GameObject BigFoodObj;
	// Use this for initialization
	void Start ()
	{
	}

	void UseItem(string SpriteName)
	{
		// Each use steps the pair (Use, Up): (off, off) to (off, on) to (on, on) and back to (off,
		// off). Nothing in this class sets Use while Up is off, so that state falls through
		// unchanged.
		if(SpriteName == "st10_catfood_up"){
			if(!CatFoodUseFlg && !CatFoodUpFlg){
				CatFoodUpFlg = true;
			}else if(!CatFoodUseFlg && CatFoodUpFlg){
				CatFoodUseFlg = true;
			}else if(CatFoodUseFlg && CatFoodUpFlg){
				CatFoodUseFlg = false;
				CatFoodUpFlg = false;
			}
		}
	}
	
	private void GimmicAction(string GimmicName)
	{
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}
		if(GimmicName == "DownBtn1"){
			BtnDown(0);
		}
		if(GimmicName == "DownBtn2"){
			BtnDown(1);
		}
		if(GimmicName == "DownBtn3"){
			BtnDown(2);
		}
		if(GimmicName == "UpBtn1"){
			BtnUp(0);
		}
		if(GimmicName == "UpBtn2"){
			BtnUp(1);
		}
		if(GimmicName == "UpBtn3"){
			BtnUp(2);
		}
		if(GimmicName == "OkBtn"){
			StartCoroutine(BtnCheck());
		}
		if(GimmicName == "Dish1off"){
			StartCoroutine(FoodOn(1));
		}
		if(GimmicName == "Dish2off"){
			StartCoroutine(FoodOn(2));
		}
		if(GimmicName == "Dish3off"){
			StartCoroutine(FoodOn(3));
		}
	}
	
	private IEnumerator FoodOn(int Num)
	{
		// Either flag being set is enough, so a single use of the item already lets the dishes be
		// fed.
		if(CatFoodUseFlg || CatFoodUpFlg){
			if(Num == 1){
				FoodCnt++;
				// FoodCnt counts feedings over all three dishes and is never reset, so this test
				// holds exactly once, on the fourth feeding, e.g. dishes 1, 1, 2, 3. The current
				// feeding still goes ahead.
				if(FoodCnt == 4){
					CatFoodUseFlg = false;
					CatFoodUpFlg = false;
				    IM.UseItemViewDisable("st10_catfood_up");
				}
				// Dish 1 takes two feedings. The first shows a small food sprite, and the second
				// swaps it for BigFoodObj and plays the cat. Counts above 2 do nothing more.
				MoreFoodCnt++;
				if(MoreFoodCnt == 1){
					FoodSprite[0].renderer.enabled = true;
				}
				if(MoreFoodCnt == 2){
					FoodSprite[0].renderer.enabled = false;
					BigFoodObj.renderer.enabled = true;
					DishObj[0].collider.enabled = true;
					CatAnime[0].Play();
					// The cat animates for 2 s before it is stopped and given a still sprite.
					// Another FoodOn started during the wait runs alongside this one.
					yield return new WaitForSeconds(2.0f);
					BigFoodObj.renderer.enabled = false;
					DishObj[0].transform.name = "Dish1";
					CatAnime[0].Stop();
					CatSprite[0].SetSprite("cat37_1");
				}
			}
			if(Num == 2){
				FoodCnt++;
				if(FoodCnt == 4){
					CatFoodUseFlg = false;
					CatFoodUpFlg = false;
				    IM.UseItemViewDisable("st10_catfood_up");
				}
					FoodSprite[1].renderer.enabled = true;
					DishObj[1].collider.enabled = true;
					CatAnime[1].Play();
					yield return new WaitForSeconds(2.0f);
					FoodSprite[1].renderer.enabled = false;
					DishObj[1].transform.name = "Dish2";
					CatAnime[1].Stop();
					CatSprite[1].SetSprite("cat7_1");
			}
			if(Num == 3){
				FoodCnt++;
				if(FoodCnt == 4){
					CatFoodUseFlg = false;
					CatFoodUpFlg = false;
				    IM.UseItemViewDisable("st10_catfood_up");
				}
					FoodSprite[2].renderer.enabled = true;
					DishObj[2].collider.enabled = true;
					CatAnime[2].Play();
					yield return new WaitForSeconds(2.0f);
					FoodSprite[2].renderer.enabled = false;
					DishObj[2].transform.name = "Dish3";
					CatAnime[2].Stop();
					CatSprite[2].SetSprite("cat35_1");
			}
		}
	}
	
	private void BtnUp(int Num)
	{
		BtnCnt[Num]++;
		AudioController.Play("switch01");
		// Wraps upward, e.g. 9 becomes 10 and then 0, so the sprite name always ends in a single
		// digit.
		if(BtnCnt[Num] == 10) BtnCnt[Num] = 0;
		TextSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
	}
	
	private void BtnDown(int Num)
	{
		BtnCnt[Num]--;
		AudioController.Play("switch01");
		// Wraps downward: 0 becomes -1 and then 9.
		if(BtnCnt[Num] == -1) BtnCnt[Num] = 9;
		TextSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
	}
	
	private IEnumerator BtnCheck()
	{
		if(BtnCnt[0] == 5 && BtnCnt[1] == 8 && BtnCnt[2] == 1){
			// The loop bound is BtnCnt.Length, 3, so UpBtnObj and DownbtnObj need at least three
			// entries.
			for(int i = 0; i < BtnCnt.Length;i++){
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable (OkLampSprite[0]);
			MyException.Enable (OkLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			DoorObj.Flg(true);
		}else{
				// On a wrong code the dials and the OK collider are off while the error lamps
				// show. After 0.5 s the dials come back, so taps during the flash are ignored.
				for(int i = 0; i < BtnCnt.Length;i++){
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable (ErrorLampSprite[0]);
			MyException.Enable (ErrorLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
				yield return new WaitForSeconds(0.5f);
				for(int i = 0; i < BtnCnt.Length;i++){
				UpBtnObj[i].collider.enabled = true;
				DownbtnObj[i].collider.enabled = true;
			}
				MyException.Disable (ErrorLampSprite[0]);
				MyException.Disable (ErrorLampSprite[1]);
				MyException.Enable (OKBtnSprite);
		}
	}
	

	
	public void BackBtnAction()
	{
	}
	
	public void ItemUseFlgOff(string SpriteName)
	{
		// Clears both flags for this item only, the same reset FoodOn does on the fourth feeding;
		// it disarms feeding until the item is used again.
		if(SpriteName == "st10_catfood_up"){
			CatFoodUseFlg = false;
			CatFoodUpFlg = false;
		}
	}
	
	#region アルファ変化
	public IEnumerator GoAlpha0(tk2dSprite sprite,float sec, Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime /2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		if (cb != null) cb.Invoke();
		yield return 0;
	}
	
	public IEnumerator GoAlpha255(tk2dSprite sprite,float sec, Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime /2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			yield return 0;
		}
		if (cb != null) cb.Invoke();
		yield return 0;
	}
	#endregion
}
