/*
 * Runs a lever puzzle. GimmicAction sends the four Memori gimmick names to MemoriAction with
 * indices 0 to 3 and passes DoorClose to the door. MemoriAction moves one lever and its LeverSSObj
 * partner, updates that lever's count, then checks all four counts against the solution. GoAlpha0
 * and GoAlpha255 are coroutines that fade a sprite's alpha and then run an optional callback.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt4 : MonoBehaviour
{
public BtnManager BM;

public UiManager UM;
public ItemManager IM;
public Door DoorObj;

public GameObject[] MemoriObj;
public GameObject[] LeverObj;
public GameObject[] LeverSSObj;

/// <summary>
/// Each lever moves 50 units per step between -1 and 1; LeverFlg sets the direction of the next
/// step.
/// </summary>
bool[] LeverFlg = new bool[4];
/// <summary>
/// Every count starts at 0, the middle of the range. LeverObj and LeverSSObj are indexed 0 to 3, so
/// each needs four entries.
/// </summary>
int[] LeverCnt = new int[4];

	void Start()
	{
	}

	void UseItem(string SpriteName)
	{
	}

	void GimmicAction(string GimmicName)
	{
		if(GimmicName == "Memori1")
		{
			MemoriAction(0);
		}
		if(GimmicName == "Memori2")
		{
			MemoriAction(1);
		}
		if(GimmicName == "Memori3")
		{
			MemoriAction(2);
		}
		if(GimmicName == "Memori4")
		{
			MemoriAction(3);
		}
		if(GimmicName == "DoorClose")
		{
		DoorObj.DoorMove();
		}
	}
	void MemoriAction(int Num)
	{
	AudioController.Play("switch01");
		// From -1 or 0 a press moves right, and reaching 1 turns it around.
		if(!LeverFlg[Num])
		{
		LeverCnt[Num] += 1;
		// The lever and its LeverSSObj partner shift by the same 50 units, so they stay lined up.
		LeverObj[Num].transform.localPosition = new Vector3(LeverObj[Num].transform.localPosition.x + 50,LeverObj[Num].transform.localPosition.y,LeverObj[Num].transform.localPosition.z);
		LeverSSObj[Num].transform.localPosition = new Vector3(LeverSSObj[Num].transform.localPosition.x + 50,LeverSSObj[Num].transform.localPosition.y,LeverSSObj[Num].transform.localPosition.z);
			if(LeverCnt[Num] == 1)
			{
			LeverFlg[Num] = true;
			}
		}
		else if(LeverFlg[Num])
		{
		LeverCnt[Num] -= 1;
		LeverObj[Num].transform.localPosition = new Vector3(LeverObj[Num].transform.localPosition.x - 50,LeverObj[Num].transform.localPosition.y,LeverObj[Num].transform.localPosition.z);
		LeverSSObj[Num].transform.localPosition = new Vector3(LeverSSObj[Num].transform.localPosition.x - 50,LeverSSObj[Num].transform.localPosition.y,LeverSSObj[Num].transform.localPosition.z);
			// Reaching -1 turns it around again, so the cycle is 0, 1, 0, -1, 0, 1.
			if(LeverCnt[Num] == -1)
			{
			LeverFlg[Num] = false;
			}
		}
		// The solution is levers at 1, 0, -1, -1; solving disables all levers, leaves the board
		// view and unlocks the door.
		if(LeverCnt[0] == 1 && LeverCnt[1] == 0 && LeverCnt[2] == -1 && LeverCnt[3] == -1 )
		{
		for(int i = 0;i<MemoriObj.Length;i++)
		{
			MemoriObj[i].collider.enabled = false;
		}
		BM.BackBtnOnMouseDown("Board");
		DoorObj.Flg(true);
		}
	}

	public void BackBtnAction()
	{
	}

	public void ItemUseFlgOff(string SpriteName)
	{

	}

	public IEnumerator GoAlpha0(tk2dSprite sprite,float sec,System.Action cb)
	{
		float aTime = 0f;
		while (aTime < sec)
		{
			aTime += Time.deltaTime / 2.0f;
			// Alpha is (sec - aTime) / sec. With sec 1 and a deltaTime of 0.1, aTime grows by 0.05
			// per frame, so the first frame sets alpha 0.95.
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,(sec - aTime) / sec);
			yield return 0;
		}
		if (cb != null) cb();
		yield return 0;
	}
	
	public IEnumerator GoAlpha255(tk2dSprite sprite,float sec,System.Action cb)
	{
		float aTime = 0f;

		while (aTime < sec)
		{
			aTime += Time.deltaTime / 2.0f;
			// With sec 2 and a deltaTime of 0.1, each frame adds 0.05 to aTime, so alpha reaches
			// full after about 40 frames.
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,aTime / sec);
			yield return 0;
		}
		if (cb != null) cb();
		yield return 0;
	}

}
