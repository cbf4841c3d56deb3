/*
 * Keeps track of which cat stands on each of eight shelves and opens the door once every cat is on
 * its required shelf. Each ShelfOn calls CatNameIn when a cat lands on it and CatNameOut when the
 * cat leaves, and slots 0 to 7 stand for Shelf1 to Shelf8. GimmicAction handles only closing the
 * door.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt31 : MonoBehaviour {
	
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	
	public Door DoorObj;
	
	public GameObject[] CatObj;
	
	/// <summary>
	/// Slots start as null and are set to "" when a cat leaves; either value fails the solution
	/// check.
	/// </summary>
	public string[] CatCheckName = new string[8];
	
	void Start () {
	}
	
	void UseItem (string SpriteName){
	}
	void GimmicAction (string GimmicName) {
		
		if(GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}
	}
	
	public void CatNameIn (string ShelfName, string CatName){
		// A shelf name outside Shelf1 to Shelf8 changes no slot but still runs the check below.
		switch (ShelfName) {
			case "Shelf1":
				CatCheckName[0] = CatName;
				break;
			case "Shelf2":
				CatCheckName[1] = CatName;
				break;
			case "Shelf3":
				CatCheckName[2] = CatName;
				break;
			case "Shelf4":
				CatCheckName[3] = CatName;
				break;
			case "Shelf5":
				CatCheckName[4] = CatName;
				break;
			case "Shelf6":
				CatCheckName[5] = CatName;
				break;
			case "Shelf7":
				CatCheckName[6] = CatName;
				break;
			case "Shelf8":
				CatCheckName[7] = CatName;
				break;
		}
		
		// The check runs after every placement, so the last cat to land correctly opens the door.
		// Turning off all cat colliders then keeps the solved arrangement from being disturbed.
		if(CatCheckName[0] == "Cat5" && CatCheckName[1] == "Cat1" && CatCheckName[2] == "Cat4" && CatCheckName[3] == "Cat8" && CatCheckName[4] == "Cat6" && CatCheckName[5] == "Cat2" && CatCheckName[6] == "Cat3" && CatCheckName[7] == "Cat7") {
			for(int i=0; i<CatObj.Length; i++) {
				CatObj[i].collider.enabled = false;
			}
			DoorObj.Flg(true);
		}
	}
	public void CatNameOut (string ShelfName){
		// An unknown shelf name clears nothing.
		switch (ShelfName) {
			case "Shelf1":
				CatCheckName[0] = "";
				break;
			case "Shelf2":
				CatCheckName[1] = "";
				break;
			case "Shelf3":
				CatCheckName[2] = "";
				break;
			case "Shelf4":
				CatCheckName[3] = "";
				break;
			case "Shelf5":
				CatCheckName[4] = "";
				break;
			case "Shelf6":
				CatCheckName[5] = "";
				break;
			case "Shelf7":
				CatCheckName[6] = "";
				break;
			case "Shelf8":
				CatCheckName[7] = "";
				break;
		}
	}
	
	public void BackBtnAction(){}
	public void ItemUseFlgOff (string SpriteName){
	}
	/*
	スプライトのアルファ値を0に近づけるコルーチン
	*/
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0.0f;
		while(aTime < sec){
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		if(cb != null) cb();
		yield return 0;
	}
	/*
	スプライトのアルファ値を1に近づけるコルーチン
	*/
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0.0f;
		while(aTime < sec){
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, aTime/sec);
			yield return 0;
			
		}
		// cb may be null; if sec is zero or less it fires right away and alpha is not changed.
		if(cb != null) cb();
		yield return 0;
	}
}
