/*
 * Runs a stage with three symbol dials and a fish item that is fed to cats. Each dial cycles
 * through 1 to 5, and those values map onto three mark sprites, with values 2 and 4 shown
 * mirrored. OkBtn runs BtnCheck against 4, 5, 1, and either arms the door or flashes the error
 * lamps. UseItem and ItemUseFlgOff track whether the fish is selected in two flags, and tapping
 * Dish3 while it is selected consumes the fish and starts FishSet's timed sequence.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 1-24に付ける予定
/// </summary>
public class ManagerSt24 : MonoBehaviour
{
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	/// <summary>
	/// Values of the three dials, each kept in 1 to 5 and starting at 1.
	/// </summary>
	private int[] BtnCnt = new int[]{1,1,1};
	public Door DoorObj;
	public GameObject[] UpBtnObj;
	public GameObject[] DownbtnObj;
	public tk2dSprite[] TextSprite;
	public tk2dSprite[] TextSSSprite;
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;
	public GameObject GetFishObj;
	/// <summary>
	/// Fish selection state: both flags false means none, only FishUpFlg after one UseItem call,
	/// both true after a second, and a third call clears both.
	/// </summary>
	private bool FishUseFlg;
	private bool FishUpFlg;
	public GameObject DishObj;
	public tk2dSpriteAnimator[] CatAnime;
	public tk2dSprite[] FishSSSprite;

	// Use this for initialization
	void Start ()
	{
		
	}

	/// <summary>
	/// Advances the fish selection one step per call for the st24_fish1_up sprite and ignores every
	/// other sprite name.
	/// </summary>
	private void UseItem(string SpriteName)
	{
		if(SpriteName == "st24_fish1_up")
		{
			if(!FishUseFlg && !FishUpFlg)
			{
				FishUpFlg = true;
			}
			else if(!FishUseFlg && FishUpFlg)
			{
				FishUseFlg = true;
			}
			else if(FishUseFlg && FishUpFlg)
			{
				FishUseFlg = false;
				FishUpFlg = false;
			}
		}
	}
	
	
	private void GimmicAction(string GimmicName)
	{
		if(GimmicName == "DoorClose")
		{
			DoorObj.DoorMove();
		}
		if(GimmicName == "DownBtn1")
		{
			BtnDown(0);
		}
		if(GimmicName == "DownBtn2")
		{
			BtnDown(1);
		}
		if(GimmicName == "DownBtn3")
		{
			BtnDown(2);
		}
		if(GimmicName == "DownBtn4")
		{
			BtnDown(3);
		}
		if(GimmicName == "UpBtn1")
		{
			BtnUp(0);
		}
		if(GimmicName == "UpBtn2")
		{
			BtnUp(1);
		}
		if(GimmicName == "UpBtn3")
		{
			BtnUp(2);
		}
		if(GimmicName == "UpBtn4")
		{
			BtnUp(3);
		}
		if(GimmicName == "OkBtn")
		{
			StartCoroutine(BtnCheck());
		}
		if(GimmicName == "Dish3")
		{
			StartCoroutine(FishSet());
		}
		if(GimmicName == "Item1")
		{
			GetFishObj.SetActive(false);
		}
	}

	/// <summary>
	/// Runs only when either fish flag is set, so a single UseItem call is enough. The flags are
	/// cleared before the first wait, so tapping the dish again during the sequence does nothing.
	/// The cats animate; after 3 seconds every fish sprite becomes st24_fish2; after 3 more seconds
	/// the first three each get their own sprite and an enabled collider, and the cats stop.
	/// FishSSSprite needs at least three entries.
	/// </summary>
	private IEnumerator FishSet()
	{
		if(FishUseFlg || FishUpFlg)
		{
			FishUseFlg = false;
			FishUpFlg = false;
			IM.UseItemViewDisable("st24_fish1_up");
			FishSSSprite[2].renderer.enabled = true;
			foreach(tk2dSpriteAnimator Ani in CatAnime)
			{
				Ani.Play();
			}
			yield return new WaitForSeconds(3f);
			foreach(tk2dSprite FishSpr in FishSSSprite)
			{
				FishSpr.SetSprite("st24_fish2");
			}
			yield return new WaitForSeconds(3f);
			FishSSSprite[0].SetSprite("st24_fish3a");
			FishSSSprite[0].collider.enabled = true;
			FishSSSprite[1].SetSprite("st24_fish3b");
			FishSSSprite[1].collider.enabled = true;
			FishSSSprite[2].SetSprite("st24_fish3c");
			FishSSSprite[2].collider.enabled = true;
			foreach(tk2dSpriteAnimator Ani in CatAnime)
			{
				Ani.Stop();
			}
		}
	}

	/// <summary>
	/// Steps a dial up and wraps 5 to 1. Values 1 and 2 show mark1, values 3 and 4 show mark2, and
	/// value 5 shows mark3. The even values use an x scale of -1 to mirror the sprite, and the odd
	/// values set the scale back to 1.
	/// </summary>
	private void BtnUp(int Num)
	{
		BtnCnt[Num]++;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == 6)
		{BtnCnt[Num] = 1;}
		if(BtnCnt[Num] == 1)
		{
			TextSprite[Num].SetSprite("st24_mark1");
			TextSprite[Num].transform.localScale = new Vector3(1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark1");
			TextSSSprite[Num].transform.localScale = new Vector3(1, 1, 1);
		}
		if(BtnCnt[Num] == 2)
		{
			TextSprite[Num].SetSprite("st24_mark1");
			TextSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark1");
			TextSSSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
		}
		if(BtnCnt[Num] == 3)
		{
			TextSprite[Num].SetSprite("st24_mark2");
			TextSprite[Num].transform.localScale = new Vector3(1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark2");
			TextSSSprite[Num].transform.localScale = new Vector3(1, 1, 1);
		}
		if(BtnCnt[Num] == 4)
		{
			TextSprite[Num].SetSprite("st24_mark2");
			TextSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark2");
			TextSSSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
		}
		if(BtnCnt[Num] == 5)
		{
			TextSprite[Num].SetSprite("st24_mark3");
			TextSprite[Num].transform.localScale = new Vector3(1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark3");
			TextSSSprite[Num].transform.localScale = new Vector3(1, 1, 1);
		}
	}
	/// <summary>
	/// Steps a dial down and wraps 1 to 5, using the same value-to-sprite mapping as BtnUp.
	/// </summary>
	private void BtnDown(int Num)
	{
		BtnCnt[Num]--;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == 0)
		{BtnCnt[Num] = 5;}
		if(BtnCnt[Num] == 1)
		{
			TextSprite[Num].SetSprite("st24_mark1");
			TextSprite[Num].transform.localScale = new Vector3(1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark1");
			TextSSSprite[Num].transform.localScale = new Vector3(1, 1, 1);			
		}
		if(BtnCnt[Num] == 2)
		{
			TextSprite[Num].SetSprite("st24_mark1");
			TextSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark1");
			TextSSSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
		}
		if(BtnCnt[Num] == 3)
		{
			TextSprite[Num].SetSprite("st24_mark2");
			TextSprite[Num].transform.localScale = new Vector3(1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark2");
			TextSSSprite[Num].transform.localScale = new Vector3(1, 1, 1);
		}
		if(BtnCnt[Num] == 4)
		{
			TextSprite[Num].SetSprite("st24_mark2");
			TextSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark2");
			TextSSSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
		}
		if(BtnCnt[Num] == 5)
		{
			TextSprite[Num].SetSprite("st24_mark3");
			TextSprite[Num].transform.localScale = new Vector3(1, 1, 1);
			TextSSSprite[Num].SetSprite("st24_mark3");
			TextSSSprite[Num].transform.localScale = new Vector3(1, 1, 1);
		}
	}
	/// <summary>
	/// The target 4, 5, 1 reads as mark2 mirrored, then mark3, then mark1 unmirrored. On success
	/// the controls stay locked; on failure they unlock after 0.5 seconds.
	/// </summary>
	private IEnumerator BtnCheck()
	{
		if(BtnCnt[0] == 4 && BtnCnt[1] == 5 && BtnCnt[2] == 1)
		{
			for (int i = 0; i < BtnCnt.Length; i++) 
			{
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(OkLampSprite[0]);
			MyException.Enable(OkLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			DoorObj.Flg(true);
		}
		else
		{
			for (int i = 0; i < BtnCnt.Length; i++) 
			{
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(ErrorLampSprite[0]);
			MyException.Enable(ErrorLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			for (int i = 0; i < BtnCnt.Length; i++) 
			{
				UpBtnObj[i].collider.enabled = true;
				DownbtnObj[i].collider.enabled = true;
			}
			MyException.Disable(ErrorLampSprite[0]);
			MyException.Disable(ErrorLampSprite[1]); 
			MyException.Enable(OKBtnSprite);
		}
	}
	public void BackBtnAction()
	{
		
	}

	public void ItemUseFlgOff(string SpriteName)
	{
		// Clears both fish flags, which drops the fish selection.
		if(SpriteName == "st24_fish1_up")
		{
			FishUseFlg = false;
			FishUpFlg = false;
		}
	}

	/// <summary>
	/// Fades alpha from 1 to 0 over about twice sec of real time, because aTime grows by half of
	/// each frame's time, and then invokes cb.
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
	/// Fades alpha from 0 to 1 in the same way, and a sec of 0 or less skips the loop and calls cb
	/// straight away.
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
