using System;
using UnityEngine;

public static partial class Scenes
{
	static void st0()
	{
		StageParts s = Frame();
		s.Stage<ManagerSt0>();
	}

	static void st1()
	{
		StageParts s = Frame();
		ManagerSt1 m = s.Stage<ManagerSt1>();
		// Unlike EatCat, this clip carries the Push and PushEnd frame events.
		m.CatAnime = Kit.Animator("Cat", s.Bg1, Kit.Clip("Cat2", 10, 6, 1, "Push", 4, "PushEnd"));
	}

	static void st2()
	{
		StageParts s = Frame("key");
		ManagerSt2 m = s.Stage<ManagerSt2>();
		m.CatAnime = PushCat("Cat", s.Bg1, "Cat1");
		// The key lies behind the cat: it is seen but cannot be taken until the cat pushes it free.
		m.Item1Obj = Kit.Obj("Item1", s.Bg1).Untappable();
		m.CatCoverObj = Kit.Obj("CatCover", s.Bg1);
		// The secret cat starts hidden.
		m.SecretCatObj = Kit.Obj("SecretCat", s.Bg1).Hidden();
	}

	static void st3()
	{
		StageParts s = Frame();
		ManagerSt3 m = s.Stage<ManagerSt3>();
		GameObject board = s.CloseUp("Board");
		Kit.Obj("Board", s.Bg1);
		// Btn are the four buttons on the close-up; Btns are the untappable copies in the room
		// view.
		m.BtnSprite = Sprites("Btn", "st3_btn", board, 4);
		m.BtnsSprite = Sprites("Btns", "st3_btn", s.Bg1, 4, Kit.Untappable);
		m.OkBtnSprite = Kit.Sprite("OkBtn", "ok_btn", board);
		m.OkBtnsSprite = Kit.Sprite("OkBtns", "ok_btn", s.Bg1);
		m.OkBtnsSprite.gameObject.Untappable();
		// CatAnime[i] is the cat named Cat(i+1), each with its own clip.
		m.CatAnime = new[] { PushCat("Cat1", s.Bg1, "Cat14"), PushCat("Cat2", s.Bg1, "Cat11"), PushCat("Cat3", s.Bg1, "Cat22"), PushCat("Cat4", s.Bg1, "Cat4") };
	}

	static void st4()
	{
		StageParts s = Frame();
		ManagerSt4 m = s.Stage<ManagerSt4>();
		GameObject board = s.CloseUp("Board");
		Kit.Obj("Board", s.Bg1);
		m.MemoriObj = Objs("Memori", board, 4);
		m.LeverObj = Objs("Lever", board, 4);
		// LeverSS are the room view's untappable copies of the close-up's four levers.
		m.LeverSSObj = Objs("LeverSS", s.Bg1, 4);
		foreach (GameObject l in m.LeverObj) l.Untappable();
		foreach (GameObject l in m.LeverSSObj) l.Untappable();
	}

	static void st5()
	{
		StageParts s = Frame("st5_foxtail1", "st5_foxtail2", "st5_foxtail3");
		ManagerSt5 m = s.Stage<ManagerSt5>();
		Objs("Item", s.Bg1, 3);
		m.PotObj = Kit.Obj("Pot", s.Bg1);
		m.PotCatObj = Objs("PotCat", s.Bg1, 3);
		foreach (GameObject c in m.PotCatObj) c.Untappable();
		// The cats come out of the pot one by one; "Cat1" plays CatAnime[2] and "Cat3" CatAnime[0].
		m.CatAnime = new[] { PushCat("Cat3", s.Bg1, "Cat4"), PushCat("Cat2", s.Bg1, "Cat3"), PushCat("Cat1", s.Bg1, "Cat20") };
		// All three cats start inactive.
		foreach (tk2dSpriteAnimator c in m.CatAnime) c.gameObject.Inactive();
	}

	static void st6()
	{
		StageParts s = Frame("st6_apple1", "st6_apple2", "st6_apple3", "st6_apple4", "st6_apple5", "st6_apple6", "st6_apple7");
		ManagerSt6 m = s.Stage<ManagerSt6>();
		m.CatAnime = PushCat("Cat", s.Bg1, "Cat9");
		m.BasketObj = Kit.Obj("Basket", s.Bg1);
		m.BalanceArmObj = Kit.Obj("BalanceArm", s.Bg1).Untappable();
		// The arm starts tilted by -10 degrees, so its right end, at (100, -20), lies lower than
		// its left, at (-100, 20).
		m.BalanceArmObj.transform.eulerAngles = new Vector3(0, 0, -10);
		m.BalanceArmLeftObj = Kit.Obj("BalanceArmLeft", m.BalanceArmObj, -100, 20).Untappable();
		m.BalanceArmRightObj = Kit.Obj("BalanceArmRight", m.BalanceArmObj, 100, -20);
		// The apples are children of the right end, so they move with it.
		m.AppleObj = Objs("Apple", m.BalanceArmRightObj, 7);
		foreach (GameObject a in m.AppleObj) a.Hidden();
	}

	static void st7()
	{
		StageParts s = Frame();
		ManagerSt7 m = s.Stage<ManagerSt7>();
		m.CatAnime = PushCat("Cat", s.Bg1, "Cat13");
		Dials(m, s.Bg1, 5, "st7_text_0");
		m.BasketObj = Kit.Obj("Basket", s.Bg1).Untappable();
		m.BasketFruitsObj = Kit.Obj("BasketFruits", m.BasketObj).Untappable();
		m.FruitsObj = Objs("Fruits", s.Bg1, 3);
		foreach (GameObject f in m.FruitsObj) f.Hidden();
	}

	static void st8()
	{
		StageParts s = Frame();
		ManagerSt8 m = s.Stage<ManagerSt8>();
		m.MarkObj = Objs("Mark", s.Bg1, 16);
		// Only the renderers are turned off; the sixteen marks stay active.
		foreach (GameObject k in m.MarkObj) k.renderer.enabled = false;
		m.CatAnime = Kit.Animator("Cat", s.Bg1, Kit.Clip("Cat1", 10, 6, 1, "Push", 4, "PushEnd"));
		// The carpet under the cat opens a close-up once the cat has walked off it.
		s.CloseUp("Carpet");
		m.CarpetObj = Kit.Obj("Carpet", s.Bg1).Untappable();
		m.SecretCatObj = Kit.Obj("SecretCat", s.Bg1);
	}

	static void st9()
	{
		StageParts s = Frame("st9_board_up");
		ManagerSt9 m = s.Stage<ManagerSt9>();
		Dials(m, s.Bg1, 4, "st9_no_0");
		Kit.Obj("Item1", s.Bg1);
		m.SofaObj = Kit.Obj("Sofa", s.Bg1).Untappable();
		// Only Cat1 is active at first.
		m.CatObj = new[] { Kit.Obj("Cat1", s.Bg1), Kit.Obj("Cat2", s.Bg1).Inactive() };
		m.WalkCatObj = Kit.Obj("WalkCat", s.Bg1).Untappable().Inactive();
		m.ScarBoardObj = Kit.Obj("ScarBoard", s.Bg1).Hidden();
		// The scratches behind the board open a close-up once the board is up.
		s.CloseUp("Scar");
		m.ScarObj = Kit.Obj("Scar", s.Bg1).Untappable();
	}

	static void st10()
	{
		StageParts s = Frame("st10_catfood_up");
		ManagerSt10 m = s.Stage<ManagerSt10>();
		Dials(m, s.Bg1, 3, "st9_no_0");
		Kit.Obj("Item1", s.Bg1);
		m.DishObj = new[] { Kit.Obj("Dish1off", s.Bg1), Kit.Obj("Dish2off", s.Bg1), Kit.Obj("Dish3off", s.Bg1) };
		m.FoodSprite = Sprites("Food", "food1", s.Bg1, 3, Kit.Hidden);
		m.BigFoodObj = Kit.Obj("BigFood", s.Bg1).Hidden();
		m.CatAnime = new[] { EatCat("Cat1", s.Bg1, "Cat37"), EatCat("Cat2", s.Bg1, "Cat7"), EatCat("Cat3", s.Bg1, "Cat35") };
		// CatSprite[i] comes from the same object as CatAnime[i], so both indices mean the same
		// cat.
		m.CatSprite = Array.ConvertAll(m.CatAnime, c => c.GetComponent<tk2dSprite>());
	}

	static void st11()
	{
		StageParts s = Frame("st5_foxtail1");
		ManagerSt11 m = s.Stage<ManagerSt11>();
		Kit.Obj("Item1", s.Bg1);
		m.BtnSprite = new[] { Kit.Sprite("BtnLeft", "st11_btn_left", s.Bg1), Kit.Sprite("BtnRight", "st11_btn_right", s.Bg1) };
		m.ErrorLampSprite = Sprites("ErrorLamp", "lamp_error", s.Bg1, 2, Kit.Hidden);
		m.OkLampSprite = Sprites("OkLamp", "lamp_ok", s.Bg1, 2, Kit.Hidden);
		m.OKBtnSprite = Kit.Sprite("OkBtn", "ok_btn", s.Bg1);
		m.CatUpEyesAnime = Kit.Obj("CatUp", s.Bg1).Add<Animation>();
		m.SleepAnime = Kit.Obj("Sleep", s.Bg1).Untappable().Add<Animation>();
		// The sleeping animation plays from the scene's start.
		m.SleepAnime.Play();
		m.FoxTailAnime = Kit.Obj("FoxTail", s.Bg1).Untappable().Inactive().Add<Animation>();
	}

	static void st12()
	{
		StageParts s = Frame("st10_catfood_up", "st12_fish_up", "st12_meat_up", "st12_milk_up");
		ManagerSt12 m = s.Stage<ManagerSt12>();
		Dials(m, s.Bg1, 4, "st10_catfood_up");
		Objs("Item", s.Bg1, 4);
		m.DishObj = Objs("Dish", s.Bg1, 4);
		m.FoodSprite = Sprites("Food", "food1", s.Bg1, 4, Kit.Hidden);
		m.CatAnime = new[] { EatCat("Cat1", s.Bg1, "Cat1"), EatCat("Cat2", s.Bg1, "Cat2"), EatCat("Cat3", s.Bg1, "Cat3"), EatCat("Cat4", s.Bg1, "Cat4") };
		m.CatSprite = Array.ConvertAll(m.CatAnime, c => c.GetComponent<tk2dSprite>());
	}

	/// <summary>A cat that eats while its clip loops; no frame events (its manager handles none).</summary>
	static tk2dSpriteAnimator EatCat(string name, GameObject parent, string clip)
	{
		tk2dSpriteAnimator a = Kit.Animator(name, parent, Kit.Clip(clip, 10, 4));
		// Looping is set on the clip after the animator holds it.
		a.DefaultClip.loop = true;
		a.gameObject.Untappable();
		return a;
	}
}
