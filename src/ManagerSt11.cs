/*
 * Runs the puzzle logic for one scene, where string gimmick names trigger a door, a left/right
 * button code and a cat that reacts to the fox-tail item. Button presses fill BtnNum in order,
 * using BtnCnt as the next slot. BtnCheck then either locks the panel and calls DoorObj.Flg(true),
 * or clears the code and flashes the error lamps for one second. UseItem and ItemUseFlgOff share
 * the two fox-tail flags that CatAction reads. The two fade coroutines ramp a sprite's alpha down
 * or up.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt11 : MonoBehaviour
{
    public BtnManager BM;
    public UiManager UM;
    public ItemManager IM;
    public Door DoorObj;
    public tk2dSprite[] BtnSprite;
    /// <summary>
    /// Number of presses recorded so far, from 0 to 5, which is also the index of the next free
    /// slot in BtnNum.
    /// </summary>
    private int BtnCnt;
    public tk2dSprite[] ErrorLampSprite;
    public tk2dSprite[] OkLampSprite;
    public tk2dSprite OKBtnSprite;
    /// <summary>
    /// Holds the entered code, with 1 for left, 2 for right and 0 for a slot not yet pressed.
    /// </summary>
    private int[] BtnNum = new int[5];
    private bool FoxTailUseFlg;
    private bool FoxTailUpFlg;
    public Animation CatUpEyesAnime;
    public Animation SleepAnime;
    public Animation FoxTailAnime;

    // Use this for initialization
    void Start()
    {

    }

    void UseItem(string SpriteName)
    {
        // Each call with this sprite moves the flags one step through a cycle: neither set, then
        // Up only, then Up and Use, then both cleared. Any other sprite name changes nothing.
        if (SpriteName == "st5_foxtail1")
        {
            if (!FoxTailUseFlg)
            {
                if (!FoxTailUpFlg)
                {
                    FoxTailUpFlg = true;
                }
                else
                {
                    FoxTailUseFlg = true;
                }
            }
            else
            {
                if (FoxTailUpFlg)
                {
                    FoxTailUseFlg = false;
                    FoxTailUpFlg = false;
                }
            }
        }

    }

    void GimmicAction(string GimmicName)
    {
        if (GimmicName == "DoorClose")
        {
            DoorObj.DoorMove();
        }
        if (GimmicName == "OkBtn")
        {
            StartCoroutine(BtnCheck());
        }
        if (GimmicName == "CatUp")
        {
            StartCoroutine(CatAction());
        }

        if (GimmicName == "BtnLeft")
        {
            BtnAction(1);
        }
        if (GimmicName == "BtnRight")
        {
            BtnAction(2);
        }
    }

    void BtnAction(int Num)
    {
        AudioController.Play("switch01");

        // Presses after the fifth are ignored until a failed check resets the count.
        if (BtnCnt < 5)
        {
            if (Num == 1)
            {
                BtnCnt++;
                BtnNum[BtnCnt - 1] = 1;
            }
            else if (Num == 2)
            {
                BtnCnt++;
                BtnNum[BtnCnt - 1] = 2;
            }
        }

    }

    IEnumerator BtnCheck()
    {


        // The code is right, right, left, right, left. If fewer than five presses were made, the
        // unused slots still hold 0, so the check fails.
        if (BtnNum[0] == 2 && BtnNum[1] == 2 && BtnNum[2] == 1 && BtnNum[3] == 2 && BtnNum[4] == 1)
        {
            // On success the buttons stay disabled and the OK collider stays off, so the panel
            // can't be used again.
            for (int i = 0; i < BtnSprite.Length; i++)
            {
                BtnSprite[i].Disable();
            }
            OkLampSprite[0].Enable();
            OkLampSprite[1].Enable();
            OKBtnSprite.collider.enabled = false;
            DoorObj.Flg(true);


        }
        else
        {
            // The code is cleared before the one-second wait, so the next attempt starts again
            // from slot 0.
            BtnCnt = 0;
            for (int i = 0; i < BtnNum.Length; i++)
            {
                BtnNum[i] = 0;
            }
            for (int i = 0; i < BtnSprite.Length; i++)
            {
                BtnSprite[i].Disable();
            }
            ErrorLampSprite[0].Enable();
            ErrorLampSprite[1].Enable();
            // The OK collider stays off while the error lamps are lit, so no new check can start
            // during the flash.
            OKBtnSprite.collider.enabled = false;
            yield return new WaitForSeconds(1f);
            ErrorLampSprite[0].Disable();
            ErrorLampSprite[1].Disable();
            OKBtnSprite.collider.enabled = true;

            for (int i = 0; i < BtnSprite.Length; i++)
            {
                BtnSprite[i].Enable();
            }
        }
    }

    IEnumerator CatAction()
    {
        // Either fox-tail state is enough. With neither flag set, the cat does nothing.
        if (FoxTailUseFlg || FoxTailUpFlg)
        {
            // Turning the collider off keeps the cat from being triggered again until the
            // five-second wake period ends.
            CatUpEyesAnime.collider.enabled = false;
            FoxTailAnime.gameObject.SetActive(true);
            FoxTailAnime.Play();
            yield return new WaitForSeconds(1f);
            FoxTailAnime.Stop();
            FoxTailAnime.gameObject.SetActive(false);
            SleepAnime.Stop();
            SleepAnime.gameObject.SetActive(false);
            CatUpEyesAnime.Play();
            // The cat stays awake for five seconds, then the sleep animation resumes and the
            // collider is turned back on.
            yield return new WaitForSeconds(5f);
            SleepAnime.Play();
            SleepAnime.gameObject.SetActive(true);
            CatUpEyesAnime.collider.enabled = true;
        }


    }

    public void BackBtnAction()
    {


    }

    public void ItemUseFlgOff(string SpriteName)
    {
        if (SpriteName == "st5_foxtail1")
        {
            FoxTailUseFlg = false;
            FoxTailUpFlg = false;
        }
    }



    /// <summary>
    /// Time advances at half of deltaTime, so the fade lasts about 2 * sec seconds. Alpha runs from
    /// 1 to 0 whatever sec is.
    /// </summary>
    public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
    {

        float aTime = 0f;
        while (aTime < sec)
        {
            // With sec = 1 at 60 fps (deltaTime about 0.0167), aTime grows by about 0.0083 per
            // frame, so the loop runs about 120 frames.
            aTime = aTime + Time.deltaTime / 2;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
            yield return 0;
        }

        // The callback runs once after the loop. Passing null skips it.
        if (cb != null) cb();
        yield return 0;
    }
    public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
    {

        float aTime = 0f;
        while (aTime < sec)
        {

            aTime = aTime + Time.deltaTime / 2;
            // This mirrors GoAlpha0, with alpha rising from near 0 to 1 over about 2 * sec
            // seconds.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
            yield return 0;
        }

        if (cb != null) cb();
        yield return 0;
    }
}
