/*
 * Routes tap names to a four-digit code lock, a phone screen and the door. BtnUp and BtnDown keep
 * each digit in BtnCnt and redraw its two label sprites from it. When OK is tapped, BtnCheck
 * compares the digits: on a match it locks the controls and calls DoorObj.Flg(true), and otherwise
 * it shows the error lamps for half a second. ScreenChange has no link to the code and only swaps
 * the screen sprite.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Stage manager for a four-digit dial code. The phone screen cycles through images st14_screen1 to
/// st14_screen3.
/// </summary>
public class ManagerSt14 : MonoBehaviour {

    public BtnManager BM;
    public UiManager UM;
    public ItemManager IM;
    public Door DoorObj;
    public GameObject[] UpBtnObj;
    public GameObject[] DownbtnObj;
    public tk2dSprite[] TextSprite;
    public tk2dSprite[] TextSSSprite;
    /// <summary>
    /// One digit per dial slot, each starting at 0 and always kept between 0 and 9.
    /// </summary>
    private int[] BtnCnt = new int[4];
    public tk2dSprite[] ErrorLampSprite;
    public tk2dSprite[] OkLampSprite;
    public tk2dSprite OKBtnSprite;
    public tk2dSprite ScreenSprite;
    private int ScreenCnt = 1;

	// Use this for initialization
	void Start () {
	
   
	}

    void UseItem(string SpriteName)
    {

    }

    /// <summary>
    /// Names ending in 1 to 4 map to slot indices 0 to 3. Only one branch can match a given name.
    /// </summary>
    void GimmicAction(string GimmicName)
    {
        if (GimmicName == "DoorClose")
        {
            DoorObj.DoorMove();
        }
        if (GimmicName == "DownBtn1")
        {
            BtnDown(0);
        }
        if (GimmicName == "DownBtn2")
        {
            BtnDown(1);
        }
        if (GimmicName == "DownBtn3")
        {
            BtnDown(2);
        }
        if (GimmicName == "DownBtn4")
        {
            BtnDown(3);
        }
        if (GimmicName == "UpBtn1")
        {
            BtnUp(0);
        }
        if (GimmicName == "UpBtn2")
        {
            BtnUp(1);
        }
        if (GimmicName == "UpBtn3")
        {
            BtnUp(2);
        }
        if (GimmicName == "UpBtn4")
        {
            BtnUp(3);
        }
        if (GimmicName == "OkBtn")
        {
            StartCoroutine(BtnCheck());
        }
        if (GimmicName == "PhoneUp")
        {
            ScreenChange();
        }
 
    }
    /// <summary>
    /// ScreenCnt runs 1, 2, 3 and wraps back to 1. It starts at 1, so the first tap shows screen 2.
    /// </summary>
    void ScreenChange()
    {
        ScreenCnt++;
        if (ScreenCnt == 4)
        {
            ScreenCnt = 1;
        }
        // The name is built by concatenation. For example, ScreenCnt 3 gives st14_screen3.
        ScreenSprite.SetSprite("st14_screen" + ScreenCnt);
    }
    /// <summary>
    /// Each digit runs from 0 to 9 and wraps from 10 back to 0. The digit picks the sprite named
    /// st9_no_ followed by the digit.
    /// </summary>
    void BtnUp(int Num)
    {
        // Example: from 9, the increment gives 10, which wraps to 0 and shows st9_no_0. The switch
        // sound plays before the wrap, on every press.
        BtnCnt[Num]++; 
        AudioController.Play("switch01");
        if (BtnCnt[Num] == 10)
        {
            BtnCnt[Num] = 0;
        }

        // Both label sprites always get the same digit image.
        TextSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);
        TextSSSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);


    }

    /// <summary>
    /// Wraps from -1 to 9, so the sprite name always ends in a single digit.
    /// </summary>
    void BtnDown(int Num)
    {
        BtnCnt[Num]--;
        AudioController.Play("switch01");
        if (BtnCnt[Num] == -1)
        {
            BtnCnt[Num] = 9;
        }

        TextSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);
        TextSSSprite[Num].SetSprite("st9_no_" + BtnCnt[Num]);


    }

    IEnumerator BtnCheck()
    {


        // The door opens only for the exact code 1, 5, 0, 2.
        if(BtnCnt[0] == 1 && BtnCnt[1] == 5 && BtnCnt[2] == 0 && BtnCnt[3] == 2)
        {
            // Success turns off every up/down collider and the OK collider, and nothing in this
            // class turns them on again.
            for (int i = 0; i < BtnCnt.Length; i++)
            {
                UpBtnObj[i].collider.enabled = false;
                DownbtnObj[i].collider.enabled = false;
            }
            OkLampSprite[0].Enable();
            OkLampSprite[1].Enable();
            OKBtnSprite.collider.enabled = false;
            DoorObj.Flg(true);
            

        }
        else
        {
            // A wrong code leaves the digits as they were entered, so only the wrong ones need
            // changing.
            for (int i = 0; i < BtnCnt.Length; i++)
            {
                UpBtnObj[i].collider.enabled = false;
                DownbtnObj[i].collider.enabled = false;
            }
            ErrorLampSprite[0].Enable();
            ErrorLampSprite[1].Enable();
            OKBtnSprite.collider.enabled = false;
            yield return new WaitForSeconds(0.5f);

            for (int i = 0; i < BtnCnt.Length; i++)
            {
                UpBtnObj[i].collider.enabled = true;
                DownbtnObj[i].collider.enabled = true;
            }
            ErrorLampSprite[0].Disable();
            ErrorLampSprite[1].Disable();
            OKBtnSprite.Enable();
        }
    }

    public void BackBtnAction()
    {
        
    }

    public void ItemUseFlgOff(string SpriteName)
    {
       
    }

    /// <summary>
    /// As in GoAlpha255, a sec of 0 or less skips the loop and cb runs at once. Otherwise the fade
    /// takes about twice sec because deltaTime is halved.
    /// </summary>
    public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
    {

        float aTime = 0f;
        while (aTime < sec)
        {
            aTime = aTime + Time.deltaTime / 2;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
            yield return 0;
        }

        if (cb != null) cb();
        yield return 0;
    }
    public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
    {

        float aTime = 0f;
        while (aTime < sec)
        {

            aTime = aTime + Time.deltaTime / 2;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
            yield return 0;
        }

        if (cb != null) cb();
        yield return 0;
    }
}
