using UnityEngine;

public static partial class Scenes
{
	static void st13()
	{
		StageParts s = Frame();
		ManagerSt13 m = s.Stage<ManagerSt13>();
		// BootsCat3 stands where Boots3 stands, (150, -250), and stays inactive until the cat is
		// in the boots.
		m.BootsCatSprite = new[] { Kit.Sprite("BootsCat1", "st13_cat_side"), Kit.Sprite("BootsCat2", "st13_cat_side"), Kit.Sprite("BootsCat3", "st13_cat_side", null, 150, -250) };
		m.BootsCatSprite[2].gameObject.Inactive();
		// The cat dragged into the boots: both need an extent for the overlap.
		m.MoveCatObj = Kit.Sprite("MoveCat", "st13_cat_side", null, -200, -250).gameObject.Size(80, 80);
		m.MoveCatObj.Add<CatMove>();
		m.BootsObj = Kit.Obj("Boots3", null, 150, -250).Size(100, 100);
		// BootsIn is given the manager it reports the overlap to.
		m.BootsObj.Add<BootsIn>().MG13 = m;
		m.BootsAnime = m.BootsObj.Add<Animation>();
		m.SecretCatObj = Kit.Obj("SecretCat").Inactive();
	}

	static void st14()
	{
		StageParts s = Frame();
		ManagerSt14 m = s.Stage<ManagerSt14>();
		Dials(m, null, 4, "st9_no_0");
		Kit.Obj("PhoneUp");
		m.ScreenSprite = Kit.Sprite("PhoneScreen", "st14_screen1");
		m.ScreenSprite.gameObject.Untappable();
	}

	// GoodsCheckString and the goods' first sprites are scene data the code does not give; this
	// scene's arrangement is solved by swapping Goods1 and Goods2.
	static void st15()
	{
		StageParts s = Frame("key");
		ManagerSt15 m = s.Stage<ManagerSt15>();
		m.GoodsUpSprite = new[] { Kit.Sprite("Goods1", "st15_goods_b"), Kit.Sprite("Goods2", "st15_goods_a"), Kit.Sprite("Goods3", "st15_goods_c") };
		m.GoodsCheckString = new[] { "st15_goods_a", "st15_goods_b", "st15_goods_c" };
		m.PinkStopperObj = Kit.Obj("PinkStopper").Untappable();
		m.PinkChestObj = Kit.Obj("PinkChest", null, 0, -200);
		m.CatSpriteAnime = Kit.Animator("Cat", null, Kit.Clip("St15CatJump", 10, 6));
		// The cat carries both a sprite animator and an Animation on one object.
		m.CatAnime = m.CatSpriteAnime.gameObject.Add<Animation>();
		// The key lies behind the chest until the cat jumps.
		m.Item1Obj = Kit.Obj("Item1").Untappable();
	}

	static void st16()
	{
		StageParts s = Frame("key");
		ManagerSt16 m = s.Stage<ManagerSt16>();
		GameObject cat = s.CloseUp("Cat");
		m.CatAnime = Kit.Animator("St16Cat", cat, Kit.Clip("St16CatGlad", 10, 6, 1, "Push", 4, "PushEnd"), Kit.Clip("St16CatAngry", 10, 6, 1, "Push", 4, "PushEnd"));
		GameObject before = Kit.Bare("CatBefore", cat);
		m.CatPartsObj = new[] { Kit.Obj("Head", before), Kit.Obj("Body", before) };
		// CatObj[0] is the cat before and shows first; CatObj[1], the cat after, holds Item1 and
		// starts inactive.
		GameObject after = Kit.Bare("CatAfter", cat).Inactive();
		Kit.Obj("Item1", after);
		m.CatObj = new[] { before, after };
	}

	static void st17()
	{
		StageParts s = Frame();
		ManagerSt17 m = s.Stage<ManagerSt17>();
		// A rightward swipe on the box: drag BoxBase to Cat1, which stands to its right.
		m.BoxBaseObj = Kit.Obj("BoxBase", null, -100, -150);
		m.BoxTapeSprite = Kit.Sprite("BoxTape", "st17_tape1", m.BoxBaseObj);
		m.BoxTapeSprite.gameObject.Untappable();
		m.BoxCloseObj = Kit.Obj("BoxClose", m.BoxBaseObj).Untappable();
		m.BoxOpenObj = Kit.Obj("BoxOpen").Untappable().Inactive();
		m.AppleSprite = Kit.Sprite("Apple", "st17_apple1");
		m.AppleSprite.gameObject.Inactive();
		m.AppleMaskObj = Kit.Obj("AppleMask").Untappable();
		// Cat1 at x 150 is 250 to the right of BoxBase at x -100, on the same line y -150.
		m.Cat1Obj = Kit.Obj("Cat1", null, 150, -150);
		m.Cat2Obj = Kit.Obj("Cat2").Inactive();
		m.CatWalkSpriteAnime = Kit.Animator("CatWalk", null, Kit.Clip("St17CatWalk", 10, 6));
		m.CatWalkAnime = m.CatWalkSpriteAnime.gameObject.Add<Animation>();
		m.CatWalkAnime.gameObject.Inactive();
		m.ErrorLampSprite = new[] { HiddenSprite("ErrorLamp1"), HiddenSprite("ErrorLamp2") };
		m.OkLampSprite = new[] { HiddenSprite("OkLamp1"), HiddenSprite("OkLamp2") };
		m.OKBtnSprite = Kit.Sprite("OkBtn", "btn_ok");
		m.BtnSprite = new[] { Kit.Sprite("BtnLeft", "st17_btn_left"), Kit.Sprite("BtnRight", "st17_btn_right") };
	}

	static void st18()
	{
		StageParts s = Frame("st18_remocon");
		ManagerSt18 m = s.Stage<ManagerSt18>();
		m.CatAnime = Kit.Animator("Cat2", null, Kit.Clip("Cat16Cat", 10, 6, 1, "Push", 4, "PushEnd"));
		GameObject remocon = s.ItemCloseUp("st18_remocon");
		Kit.Obj("RemoconUp", remocon);
		m.RemoconOnObj = Kit.Obj("RemoconOn", remocon).Hidden();
		m.MoniterObj = new[] { Kit.Obj("Moniter").Untappable().Inactive() };
		m.RemoconObj = Kit.Obj("Item1");
		Dials(m, null, 4, "");
		// The colour is set after Dials, which must already have filled TextSprite and
		// TextSSSprite; the red is (1, 0, 17/255), about (1, 0, 0.067).
		foreach (tk2dSprite t in m.TextSprite) t.color = new Color(1, 0, 17 / 255f);
		foreach (tk2dSprite t in m.TextSSSprite) t.color = new Color(1, 0, 17 / 255f);
		m.SecretCatObj = Kit.Obj("SecretCat");
	}

	static void st19()
	{
		StageParts s = Frame("st19_balloon_up", "st19_scissors_up");
		ManagerSt19 m = s.Stage<ManagerSt19>();
		m.ScissorsObj = Kit.Obj("Item2");
		m.String1Obj = Kit.Obj("String1");
		m.CatObj = new[] { Kit.Obj("Cat1"), Kit.Obj("Cat2"), Kit.Obj("Cat3"), Kit.Obj("Cat4") };
		// The red balloon is a child of Cat2, CatObj[1], and moves and hides with it.
		m.Cat2RedBalloonObj = Kit.Obj("Cat2RedBalloon", m.CatObj[1]).Hidden();
	}

	static void st20()
	{
		StageParts s = Frame();
		ManagerSt20 m = s.Stage<ManagerSt20>();
		m.RoombaAnime = Kit.Obj("Roomba").Add<Animation>();
		m.BeforeCatObj = new[] { Kit.Obj("BeforeCat1").Untappable(), Kit.Obj("BeforeCat2").Untappable() };
		m.AfterCatObj = new[] { Kit.Obj("AfterCat1").Hidden(), Kit.Obj("AfterCat2").Hidden() };
		m.BtnSprite = Kit.Sprite("Btn", "st20_homebtn_off");
		m.BtnSprite.gameObject.Untappable();
		m.PanelSprite = new tk2dSprite[9];
		m.PanelSSSprite = new tk2dSprite[9];
		for (int i = 0; i < 9; i++)
		{
			m.PanelSprite[i] = Kit.Sprite("Panel" + (i + 1), "st20_panel");
			m.PanelSSSprite[i] = Kit.Sprite("PanelSS" + (i + 1), "st20_panel");
			// Only the room-view copies are untappable; the nine panels can be tapped.
			m.PanelSSSprite[i].gameObject.Untappable();
		}
		m.SecretCatObj = Kit.Obj("SecretCat").Hidden();
	}

	static void st21()
	{
		StageParts s = Frame();
		ManagerSt21 m = s.Stage<ManagerSt21>();
		Dials(m, null, 4, "st9_no_0");
		// The ball rolls with the tilt between x -120 and 160.
		m.BallObj = Kit.Obj("Ball", null, -120, -200);
		m.CatAnime = new[] { Kit.Animator("Cat1", null, Kit.Clip("St21Cat1", 10, 6)), Kit.Animator("Cat2", null, Kit.Clip("St21Cat2", 10, 6)) };
		m.CatAnime[1].gameObject.Inactive();
	}

	// Overlap physics on one line: the vacuum starts where CatPosReset puts it back, (320, 1200);
	// the seesaw is to its left, the wall at the seesaw's left end and the drop area beyond it. The
	// stand-in has no gravity, so tilt moves the vacuum along x only.
	static void st22()
	{
		StageParts s = Frame();
		ManagerSt22 m = s.Stage<ManagerSt22>();
		// Along y 1200 the order is vacuum at x 320, seesaw centre at 0, wall at -200, drop area
		// at -400, so the vacuum reaches them in that order when moving left.
		m.RoombaObj = Kit.Obj("Roomba", null, 320, 1200).Size(80, 80);
		m.RoombaObj.Add<Collider2D>();
		// Of these objects only the vacuum has a Rigidbody2D.
		m.RoombaObj.Add<Rigidbody2D>();
		GameObject seesaw = Kit.Obj("Seesaw", null, 0, 1200).Size(300, 40);
		seesaw.Add<Collider2D>();
		seesaw.Add<Seesaw>().MG22 = m;
		GameObject wall = Kit.Obj("Wall", null, -200, 1200).Size(20, 200);
		wall.Add<Collider2D>();
		wall.Add<WallSt22>().MG22 = m;
		GameObject drop = Kit.Obj("DropCat", null, -400, 1200).Size(20, 200);
		drop.Add<Collider2D>();
		drop.Add<DropCatSt22>().MG22 = m;
		m.CountSprite = Kit.Sprite("Count", "st22_count5");
		m.CountSprite.gameObject.Untappable();
	}

	static void st23()
	{
		StageParts s = Frame();
		ManagerSt23 m = s.Stage<ManagerSt23>();
		Dials(m, null, 4, "st23_mark1");
		m.BoxCloseObj = Kit.Obj("PresentBoxClose");
		m.BoxOpenObj = Kit.Obj("PresentBoxOpen").Hidden();
		// The cake is dragged onto the dish; both need an extent for the overlap.
		m.CakeObj = Kit.Obj("Cake", null, -150, -100).Size(80, 60).Inactive();
		m.CakeObj.Add<CakeMove>();
		m.DishObj = Kit.Obj("Dish", null, 150, -100).Size(120, 40);
		m.DishObj.Add<DishOn>().MG23 = m;
		// CakeOn and CakeFire are children of the dish, hidden until set.
		m.CakeOnObj = Kit.Obj("CakeOn", m.DishObj).Hidden();
		m.CakeFireObj = Kit.Obj("CakeFire", m.DishObj).Hidden();
		// A downward swipe on the string: drag BallString to Dish, which lies below it.
		m.BallObj = Kit.Obj("Ball", null, 0, 0).Inactive();
		m.StringObj = Kit.Obj("BallString", m.BallObj).Untappable();
		m.BallCloseObj = new[] { Kit.Obj("BallClose1", m.BallObj).Untappable(), Kit.Obj("BallClose2", m.BallObj).Untappable() };
		m.BallOpenObj = new[] { Kit.Obj("BallOpen1", m.BallObj).Hidden(), Kit.Obj("BallOpen2", m.BallObj).Hidden() };
		m.OrnamentObj = new[] { Kit.Obj("Ornament").Hidden() };
		m.SecretCatObj = Kit.Obj("SecretCat").Hidden();
	}

	static void st24()
	{
		StageParts s = Frame("st24_fish1_up");
		ManagerSt24 m = s.Stage<ManagerSt24>();
		Dials(m, null, 3, "st24_mark1");
		m.GetFishObj = Kit.Obj("Item1");
		Kit.Obj("Dish3");
		m.CatAnime = new[] { Kit.Animator("Cat1", null, Kit.Clip("St24Cat1", 10, 6)), Kit.Animator("Cat2", null, Kit.Clip("St24Cat2", 10, 6)) };
		// All three fish start hidden, with the same first sprite.
		m.FishSSSprite = new[] { HiddenSprite("FishSS1", "st24_fish1"), HiddenSprite("FishSS2", "st24_fish1"), HiddenSprite("FishSS3", "st24_fish1") };
	}
}
