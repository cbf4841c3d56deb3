/*
 * Runs a stage where three foxtail items, each with its own two-flag selection cycle, are used on
 * a pot to release cats one at a time. Using "Pot" with a foxtail selected increments PotCatCnt,
 * hides the next pot cat and activates the matching animator. The third release disables the pot's
 * collider and passes true to DoorObj.Flg. Gimmicks Cat1-Cat3 replay those animators. Frame events
 * "Push" and "PushEnd" turn each cat's collider off and back on during its animation.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt5 : MonoBehaviour
{
public BtnManager BM;

public UiManager UM;
public ItemManager IM;
public Door DoorObj;
public tk2dSpriteAnimator[] CatAnime;

private bool FoxTail1UseFlg;
private bool FoxTail1UpFlg;
private bool FoxTail2UseFlg;
private bool FoxTail2UpFlg;
private bool FoxTail3UseFlg;
private bool FoxTail3UpFlg;


public GameObject[] PotCatObj;
/// <summary>
/// Number of cats released so far. As n goes from 1 to 3, it indexes PotCatObj[n-1] and
/// CatAnime[n-1].
/// </summary>
private int PotCatCnt;
public GameObject PotObj;

	void Start()
	{
	// All three animators share this handler, which tells them apart by clip name.
	CatAnime[0].AnimationEventTriggered = HandledAnimationEvent;
	CatAnime[1].AnimationEventTriggered = HandledAnimationEvent;
	CatAnime[2].AnimationEventTriggered = HandledAnimationEvent;
	}

	private void HandledAnimationEvent(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip,int frameNo)
	{
	// Clip Cat4 maps to CatAnime[0], Cat3 to [1] and Cat20 to [2]. This matches GimmicAction,
	// where gimmick Cat3 plays [0], Cat2 plays [1] and Cat1 plays [2].
	if(clip.name == "Cat4")
	{
	tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
	if(frame.eventInfo == "Push")
	{
	// Disabling the collider during the clip stops clicks from restarting it until "PushEnd"
	// arrives.
	CatAnime[0].collider.enabled = false;
	}
	if(frame.eventInfo == "PushEnd")
	{
	CatAnime[0].collider.enabled = true;
	}
	}
	if(clip.name == "Cat3")
	{
	tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
	if(frame.eventInfo == "Push")
	{
	CatAnime[1].collider.enabled = false;
	}
	if(frame.eventInfo == "PushEnd")
	{
	CatAnime[1].collider.enabled = true;
	}
	}
	if(clip.name == "Cat20")
	{
	tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
	if(frame.eventInfo == "Push")
	{
	CatAnime[2].collider.enabled = false;
	}
	if(frame.eventInfo == "PushEnd")
	{
	CatAnime[2].collider.enabled = true;
	}
	}
	}
	/// <summary>
	/// Each foxtail cycles its own (Use, Up) pair from (F,F) to (F,T), then (T,T), then back to
	/// (F,F). Selecting one does not clear the others.
	/// </summary>
	void UseItem(string SpriteName)
	{
	if(SpriteName == "st5_foxtail1")
	{
	if(!FoxTail1UseFlg && !FoxTail1UpFlg)
	{
	FoxTail1UpFlg = true;
	}
	else if(!FoxTail1UseFlg && FoxTail1UpFlg)
	{
	FoxTail1UseFlg = true;
	}
	else if(FoxTail1UseFlg && FoxTail1UpFlg)
	{
	FoxTail1UseFlg = false;
	FoxTail1UpFlg = false;
	}
	}
	if(SpriteName == "st5_foxtail2")
	{
	if(!FoxTail2UseFlg && !FoxTail2UpFlg)
	{
	FoxTail2UpFlg = true;
	}
	else if(!FoxTail2UseFlg && FoxTail2UpFlg)
	{
	FoxTail2UseFlg = true;
	}
	else if(FoxTail2UseFlg && FoxTail2UpFlg)
	{
	FoxTail2UseFlg = false;
	FoxTail2UpFlg = false;
	}
	}
	if(SpriteName == "st5_foxtail3")
	{
	if(!FoxTail3UseFlg && !FoxTail3UpFlg)
	{
	FoxTail3UpFlg = true;
	}
	else if(!FoxTail3UseFlg && FoxTail3UpFlg)
	{
	FoxTail3UseFlg = true;
	}
	else if(FoxTail3UseFlg && FoxTail3UpFlg)
	{
	FoxTail3UseFlg = false;
	FoxTail3UpFlg = false;
	}
	}
	}

	void GimmicAction(string GimmicName)
	{
	if(GimmicName == "DoorClose")
	{
	DoorObj.DoorMove();
	}
	if(GimmicName == "Cat1")
	{
	CatAnime[2].Play();
	}
	if(GimmicName == "Cat2")
	{
	CatAnime[1].Play();
	}
	if(GimmicName == "Cat3")
	{
	CatAnime[0].Play();
	}
	if(GimmicName == "Pot")
	{
	CatAction();
	}
	}

	/// <summary>
	/// Each selected foxtail is consumed independently, so two selected at once release two cats in
	/// one call. For example, on the first release PotCatCnt goes from 0 to 1, PotCatObj[0] is
	/// hidden and CatAnime[0] is activated.
	/// </summary>
	void CatAction()
	{
	if(FoxTail1UseFlg || FoxTail1UpFlg)
	{
	PotCatCnt++;
	PotCatObj[PotCatCnt - 1].renderer.enabled = false;
	CatAnime[PotCatCnt - 1].gameObject.SetActive(true);
	// Only the release that brings the count to 3 closes off the pot and signals the door.
	if(PotCatCnt == 3)
	{
	PotObj.collider.enabled = false;
	DoorObj.Flg(true);
	}
	IM.UseItemViewDisable("st5_foxtail1");

	FoxTail1UseFlg = false;
	FoxTail1UpFlg = false;
	}
	if(FoxTail2UseFlg || FoxTail2UpFlg)
	{
	PotCatCnt++;
	PotCatObj[PotCatCnt - 1].renderer.enabled = false;
	CatAnime[PotCatCnt - 1].gameObject.SetActive(true);
	if(PotCatCnt == 3)
	{
	PotObj.collider.enabled = false;
	DoorObj.Flg(true);
	}
	IM.UseItemViewDisable("st5_foxtail2");

	FoxTail2UseFlg = false;
	FoxTail2UpFlg = false;
	}
	if(FoxTail3UseFlg || FoxTail3UpFlg)
	{
	PotCatCnt++;
	PotCatObj[PotCatCnt - 1].renderer.enabled = false;
	CatAnime[PotCatCnt - 1].gameObject.SetActive(true);
	if(PotCatCnt == 3)
	{
	PotObj.collider.enabled = false;
	DoorObj.Flg(true);
	}
	IM.UseItemViewDisable("st5_foxtail3");

	FoxTail3UseFlg = false;
	FoxTail3UpFlg = false;
	}
	}

	public void BackBtnAction()
	{
	}

	/// <summary>
	/// Clears only the pair for the named foxtail, so the next UseItem call starts that cycle
	/// again.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName)
	{
	if(SpriteName == "st5_foxtail1")
	{
	FoxTail1UseFlg = false;
	FoxTail1UpFlg = false;
	}
	if(SpriteName == "st5_foxtail2")
	{
	FoxTail2UseFlg = false;
	FoxTail2UpFlg = false;
	}
	if(SpriteName == "st5_foxtail3")
	{
	FoxTail3UseFlg = false;
	FoxTail3UpFlg = false;
	}
	}

	/// <summary>
	/// The time step is halved, so the fade to alpha 0 lasts about 2×sec seconds before cb runs.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite,float sec,System.Action cb)
	{
		float aTime = 0f;
		while (aTime < sec)
		{
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,(sec - aTime) / sec);
			yield return 0;
		}
		if (cb != null) cb();
		yield return 0;
	}
	
	/// <summary>
	/// Same halved step as GoAlpha0, raising alpha toward 1.
	/// </summary>
	public IEnumerator GoAlpha255(tk2dSprite sprite,float sec,System.Action cb)
	{
		float aTime = 0f;

		while (aTime < sec)
		{
			aTime += Time.deltaTime / 2.0f;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,aTime / sec);
			yield return 0;
		}
		if (cb != null) cb();
		yield return 0;
	}

}
