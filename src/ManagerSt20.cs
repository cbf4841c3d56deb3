/*
 * Runs a room with a moving device and a nine-panel colour puzzle. Each panel tap cycles that
 * panel's count 0, 1, 2, 0 and recolours both of its sprites. When all nine counts match a fixed
 * pattern, the panels lock and the door unlocks. Tapping the device plays its animation, and five
 * seconds later the home button is enabled; the first time only, the two before-cat renderers are
 * swapped for the after ones. The button plays the return animation, and eight seconds later the
 * device is hidden and the secret cat is shown; collecting that cat is saved under "Cat45".
 */
using UnityEngine;
using System.Collections;
using System;

public class ManagerSt20 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;

	public Door DoorObj;

	public Animation RoombaAnime;
	public GameObject[] BeforeCatObj;
	public GameObject[] AfterCatObj;
	bool RoombaFlg = false;

	public tk2dSprite BtnSprite;
	public tk2dSprite[] PanelSprite;
	public tk2dSprite[] PanelSSSprite;

	public GameObject SecretCatObj;

	int[] PanelCnt = new int[9];

	// Use this for initialization
	void Start () {
	
	}

	void UseItem(string SpriteName){

	}


	void GimmicAction(string GimmicName){
		if (GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}
		if (GimmicName == "Btn") {
			StartCoroutine(RoombaReturnAction());
		}
		if (GimmicName == "Roomba") {
			StartCoroutine(RoombaAction());
		}
		if (GimmicName == "Panel1") {
			PanelChangeAction(0);
		}
		if (GimmicName == "Panel2") {
			PanelChangeAction(1);
		}
		if (GimmicName == "Panel3") {
			PanelChangeAction(2);
		}
		if (GimmicName == "Panel4") {
			PanelChangeAction(3);
		}
		if (GimmicName == "Panel5") {
			PanelChangeAction(4);
		}
		if (GimmicName == "Panel6") {
			PanelChangeAction(5);
		}
		if (GimmicName == "Panel7") {
			PanelChangeAction(6);
		}
		if (GimmicName == "Panel8") {
			PanelChangeAction(7);
		}
		if (GimmicName == "Panel9") {
			PanelChangeAction(8);
		}
		if (GimmicName == "SecretCat") {
			BM.CollectionOn();
			SecretCatObj.collider.enabled = false;
			PlayerPrefs.SetString("Cat45","Get");
		}
	}

	void PanelChangeAction(int Num){
		// Counts wrap at 3. For example, a panel at 2 that is tapped goes to 3, which is reset to
		// 0 and shown white.
		PanelCnt[Num] = PanelCnt[Num] + 1;
		AudioController.Play("switch01");
		if (PanelCnt [Num] == 3) {
			PanelCnt[Num] = 0;
		}
		if (PanelCnt [Num] == 0) {
			PanelSprite [Num].color = new Color (255 / 255f, 255 / 255f, 255 / 255f);
			PanelSSSprite [Num].color = new Color (255 / 255f, 255 / 255f, 255 / 255f);
		}
		if (PanelCnt [Num] == 1) {
			PanelSprite [Num].color = new Color (154/ 255f, 195/ 255f, 26/ 255f);
			PanelSSSprite [Num].color = new Color (154/ 255f, 195/ 255f, 26/ 255f);
		}
		if (PanelCnt [Num] == 2) {
			PanelSprite [Num].color = new Color (48/ 255f, 48/ 255f, 48/ 255f);
			PanelSSSprite [Num].color = new Color (48/ 255f, 48/ 255f, 48/ 255f);
		}
		// The target pattern is 1,0,2,0,2,0,0,1,1 for panels one to nine. Only the tapped panel
		// changes per call, so the pattern is rechecked after every tap.
		if (PanelCnt [0] == 1 && PanelCnt [1] == 0 && PanelCnt [2] == 2 && PanelCnt [3] == 0 && PanelCnt [4] == 2 && PanelCnt [5] == 0 && PanelCnt [6] == 0 && PanelCnt [7] == 1 && PanelCnt [8] == 1) {
			for(int i = 0;i < PanelSprite.Length; i++){
				PanelSprite[i].collider.enabled = false;
			}
			DoorObj.Flg(true);
		}
	}

	IEnumerator RoombaAction(){
		RoombaAnime.Play("RoombaAnime");

		// Disabling the device's collider stops repeat taps while the five-second wait runs.
		RoombaAnime.collider.enabled = false;

		yield return new WaitForSeconds(5);
		BtnSprite.SetSprite("st20_homebtn_on");
		BtnSprite.collider.enabled = true;
		if (!RoombaFlg) {
			for(int i=0;i<2;i++){
				BeforeCatObj[i].renderer.enabled = false;
				AfterCatObj[i].renderer.enabled = true;
			}
			RoombaFlg = true;
		}
	}

	IEnumerator RoombaReturnAction(){
		RoombaAnime.Play("RoombaReturnAnime");

		BtnSprite.collider.enabled = false;
		BtnSprite.SetSprite("st20_homebtn_off");

		yield return new WaitForSeconds(8);
		RoombaAnime.gameObject.SetActive(false);
		MyException.Enable(SecretCatObj);
		// If the cat was collected earlier, it is shown but its collider stays off.
		if (PlayerPrefs.HasKey ("Cat45")) {
			SecretCatObj.collider.enabled = false;

		}
	}


	public void BackBtnAction(){
	}


	public void ItemUseFlgOff(string SpriteName){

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
