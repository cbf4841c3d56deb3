/*
 * Runs a cats-on-shelves puzzle. ShelfOnSt35 reports each placement and removal through CatNameIn
 * and CatNameOut, which store a cat name per shelf slot in CatCheckName. Three stages are checked
 * in order, gated by DoorFlg, KeyFlg and CatFlg. A four-slot arrangement swaps the shelf set and
 * shows the door, a three-slot arrangement reveals Item1Obj, and a second three-slot arrangement
 * enables SeacretCatObj. The key's selection is a two-flag cycle driven by UseItem and read by
 * DoorAction. GimmicAction dispatches the door, the phone screen and collection of the secret cat,
 * which is saved under PlayerPrefs key "Cat49".
 */
using System.Collections;
using UnityEngine;

//猫の本棚
public class ManagerSt35 : MonoBehaviour
{
public BtnManager BM;
public UiManager UM;
public ItemManager IM;
public Door DoorObj;
public GameObject[] CatObj;
/// <summary>
/// Filled in Start from CatObj's local positions. Each solved stage reparents every cat to Bg1Obj
/// and restores these positions.
/// </summary>
private Vector3[] CatStartPos = new Vector3[12];
public GameObject Bg1Obj;
public GameObject[] ShelfObj;
public GameObject DoorOpenObj;
public GameObject DoorCloseObj;
private bool DoorFlg;
public GameObject Item1Obj;
private bool KeyFlg;
private bool CatFlg;
public GameObject SeacretCatObj;
private bool KeyUseFlg;
private bool KeyUpFlg;

/// <summary>
/// Slots 0-3 hold the cats on Shelf1_1..Shelf4_1, and slots 4-6 hold those on Shelf1_2..Shelf3_2.
/// CatNameOut resets a slot to string.Empty.
/// </summary>
public string[] CatCheckName = new string[7];

public tk2dSprite ScreenUpSprite;
/// <summary>
/// Current phone screen frame, kept in the range 1-3.
/// </summary>
private int ScreenCnt = 1;

	void Start()
	{
		for(int i = 0;i<CatStartPos.Length;i++)
		{
			CatStartPos[i] = CatObj[i].transform.localPosition;
		}
		// The key is written by the "SecretCat" gimmick, so a cat collected in an earlier session
		// stays hidden.
		if(PlayerPrefs.HasKey("Cat49"))
		{
		SeacretCatObj.SetActive(false);
		}
		DoorOpenObj.SetActive(false);
		DoorCloseObj.SetActive(false);
	}

	/// <summary>
	/// Each "key" call advances the flag pair (Use, Up) from (F,F) to (F,T), then (T,T), then back
	/// to (F,F).
	/// </summary>
	void UseItem(string SpriteName)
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

	void GimmicAction(string GimmicName)
	{
		if(GimmicName == "DoorClose")
		{
		DoorAction();
		}
		if(GimmicName == "PhoneUp")
		{
			ScreenChange();
		}
		if(GimmicName == "SecretCat")
		{
		BM.CollectionOn();
		SeacretCatObj.collider.enabled = false;
		PlayerPrefs.SetString("Cat49","Get");
		}
	}

	void ScreenChange()
	{
		// From 3 the counter steps to 4 and wraps to 1, so the sprites cycle st35_screen1, 2, 3,
		// 1.
		ScreenCnt++;
		if(ScreenCnt == 4)
		{
		ScreenCnt = 1;
		}
		ScreenUpSprite.SetSprite("st35_screen" + ScreenCnt);
	}

	void DoorAction()
	{
		// Either flag counts as holding the key. The key view is consumed, both flags are cleared
		// and true is passed to DoorObj.Flg. Without the key the door only runs DoorMove.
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

	public void CatNameIn(string ShelfName,string CatName)
	{
		// Only the first unsolved stage processes a placement. Once DoorFlg is set, the _1 shelves
		// are ignored, and slots 4-6 serve both later stages.
		if(!DoorFlg)
		{
		switch(ShelfName)
		{
			case "Shelf1_1":
			CatCheckName[0] = CatName;
				break;
			case "Shelf2_1":
			CatCheckName[1] = CatName;
				break;
			case "Shelf3_1":
			CatCheckName[2] = CatName;
				break;
			case "Shelf4_1":
			CatCheckName[3] = CatName;
				break;
			default:
				break;
		}
				// Two orders are accepted because Cat5 and Cat6 may swap between slots 1 and 2.
				if(CatCheckName[0] == "Cat3" && CatCheckName[1] == "Cat5" && CatCheckName[2] == "Cat6" && CatCheckName[3] == "Cat7")
				{
						for(int i = 0;i<CatObj.Length;i++)
						{
						CatObj[i].transform.parent = Bg1Obj.transform;
						CatObj[i].transform.localPosition = new Vector3(CatStartPos[i].x,CatStartPos[i].y,CatStartPos[i].z);
						}
						ShelfObj[0].SetActive(false);
						ShelfObj[1].SetActive(true);
						DoorCloseObj.SetActive(true);
						DoorOpenObj.SetActive(true);
						DoorFlg = true;
				}
				else if(CatCheckName[0] == "Cat3" && CatCheckName[1] == "Cat6" && CatCheckName[2] == "Cat5" && CatCheckName[3] == "Cat7")
				{
						for(int i = 0;i<CatObj.Length;i++)
						{
						CatObj[i].transform.parent = Bg1Obj.transform;
						CatObj[i].transform.localPosition = new Vector3(CatStartPos[i].x,CatStartPos[i].y,CatStartPos[i].z);
						}
						ShelfObj[0].SetActive(false);
						ShelfObj[1].SetActive(true);
						DoorCloseObj.SetActive(true);
						DoorOpenObj.SetActive(true);
						DoorFlg = true;
				}
		}
		else if(!KeyFlg)
		{
		switch(ShelfName)
		{
			case "Shelf1_2":
			CatCheckName[4] = CatName;
				break;
			case "Shelf2_2":
			CatCheckName[5] = CatName;
				break;
			case "Shelf3_2":
			CatCheckName[6] = CatName;
				break;
			default:
				break;
		}
				if(CatCheckName[4] == "Cat10" && CatCheckName[5] == "Cat4" && CatCheckName[6] == "Cat9")
				{
						for(int i = 0;i<CatObj.Length;i++)
						{
						CatObj[i].transform.parent = Bg1Obj.transform;
						CatObj[i].transform.localPosition = new Vector3(CatStartPos[i].x,CatStartPos[i].y,CatStartPos[i].z);
						}
						Item1Obj.renderer.enabled = true;
	// Moves Item1Obj to local y 790 over 2 seconds. Its collider is enabled only in the completion
	// callback, so it cannot be clicked in flight.
	Go.to(Item1Obj.transform,2f,new GoTweenConfig().localPosition(new Vector3(Item1Obj.transform.localPosition.x,790,Item1Obj.transform.localPosition.z)).onComplete(
	c => 
	{
		Item1Obj.collider.enabled = true;
	}));
	// Set at once rather than when the tween ends, so the next placement is checked against the
	// third stage.
	KeyFlg = true;
				}
		}
		else if(!CatFlg)
		{
		switch(ShelfName)
		{
			case "Shelf1_2":
			CatCheckName[4] = CatName;
				break;
			case "Shelf2_2":
			CatCheckName[5] = CatName;
				break;
			case "Shelf3_2":
			CatCheckName[6] = CatName;
				break;
			default:
				break;
		}
				if(CatCheckName[4] == "Cat2" && CatCheckName[5] == "Cat1" && CatCheckName[6] == "Cat8")
				{
						for(int i = 0;i<CatObj.Length;i++)
						{
						CatObj[i].transform.parent = Bg1Obj.transform;
						CatObj[i].transform.localPosition = new Vector3(CatStartPos[i].x,CatStartPos[i].y,CatStartPos[i].z);
						}
	MyException.Enable(SeacretCatObj);
	CatFlg = true;
				}
		}
	}

	/// <summary>
	/// Clears the slot whatever stage is active, so a later arrangement check sees the shelf as
	/// empty.
	/// </summary>
	public void CatNameOut(string ShelfName)
	{
		switch(ShelfName)
		{
			case "Shelf1_1":
			CatCheckName[0] = string.Empty;
				break;
			case "Shelf2_1":
			CatCheckName[1] = string.Empty;
				break;
			case "Shelf3_1":
			CatCheckName[2] = string.Empty;
				break;
			case "Shelf4_1":
			CatCheckName[3] = string.Empty;
				break;
			case "Shelf1_2":
			CatCheckName[4] = string.Empty;
				break;
			case "Shelf2_2":
			CatCheckName[5] = string.Empty;
				break;
			case "Shelf3_2":
			CatCheckName[6] = string.Empty;
				break;
			default:
				break;
		}
	}


	public void BackBtnAction()
	{
	}

	/// <summary>
	/// Puts the key back at (F,F), so the next UseItem call starts the cycle again.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName)
	{
		if(SpriteName == "key")
		{
		KeyUseFlg = false;
		KeyUpFlg = false;
		}
	}

	/// <summary>
	/// aTime grows by half of deltaTime, so the fade takes about 2×sec seconds. For example, with
	/// sec=1 the alpha falls from 1 toward 0 over about two seconds. cb then runs once.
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
	/// Mirror of GoAlpha0, with alpha rising as aTime/sec at the same halved rate.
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
