/*
 * Routes item uses and tap names to two separate puzzles that share only the door. UseItem keeps a
 * raised flag and a used flag for each food, and ItemUseFlgOff clears them. The Food*SetAction
 * methods read those flags when a dish is tapped, count the placements in FoodSetCnt and start
 * FoodCheck once the count reaches 4. The up/down buttons change BtnCnt and its label sprites, and
 * BtnCheck reads BtnCnt when OK is tapped. On a match it calls DoorObj.Flg(true). GoAlpha0 and
 * GoAlpha255 are fade coroutines that nothing in this class starts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Stage manager with two puzzles. The first is a four-slot food code set with up/down buttons. The
/// second places one food per dish for four cats.
/// </summary>
public class ManagerSt12 : MonoBehaviour
{
    public BtnManager BM;
    public UiManager UM;
    public ItemManager IM;
    public Door DoorObj;
    /// <summary>
    /// Up and down button objects for each code slot. BtnCheck indexes them 0 to 3 through
    /// BtnCnt.Length, so each array needs at least four entries.
    /// </summary>
    public GameObject[] UpBtnObj;
    public GameObject[] DownbtnObj;
    /// <summary>
    /// Both label sprites of a slot always receive the same sprite name, so they always show the
    /// same food.
    /// </summary>
    public tk2dSprite[] TextSprite;
    public tk2dSprite[] TextSSSprite;
    /// <summary>
    /// Each slot holds a food index: 0 is cat food, 1 fish, 2 meat and 3 milk. The index selects
    /// the sprite shown in BtnUp and BtnDown.
    /// </summary>
    private int[] BtnCnt = new int[4];
    public tk2dSprite[] ErrorLampSprite;
    public tk2dSprite[] OkLampSprite;
    public tk2dSprite OKBtnSprite;
    /// <summary>
    /// A dish treats a food as held when either its raised flag or its used flag is set.
    /// </summary>
    private bool CatFoodUseFlg;
    private bool CatFoodUpFlg;
    private bool FishUseFlg;
    private bool FishUpFlg;
    private bool MeatUseFlg;
    private bool MeatUpFlg;
    private bool MilkUseFlg;
    private bool MilkUpFlg;
    /// <summary>
    /// CatAnime, CatSprite, FoodSprite and DishObj share the dish index 0 to 3. FoodCheck's reset
    /// loop runs to DishObj.Length and uses that index in FoodSprite and CatSprite too, so those
    /// need at least as many entries.
    /// </summary>
    public tk2dSpriteAnimator[] CatAnime;
    public tk2dSprite[] CatSprite;
    /// <summary>
    /// Number of food placements in the current round. FoodCheck sets it back to 0.
    /// </summary>
    private int FoodSetCnt;
    public tk2dSprite[] FoodSprite;
    public GameObject[] DishObj;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Same two-step toggle for each of the four foods. The sprite name is compared against each
    /// food independently, so exactly one food's flags change per call.
    /// </summary>
    void UseItem(string SpriteName)
    {
        // Example for cat food: the first use sets CatFoodUpFlg, the second sets CatFoodUseFlg,
        // the third clears both, and the cycle then repeats.
        if (SpriteName == "st10_catfood_up")
        {
            if (!CatFoodUseFlg)
            {
                if (!CatFoodUpFlg)
                {
                    CatFoodUpFlg = true;
                }
                else
                {
                    CatFoodUseFlg = true;
                }
            }
            else
            {
                if (CatFoodUpFlg)
                {
                    CatFoodUseFlg = false;
                    CatFoodUpFlg = false;
                }
            }
        }
        if (SpriteName == "st12_fish_up")
        {
            if (!FishUseFlg)
            {
                if (!FishUpFlg)
                {
                    FishUpFlg = true;
                }
                else
                {
                    FishUseFlg = true;
                }
            }
            else
            {
                if (FishUpFlg)
                {
                    FishUseFlg = false;
                    FishUpFlg = false;
                }
            }
        }
        if (SpriteName == "st12_meat_up")
        {
            if (!MeatUseFlg)
            {
                if (!MeatUpFlg)
                {
                    MeatUpFlg = true;
                }
                else
                {
                    MeatUseFlg = true;
                }
            }
            else
            {
                if (MeatUpFlg)
                {
                    MeatUseFlg = false;
                    MeatUpFlg = false;
                }
            }
        }
        if (SpriteName == "st12_milk_up")
        {
            if (!MilkUseFlg)
            {
                if (!MilkUpFlg)
                {
                    MilkUpFlg = true;
                }
                else
                {
                    MilkUseFlg = true;
                }
            }
            else
            {
                if (MilkUpFlg)
                {
                    MilkUseFlg = false;
                    MilkUpFlg = false;
                }
            }
        }
    }
    /// <summary>
    /// Each name is compared in turn. The names all differ, so at most one branch runs per call.
    /// Button and dish names end in 1 to 4 and map to indices 0 to 3.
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
            // Running the check as a coroutine lets the error branch wait half a second without
            // holding up the frame.
            StartCoroutine(BtnCheck());
        }
        if (GimmicName == "Dish1")
        {
            Food1SetAction();
        }
        if (GimmicName == "Dish2")
        {
            Food2SetAction();
        }
        if (GimmicName == "Dish3")
        {
            Food3SetAction();
        }
        if (GimmicName == "Dish4")
        {
            Food4SetAction();
        }

    }

    /// <summary>
    /// Puts the held food on dish 1 and disables that dish, so each dish is filled once per round.
    /// Every food whose flags are set adds to FoodSetCnt. When the count reaches 4, the round is
    /// judged.
    /// </summary>
    void Food1SetAction()
    {
        // When no food is held, none of these branches runs. The count stays the same, the dish
        // collider stays on and nothing is judged.
        if (CatFoodUseFlg || CatFoodUpFlg)
        {
            // The count tracks placements, not particular dishes, so the four dishes can be filled
            // in any order.
            FoodSetCnt++;
            FoodSprite[0].renderer.enabled = true;
            FoodSprite[0].SetSprite("food1");
            DishObj[0].collider.enabled = false;
        }
        // If several foods have flags set, every matching branch runs. Each one adds to
        // FoodSetCnt, and the last one sets the dish sprite, so milk overrides meat, which
        // overrides fish, which overrides cat food.
        if (FishUseFlg || FishUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[0].renderer.enabled = true;
            FoodSprite[0].SetSprite("st12_dish_fish");
            DishObj[0].collider.enabled = false;
        }
        if (MeatUseFlg || MeatUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[0].renderer.enabled = true;
            FoodSprite[0].SetSprite("st12_dish_meat");
            DishObj[0].collider.enabled = false;
        }
        if (MilkUseFlg || MilkUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[0].renderer.enabled = true;
            FoodSprite[0].SetSprite("st12_dish_milk");
            DishObj[0].collider.enabled = false;
        }


        // The test is equality with 4, so only the tap that brings the count to exactly 4 starts
        // FoodCheck. Example: with three dishes filled the count is 3, and the fourth placement
        // makes it 4.
        if (FoodSetCnt == 4)
        {
            StartCoroutine(FoodCheck());
        }
    }
    /// <summary>
    /// Same as Food1SetAction for dish 2, using index 1.
    /// </summary>
    void Food2SetAction()
    {
        if (CatFoodUseFlg || CatFoodUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[1].renderer.enabled = true;
            FoodSprite[1].SetSprite("food1");
            DishObj[1].collider.enabled = false;
        }
        if (FishUseFlg || FishUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[1].renderer.enabled = true;
            FoodSprite[1].SetSprite("st12_dish_fish");
            DishObj[1].collider.enabled = false;
        }
        if (MeatUseFlg || MeatUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[1].renderer.enabled = true;
            FoodSprite[1].SetSprite("st12_dish_meat");
            DishObj[1].collider.enabled = false;
        }
        if (MilkUseFlg || MilkUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[1].renderer.enabled = true;
            FoodSprite[1].SetSprite("st12_dish_milk");
            DishObj[1].collider.enabled = false;
        }

        if (FoodSetCnt == 4)
        {
            StartCoroutine(FoodCheck());
        }

    }
    /// <summary>
    /// Same as Food1SetAction for dish 3, using index 2.
    /// </summary>
    void Food3SetAction()
    {
        if (CatFoodUseFlg || CatFoodUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[2].renderer.enabled = true;
            FoodSprite[2].SetSprite("food1");
            DishObj[2].collider.enabled = false;
        }
        if (FishUseFlg || FishUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[2].renderer.enabled = true;
            FoodSprite[2].SetSprite("st12_dish_fish");
            DishObj[2].collider.enabled = false;
        }
        if (MeatUseFlg || MeatUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[2].renderer.enabled = true;
            FoodSprite[2].SetSprite("st12_dish_meat");
            DishObj[2].collider.enabled = false;
        }
        if (MilkUseFlg || MilkUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[2].renderer.enabled = true;
            FoodSprite[2].SetSprite("st12_dish_milk");
            DishObj[2].collider.enabled = false;
        }


        if (FoodSetCnt == 4)
        {
            StartCoroutine(FoodCheck());
        }

    }
    /// <summary>
    /// Same as Food1SetAction for dish 4, using index 3.
    /// </summary>
    void Food4SetAction()
    {
        if (CatFoodUseFlg || CatFoodUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[3].renderer.enabled = true;
            FoodSprite[3].SetSprite("food1");
            DishObj[3].collider.enabled = false;
        }
        if (FishUseFlg || FishUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[3].renderer.enabled = true;
            FoodSprite[3].SetSprite("st12_dish_fish");
            DishObj[3].collider.enabled = false;
        }
        if (MeatUseFlg || MeatUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[3].renderer.enabled = true;
            FoodSprite[3].SetSprite("st12_dish_meat");
            DishObj[3].collider.enabled = false;
        }
        if (MilkUseFlg || MilkUpFlg)
        {
            FoodSetCnt++;
            FoodSprite[3].renderer.enabled = true;
            FoodSprite[3].SetSprite("st12_dish_milk");
            DishObj[3].collider.enabled = false;
        }


        // Whichever dish is filled last starts the judging. That is why each dish method repeats
        // this check.
        if (FoodSetCnt == 4)
        {
            StartCoroutine(FoodCheck());
        }

    }

    /// <summary>
    /// Plays the animation of each cat that got its expected food. Dish 1 expects fish, dish 2 cat
    /// food, dish 3 milk and dish 4 meat. Wrong dishes stay still.
    /// </summary>
    IEnumerator FoodCheck()
    {

        // The check reads the sprite name now on the dish, not the food flags. Example: dish 1
        // showing st12_dish_fish and dish 2 showing st12_dish_meat plays CatAnime[0] only.
        if (FoodSprite[0].GetCurrentSpriteDef().name == "st12_dish_fish")
        {
            CatAnime[0].Play();
        }
        if (FoodSprite[1].GetCurrentSpriteDef().name == "food1")
        {
            CatAnime[1].Play();
        }
        if (FoodSprite[2].GetCurrentSpriteDef().name == "st12_dish_milk")
        {
            CatAnime[2].Play();
        }
        if (FoodSprite[3].GetCurrentSpriteDef().name == "st12_dish_meat")
        {
            CatAnime[3].Play();
        }

        // The same name checks run again after two seconds, so only the animations that were
        // started get stopped.
        yield return new WaitForSeconds(2f);
        if (FoodSprite[0].GetCurrentSpriteDef().name == "st12_dish_fish")
        {
            CatAnime[0].Stop();
        }
        if (FoodSprite[1].GetCurrentSpriteDef().name == "food1")
        {
            CatAnime[1].Stop();
        }
        if (FoodSprite[2].GetCurrentSpriteDef().name == "st12_dish_milk")
        {
            CatAnime[2].Stop();
        }
        if (FoodSprite[3].GetCurrentSpriteDef().name == "st12_dish_meat")
        {
            CatAnime[3].Stop();
        }
        // Every round ends by resetting all dishes and cat sprites. This happens whether or not
        // the foods matched.
        FoodSetCnt = 0;
        // FoodSprite renderers are hidden but keep their sprite names. In the next round, each
        // placement sets the dish sprite again before the renderer is shown.
        for (int i = 0; i < DishObj.Length; i++)
        {
            // Turning every dish collider back on is what lets a new round of placements begin.
            DishObj[i].collider.enabled = true;
            FoodSprite[i].renderer.enabled = false;
            CatSprite[i].SetSprite("cat35_1");
        }
    }

    /// <summary>
    /// Cycles the slot forward through indices 0 to 3, wrapping from 4 back to 0. The sound plays
    /// on every press.
    /// </summary>
    void BtnUp(int Num)
    {
        // The order is increment, sound, wrap, then sprite. Example: from 3, a press gives 4,
        // which becomes 0 and shows the cat food label.
        BtnCnt[Num]++;
        AudioController.Play("switch01");
        if (BtnCnt[Num] == 4)
        {
            BtnCnt[Num] = 0;
        }

        // The label sprite names are the same strings that UseItem and ItemUseFlgOff compare
        // against, so each code index pairs with one food item.
        if (BtnCnt[Num] == 0)
        {
            TextSprite[Num].SetSprite("st10_catfood_up");
            TextSSSprite[Num].SetSprite("st10_catfood_up");
        }
        if (BtnCnt[Num] == 1)
        {
            TextSprite[Num].SetSprite("st12_fish_up");
            TextSSSprite[Num].SetSprite("st12_fish_up");
        }
        if (BtnCnt[Num] == 2)
        {
            TextSprite[Num].SetSprite("st12_meat_up");
            TextSSSprite[Num].SetSprite("st12_meat_up");
        }
        if (BtnCnt[Num] == 3)
        {
            TextSprite[Num].SetSprite("st12_milk_up");
            TextSSSprite[Num].SetSprite("st12_milk_up");
        }


    }

    /// <summary>
    /// Cycles the slot backward, wrapping from -1 to 3, so the value always stays within 0 to 3.
    /// </summary>
    void BtnDown(int Num)
    {
        // Example: from 0, a press gives -1, which becomes 3 and shows the milk label.
        BtnCnt[Num]--;
        AudioController.Play("switch01");
        if (BtnCnt[Num] == -1)
        {
            BtnCnt[Num] = 3;
        }

        if (BtnCnt[Num] == 0)
        {
            TextSprite[Num].SetSprite("st10_catfood_up");
            TextSSSprite[Num].SetSprite("st10_catfood_up");
        }
        if (BtnCnt[Num] == 1)
        {
            TextSprite[Num].SetSprite("st12_fish_up");
            TextSSSprite[Num].SetSprite("st12_fish_up");
        }
        if (BtnCnt[Num] == 2)
        {
            TextSprite[Num].SetSprite("st12_meat_up");
            TextSSSprite[Num].SetSprite("st12_meat_up");
        }
        if (BtnCnt[Num] == 3)
        {
            TextSprite[Num].SetSprite("st12_milk_up");
            TextSSSprite[Num].SetSprite("st12_milk_up");
        }


    }

    /// <summary>
    /// The expected code is fish, cat food, milk, meat, matching the index order listed on BtnCnt.
    /// </summary>
    IEnumerator BtnCheck()
    {


        // Example: BtnCnt holding 1, 0, 3, 2 passes. Any other combination takes the error branch.
        if (BtnCnt[0] == 1 && BtnCnt[1] == 0 && BtnCnt[2] == 3 && BtnCnt[3] == 2)
        {
            // On success every up/down collider and the OK collider are turned off, and nothing in
            // this class turns them on again, so a solved code stays fixed.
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
            // A wrong entry leaves BtnCnt unchanged, so the player corrects the current code
            // instead of starting again from cat food in every slot.
            for (int i = 0; i < BtnCnt.Length; i++)
            {
                UpBtnObj[i].collider.enabled = false;
                DownbtnObj[i].collider.enabled = false;
            }
            ErrorLampSprite[0].Enable();
            ErrorLampSprite[1].Enable();
            OKBtnSprite.collider.enabled = false;
            // The up/down buttons and the OK button stay off for half a second while the error
            // lamps are lit.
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

    public void BackBtnAction() {
    }

    /// <summary>
    /// Clears the named food's raised and used flags, so later dish taps no longer place it until
    /// UseItem raises it again. A name that matches no food changes nothing.
    /// </summary>
    public void ItemUseFlgOff(string SpriteName)
    {
        if (SpriteName == "st10_catfood_up")
        {
            CatFoodUseFlg = false;
            CatFoodUpFlg = false;
        }
        if (SpriteName == "st12_fish_up")
        {
            FishUseFlg = false;
            FishUpFlg = false;
        }
        if (SpriteName == "st12_meat_up")
        {
            MeatUseFlg = false;
            MeatUpFlg = false;
        }
        if (SpriteName == "st12_milk_up")
        {
            MilkUseFlg = false;
            MilkUpFlg = false;
        }
    }

    /// <summary>
    /// When sec is 0 or less the loop never runs, so there is no division by sec, and cb runs on
    /// the first step.
    /// </summary>
    public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
    {

        float aTime = 0f;
        while (aTime < sec)
        {
            // Example: with sec = 1 at 60 frames per second, each frame adds about 0.0083, so the
            // fade takes about 120 frames.
            aTime = aTime + Time.deltaTime / 2;
            // Alpha is (sec - aTime) / sec. For example, sec = 1 and aTime = 0.25 give alpha 0.75.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
            yield return 0;
        }

        // cb runs once, one frame after the last alpha change, and is skipped when null.
        if (cb != null) cb();
        yield return 0;
    }
    public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
    {

        float aTime = 0f;
        while (aTime < sec)
        {

            aTime = aTime + Time.deltaTime / 2;
            // Alpha rises as aTime / sec. For example, sec = 2 and aTime = 0.5 give 0.25, and even
            // the first frame is already slightly above 0.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
            yield return 0;
        }

        if (cb != null) cb();
        yield return 0;
    }
}
