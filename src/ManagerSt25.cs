/*
 * Runs a dark-room stage with a curtain, lightning, a three-digit lock, a breaker and a door that
 * opens with a key. Opening the curtain starts ThunderAnime, which briefly lightens the backdrop
 * and reveals the upper numbers, then restarts itself after 2 to 5 seconds. Closing the curtain or
 * throwing the breaker ends that loop with StopAllCoroutines. When the digits in NumCnt read 3, 5,
 * 8, the board hides and the breaker appears, and the breaker lifts the darkness and shows
 * Item1Obj.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 1-25に付ける予定
/// </summary>
public class ManagerSt25 : MonoBehaviour
{
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public tk2dSprite[] CurtainSprite;
	private bool CurtainFlg;
	public tk2dSprite DarkBgSprite;
	public tk2dSprite[] UpNumSprite;
	public tk2dSprite[] DownNumSprite;
	public GameObject ThunderObj;
	public tk2dSprite WindowBgSprite;
	public tk2dSprite[] NumSprite;
	public tk2dSprite OkLampSprite;
	public GameObject BoardSSObj;
	public GameObject BreakerObj;
	public GameObject BreakerLeverObj;
	public tk2dSprite CatSprite;
	public GameObject Item1Obj;
	/// <summary>
	/// Three digits, each starting at 0 and cycling through 0 to 9.
	/// </summary>
	private int[] NumCnt = new int[3];
	/// <summary>
	/// Key selection flags, stepped by UseItem through the same three states as the other stages'
	/// item flags.
	/// </summary>
	private bool KeyUseFlg;
	private bool KeyUpFlg;

	// Use this for initialization
	void Start ()
	{
		
	}

	private void UseItem(string SpriteName)
	{
		if(SpriteName == "key")
		{
			if(!KeyUseFlg && !KeyUpFlg)
			{
				KeyUpFlg = true;
			}
			else if(!KeyUseFlg && KeyUpFlg)
			{
				KeyUseFlg = true;
			}
			else if(KeyUseFlg && KeyUpFlg)
			{
				KeyUseFlg = false;
				KeyUpFlg = false;
			}
		}
	}
	
	
	private void GimmicAction(string GimmicName)
	{
		if(GimmicName == "Window")
		{
			CurtainAction();
		}
		if(GimmicName == "Num1")
		{
			NumChange(0);
		}
		if(GimmicName == "Num2")
		{
			NumChange(1);
		}
		if(GimmicName == "Num3")
		{
			NumChange(2);
		}
		if(GimmicName == "BreakerLever")
		{
			BreakerOnAction();
		}
		if(GimmicName == "DoorClose")
		{
			DoorAction();
		}
	}

	private void DoorAction()
	{
		// Either key flag is enough to consume the key and arm the door; without a selected key,
		// DoorMove runs instead.
		if(KeyUseFlg || KeyUpFlg)
		{
			IM.UseItemViewDisable("key");
			KeyUseFlg = false;
			KeyUpFlg = false;
			DoorObj.Flg(true);
		}
		else
		{
			DoorObj.DoorMove();
		}
	}

	private void BreakerOnAction()
	{
		BreakerLeverObj.collider.enabled = false;
		BreakerLeverObj.transform.localScale = new Vector3(1, -1, 1);
		DarkBgSprite.gameObject.SetActive(false);
		// Stops every coroutine running on this component, which ends the lightning loop;
		// ThunderObj is hidden directly because a flash may have been cut off.
		StopAllCoroutines();
		ThunderObj.SetActive(false);
		WindowBgSprite.SetSprite("st25_view2");
		CatSprite.SetSprite("st25_cat2");
		Item1Obj.SetActive(true);
	}
	
	private void NumChange(int Num)
	{
		NumCnt[Num]++;
		AudioController.Play("switch01");
		// Digits only go up and wrap 9 to 0, so reaching 3, 5, 8 from 0, 0, 0 takes 3, 5 and 8
		// taps. The sprite name is built from the value, for example st9_no_3.
		if(NumCnt[Num] == 10)
		{NumCnt[Num] = 0;}
		NumSprite[Num].SetSprite("st9_no_"+ NumCnt[Num]);
		// Checked after every tap; on a match, turning off every digit collider freezes the code.
		if(NumCnt[0] == 3 && NumCnt[1] == 5 && NumCnt[2] == 8)
		{
			MyException.Enable(OkLampSprite);
			AudioController.Play("キーオープン");
			for (int i = 0; i < NumSprite.Length; i++) 
			{
				NumSprite[i].collider.enabled = false;
			}
			BoardSSObj.SetActive(false);
			BreakerObj.SetActive(true);
		}

	}

	private void CurtainAction()
	{
		AudioController.Play("カーテン");
		if(!CurtainFlg)
		{
			for (int i = 0; i < CurtainSprite.Length; i++) 
			{
				CurtainSprite[i].SetSprite("st25_curtain_open");
			}
			CurtainFlg = true;
			StartCoroutine(ThunderAnime());
		}
		else if(CurtainFlg)
		{
			for (int i = 0; i < CurtainSprite.Length; i++) 
			{
				CurtainSprite[i].SetSprite("st25_curtain_close");
			}
			CurtainFlg = false;
			// Stopping every coroutine also ends the scheduled next flash, and the dark backdrop
			// and the hidden upper numbers are put back in case a flash was cut off.
			StopAllCoroutines();
			DarkBgSprite.color = new Color(0, 0, 0, 0.8235294f);
			ThunderObj.renderer.enabled = false;
			for (int i = 0; i < UpNumSprite.Length; i++) 
			{
				UpNumSprite[i].renderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// One flash: the backdrop alternates three times between a light and a dark alpha, 0.05
	/// seconds apart, with the upper numbers shown only while it is light. It ends on the same dark
	/// alpha that CurtainAction restores.
	/// </summary>
	private IEnumerator ThunderAnime()
	{
		ThunderObj.renderer.enabled = true;
		DarkBgSprite.color = new Color(0, 0, 0, 0.15686275f);
		for (int i = 0; i < UpNumSprite.Length; i++) 
		{
			UpNumSprite[i].renderer.enabled = true;
		}
		yield return new WaitForSeconds(0.05f);
		DarkBgSprite.color = new Color(0, 0, 0, 0.8235294f);
		for (int i = 0; i < UpNumSprite.Length; i++) 
		{
			UpNumSprite[i].renderer.enabled = false;
		}
		yield return new WaitForSeconds(0.05f);
		DarkBgSprite.color = new Color(0, 0, 0, 0.15686275f);
		for (int i = 0; i < UpNumSprite.Length; i++) 
		{
			UpNumSprite[i].renderer.enabled = true;
		}
		yield return new WaitForSeconds(0.05f);
		DarkBgSprite.color = new Color(0, 0, 0, 0.8235294f);
		for (int i = 0; i < UpNumSprite.Length; i++) 
		{
			UpNumSprite[i].renderer.enabled = false;
		}
		ThunderObj.renderer.enabled = false;
		// Random.Range with float arguments includes both ends, so the next flash comes 2 to 5
		// seconds later as a new coroutine, and this one then finishes.
		float RandomTime = Random.Range(2f,5f);
		yield return new WaitForSeconds(RandomTime);
		StartCoroutine(ThunderAnime());
	}

	public void BackBtnAction()
	{
		
	}

	public void ItemUseFlgOff(string SpriteName)
	{
		// Clears both key flags, which drops the key selection.
		if(SpriteName == "key")
		{
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}

	/// <summary>
	/// Fades alpha from 1 to 0 over about twice sec, because aTime grows by half of each frame's
	/// time, and then invokes cb if it is set.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime/2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		if(cb != null)
		{cb();}
		
		yield return 0;
	}
	
	/// <summary>
	/// Fades alpha from 0 to 1 with the same timing as GoAlpha0.
	/// </summary>
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime/2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			yield return 0;
		}
		if(cb != null)
		{cb();}
		
		yield return 0;
	}
	
}
