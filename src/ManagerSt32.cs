/*
 * Runs a stage built around a nine-panel toggle puzzle that opens the door, a light switch, and
 * four tappable animated cats. The switch darkens the background, shows a hidden secret cat and,
 * each time it is turned on, moves on to the next of four cat images. GimmicAction routes tap
 * names to these handlers. Collecting the secret cat stores the PlayerPrefs key Cat48, and Start
 * hides the cat on later visits when that key exists.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt32 : MonoBehaviour {
	
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	
	public Door DoorObj;
	
	public tk2dSprite SwitchSprite;
	public GameObject BlkBgObj;
	private bool SwitchFlg = false;
	
	public GameObject[] CatObj;
	private int CatCnt = 0;
	
	private bool[] PanelFlg = new bool[9] {false, false, false, false, false, false, false, false, false};
	public tk2dSprite[] PanelSprite;
	public tk2dSprite[] PanelSSSprite;
	
	public GameObject SecretCatObj;

	void Start () {
		
		// CatAnime must hold at least four animators; each one reports its clip events to
		// HandledAnimationEvent.
		CatAnime[0].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[1].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[2].AnimationEventTriggered = HandledAnimationEvent;
		CatAnime[3].AnimationEventTriggered = HandledAnimationEvent;

		// The secret cat is collected only once; after the key is saved it is hidden from then on.
		if(PlayerPrefs.HasKey("Cat48")) {
			SecretCatObj.SetActive(false);
		}
	}
	
	public tk2dSpriteAnimator[] CatAnime;
	void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		// Only events from the clip named Cat14 matter. Push turns off all four cat colliders and
		// PushEnd turns them back on, so no cat can be tapped while that clip plays.
		if(clip.name == "Cat14") {
			var frame = clip.GetFrame(frameNo);
			
			if(frame.eventInfo == "Push") {
				CatAnime[0].collider.enabled = false;
				CatAnime[1].collider.enabled = false;
				CatAnime[2].collider.enabled = false;
				CatAnime[3].collider.enabled = false;
			}
			if(frame.eventInfo == "PushEnd") {
				CatAnime[0].collider.enabled = true;
				CatAnime[1].collider.enabled = true;
				CatAnime[2].collider.enabled = true;
				CatAnime[3].collider.enabled = true;
			}
		}
	}
	
	void UseItem (string SpriteName){
	}
	void GimmicAction (string GimmicName)
	{
		
		if(GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}

		if(GimmicName == "SwitchBase") {
			SwitchAction();
		}
		
		if(GimmicName == "Panel1") {
			PanelAction(0);
		}
		if(GimmicName == "Panel2") {
			PanelAction(1);
		}
		if(GimmicName == "Panel3") {
			PanelAction(2);
		}
		if(GimmicName == "Panel4") {
			PanelAction(3);
		}
		if(GimmicName == "Panel5") {
			PanelAction(4);
		}
		
		if(GimmicName == "Panel6") {
			PanelAction(5);
		}
		if(GimmicName == "Panel7") {
			PanelAction(6);
		}
		if(GimmicName == "Panel8") {
			PanelAction(7);
		}
		if(GimmicName == "Panel9") {
			PanelAction(8);
		}
		
		// Renaming the object to GetCat means later taps no longer match SecretCat, even if its
		// collider is turned back on.
		if(GimmicName == "SecretCat") {
			BM.CollectionOn();
			SecretCatObj.collider.enabled = false;
			SecretCatObj.transform.name = "GetCat";
			PlayerPrefs.SetString("Cat48", "Get");
		}
		
		if(GimmicName == "Cat1") {
			CatAnime[0].Play();
		}
		if(GimmicName == "Cat2") {
			CatAnime[1].Play();
		}
		if(GimmicName == "Cat3") {
			CatAnime[2].Play();
		}
		if(GimmicName == "Cat4") {
			CatAnime[3].Play();
		}
	}
	
	void PanelAction(int Num) {
		AudioController.Play("switch01");
		// Each tap flips one panel, and both sprite copies are updated to match.
		if(!PanelFlg[Num]) {
			PanelSprite[Num].SetSprite("st32_panel_on");
			PanelSSSprite[Num].SetSprite("st32_panel_on");
			PanelFlg[Num] = true;
		} else if(PanelFlg[Num]) {
			PanelSprite[Num].SetSprite("st32_panel_off");
			PanelSSSprite[Num].SetSprite("st32_panel_off");
			PanelFlg[Num] = false;
		}
		
		
		// The solution is panels 2, 4, 6 and 9 on and every other panel off. The check runs after
		// each toggle, and on success all panel colliders are turned off so the pattern stays
		// fixed.
		if(!PanelFlg[0] && PanelFlg[1] && !PanelFlg[2] && PanelFlg[3] && !PanelFlg[4] && PanelFlg[5] && !PanelFlg[6] && !PanelFlg[7] && PanelFlg[8]) {
			for(int i=0; i<PanelSprite.Length; i++) {
				PanelSprite[i].collider.enabled = false;
			}
			DoorObj.Flg(true);
		}
	}
	void SwitchAction() {
		// Only switching on advances the cat, so each on-press moves exactly one step, while
		// switching off just restores the light.
		if(!SwitchFlg) {
			MyException.Enable(SecretCatObj);
			SwitchSprite.SetSprite("st32_switch_on");
			BlkBgObj.renderer.enabled = true;
			CatChangeAction();
			SwitchFlg = true;
		} else if(SwitchFlg) {
			MyException.Disable(SecretCatObj);
			SwitchSprite.SetSprite("st32_switch_off");
			BlkBgObj.renderer.enabled = false;
			SwitchFlg = false;
		}
	}
	void CatChangeAction() {
		// CatCnt cycles through 0 to 3; from 3 it becomes 4, is stored as 0 and shows cat 0 again.
		// Each step hides only the previous cat and shows the next one, so exactly one cat must be
		// visible beforehand. For example, the first press goes from 0 to 1, hiding cat 0 and
		// showing cat 1.
		CatCnt++;
		if(CatCnt == 4) {
			CatCnt = 0;
		}
		if(CatCnt == 0) {
			CatObj[0].renderer.enabled = true;
			CatObj[3].renderer.enabled = false;
		}
		if(CatCnt == 1) {
			CatObj[0].renderer.enabled = false;
			CatObj[1].renderer.enabled = true;
		}
		if(CatCnt == 2) {
			CatObj[1].renderer.enabled = false;
			CatObj[2].renderer.enabled = true;
		}
		if(CatCnt == 3) {
			CatObj[2].renderer.enabled = false;
			CatObj[3].renderer.enabled = true;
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
		// cb may be null; when sec is zero or less the fade is skipped and cb runs at once.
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
		if(cb != null) cb();
		yield return 0;
	}
}
