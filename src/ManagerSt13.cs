/*
 * Runs one scene's puzzles. Each tap on one of three cat sprites moves it through a side, front
 * and mirrored-side pose. When the poses reach side, front, mirrored side in order, the door flag
 * is set and SecretFlg opens the boots. Three boots animations after that swap the boots for a
 * secret cat. Tapping the secret cat stores "Cat43" in PlayerPrefs, which stops the boots from
 * working again. BootsIn's collision handler calls BootsCatInAction to swap the draggable cat for
 * the third sprite.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt13 : MonoBehaviour {

    public BtnManager BM;
    public UiManager UM;
    public ItemManager IM;
    public Door DoorObj;
    public GameObject MoveCatObj;
    public GameObject BootsObj;
    public tk2dSprite[] BootsCatSprite;
    private bool SecretFlg;
    /// <summary>
    /// Counts completed boots animations. The secret cat appears when this reaches exactly 3.
    /// </summary>
    private int BootsCnt;
    public GameObject SecretCatObj;
    public Animation BootsAnime;
    /// <summary>
    /// Pose index for each cat, from 0 to 2, in the same order as BootsCatSprite.
    /// </summary>
    private int[] CatChangeCnt = new int[3];

	// Use this for initialization
	void Start () {
	
    
	}

    void UseItem(string SpriteName)
    {
        
    }

    void GimmicAction(string GimmicName)
    {
        if (GimmicName == "DoorClose")
        {
            DoorObj.DoorMove();
        }
        if (GimmicName == "BootsCat1")
        {
            CatChangeAction(0);
        }
        if (GimmicName == "BootsCat2")
        {
            CatChangeAction(1);
        }
        if (GimmicName == "BootsCat3")
        {
            CatChangeAction(2);
        }
        if (GimmicName == "Boots3")
        {
            StartCoroutine(CatShoesAction());
        }
        if (GimmicName == "SecretCat")
        {
            BM.CollectionOn();
            SecretCatObj.collider.enabled = false;
            // CatShoesAction checks only whether this key exists, not its value.
            PlayerPrefs.SetString("Cat43", "Get");
        }
    }

    IEnumerator CatShoesAction()
    {
        // This runs only after the cat puzzle is solved and before Cat43 is saved. Otherwise a
        // boots tap does nothing.
        if (SecretFlg && !PlayerPrefs.HasKey("Cat43"))
        {
            BootsAnime.Play();
            yield return new WaitForSeconds(1f);
            // The count rises only after the one-second wait, so the third finished animation is
            // the one that swaps the boots.
            BootsCnt++;
            if (BootsCnt == 3)
            {
                BootsObj.SetActive(false);
                SecretCatObj.SetActive(true);
            }
        }
    }
    void CatChangeAction(int Num)
    {
        // The index wraps from 2 back to 0. For example, four taps starting from 0 leave it at 1,
        // the front pose.
        CatChangeCnt[Num]++;
        if (CatChangeCnt[Num] == 3)
        {
            CatChangeCnt[Num] = 0;
        }

        if (CatChangeCnt[Num] == 0)
        {
            BootsCatSprite[Num].transform.localScale = new Vector3(1, 1, 1);
            BootsCatSprite[Num].SetSprite("st13_cat_side");
        }
        if (CatChangeCnt[Num] == 1)
        {
            BootsCatSprite[Num].SetSprite("st13_cat_front");
        }
        if (CatChangeCnt[Num] == 2)
        {
            BootsCatSprite[Num].transform.localScale = new Vector3(-1, 1, 1);
            BootsCatSprite[Num].SetSprite("st13_cat_side");
        }

        // The target is cat 0 at 0, cat 1 at 1 and cat 2 at 2, for example 0, 1 and 2 taps from
        // the start. The check runs after every tap, and turning off the colliders freezes the
        // solved poses.
        if (CatChangeCnt[0] == 0 && CatChangeCnt[1] == 1 && CatChangeCnt[2] == 2)
        {
            for (int i = 0; i < BootsCatSprite.Length; i++)
            {
                BootsCatSprite[i].collider.enabled = false;
            }
            DoorObj.Flg(true);
            SecretFlg = true;
        }

    }

    public void BootsCatInAction()
    {
        // Hides the draggable cat and shows the third pose sprite, which CatChangeAction(2) then
        // controls.
        MoveCatObj.SetActive(false);
        BootsCatSprite[2].gameObject.SetActive(true);
    }

    public void BackBtnAction()
    {

    }

    public void ItemUseFlgOff(string SpriteName)
    {
       
    }


    /// <summary>
    /// This is the same fade as ManagerSt11.GoAlpha0, lasting about 2 * sec seconds.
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
