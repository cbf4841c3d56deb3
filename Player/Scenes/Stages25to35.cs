using UnityEngine;

public static partial class Scenes
{
	// Curtained window, a three-digit board (3,5,8), a breaker that lights the room and shows the
	// key, and the key on the door.
	static void st25()
	{
		StageParts s = Frame("key");
		ManagerSt25 m = s.Stage<ManagerSt25>();
		Kit.Obj("Window", s.Bg1);
		m.WindowBgSprite = Picture("WindowBg", "st25_view1", s.Bg1);
		m.CurtainSprite = Sprites("Curtain", "st25_curtain_close", s.Bg1, 2, Kit.Untappable);
		m.DarkBgSprite = Picture("DarkBg", "st25_dark", s.Bg1);
		m.DarkBgSprite.color = new Color(0, 0, 0, 0.8235294f);
		m.ThunderObj = Kit.Obj("Thunder", s.Bg1).Hidden();
		m.UpNumSprite = Sprites("UpNum", "st25_num", s.Bg1, 3, Kit.Hidden);
		m.NumSprite = Sprites("Num", "st9_no_0", s.Bg1, 3);
		m.OkLampSprite = HiddenSprite("OkLamp", "lamp_ok", s.Bg1);
		m.BoardSSObj = Kit.Obj("BoardSS", s.Bg1).Untappable();
		m.BreakerObj = Kit.Obj("Breaker", s.Bg1).Untappable();
		m.BreakerLeverObj = Kit.Obj("BreakerLever", m.BreakerObj);
		m.BreakerObj.Inactive();
		m.CatSprite = Picture("Cat", "st25_cat1", s.Bg1);
		m.Item1Obj = Kit.Obj("Item1", s.Bg1).Inactive();
	}

	// Three cats on cushion stacks (2, 5, 3): two switches stack cushions, the third breaks after
	// one use and the last cushion comes from the inventory.
	static void st26()
	{
		StageParts s = Frame("st26_cushion");
		ManagerSt26 m = s.Stage<ManagerSt26>();
		Kit.Obj("Item1", s.Bg1);
		m.CatObj = new[] { Kit.Obj("Cat1", s.Bg1), Kit.Obj("Cat2", s.Bg1), Kit.Obj("Cat3", s.Bg1).Untappable() };
		m.Cushion1Obj = Stack("Cushion1_", s.Bg1, 5, true);
		m.Cushion2Obj = Stack("Cushion2_", s.Bg1, 5, true);
		m.Cushion3Obj = Stack("Cushion3_", s.Bg1, 3, true);
		m.BombSprite = HiddenSprite("Bomb", "st26_bomb", s.Bg1);
		m.SwitchSprite = Sprites("Switch", "st26_switch", s.Bg1, 3);
	}

	// A box slides on a rail (BoxMove, local y 340, x 0..640) until it meets CatBoxIn under the
	// cat; then the cat jumps in.
	static void st27()
	{
		StageParts s = Frame();
		ManagerSt27 m = s.Stage<ManagerSt27>();
		GameObject rail = Kit.Bare("Rail", s.Bg1, -320, 0);
		m.BoxSprite = Kit.Sprite("Box", "st27_box", rail, 100, 340);
		BoxMove box = m.BoxSprite.gameObject.Size(100, 80).Add<BoxMove>();
		CatBoxIn place = Kit.Obj("CatBoxIn", rail, 320, 340).Size(100, 80).Add<CatBoxIn>();
		place.MG27 = m;
		place.BM = box;
		m.CatSprite = Kit.Sprite("Cat1", "cat26_1", s.Bg1);
		m.CatObj = new[] { m.CatSprite.gameObject, HiddenSprite("CatInBox", "cat26_2", s.Bg1).gameObject };
	}

	// Two cats roll six yarn balls in turn (cat 2 first, 3 seconds a roll); the last shows the key.
	static void st28()
	{
		StageParts s = Frame("key");
		ManagerSt28 m = s.Stage<ManagerSt28>();
		m.CatAnime = new[] { Kit.Animator("Cat1", s.Bg1), Kit.Animator("Cat2", s.Bg1) };
		GameObject[] balls = Stack("Ball", s.Bg1, 6, true);
		m.BallAnime = new Animation[6];
		for (int i = 0; i < 6; i++) m.BallAnime[i] = balls[i].Add<Animation>();
		m.WollObj = Stack("Wool", s.Bg1, 6, false);
		m.Item1Obj = Kit.Obj("Item1", s.Bg1).Inactive();
	}

	// Four dials 1..4 (code 4,2,3,1) and four cats; tilting the device tips the box off cat 4.
	static void st29()
	{
		StageParts s = Frame();
		ManagerSt29 m = s.Stage<ManagerSt29>();
		Dials(m, s.Bg1, 4, "st29_switch1");
		m.CatAnime = new[] { PushCat("Cat1", s.Bg1, "Cat13"), PushCat("Cat2", s.Bg1, "Cat39"),
			PushCat("Cat3", s.Bg1, "Cat30"), PushCat("Cat4", s.Bg1, "Cat38") };
		m.Cat4Obj = m.CatAnime[3].gameObject.Untappable();
		m.BoxObj = Kit.Obj("Box", s.Bg1).Untappable();
	}

	// Four dials 0..9 (code 1,8,7,3) open a board with the juice; the juice fills the dish and
	// three swings of the device open the door.
	static void st30()
	{
		StageParts s = Frame("st30_juice");
		ManagerSt30 m = s.Stage<ManagerSt30>();
		Dials(m, s.Bg1, 4, "st30_0");
		m.BoardSSObj = Kit.Obj("BoardSS", s.Bg1).Untappable();
		m.OpenObj = Kit.Obj("Open", s.Bg1).Untappable();
		Kit.Obj("Item1", m.OpenObj);
		m.OpenObj.Inactive();
		Kit.Obj("Dish", s.Bg1);
		m.CatObj = new[] { Kit.Obj("Cat1", s.Bg1).Untappable(), Kit.Obj("Cat2", s.Bg1).Untappable().Inactive() };
	}

	// Eight figures dragged onto eight shelves (ShelfOn, CatMoveSt31). The shelves stand in a row
	// at y 300 and the figures at y -300, 80 apart, so a drag meets only the shelf it is aimed at.
	static void st31()
	{
		StageParts s = Frame();
		ManagerSt31 m = s.Stage<ManagerSt31>();
		for (int i = 0; i < 8; i++)
			Kit.Obj("Shelf" + (i + 1), s.Bg1, -280 + 80 * i, 300).Size(60, 20).Add<ShelfOn>().CatName = "";
		m.CatObj = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			m.CatObj[i] = Kit.Obj("Cat" + (i + 1), s.Bg1, -280 + 80 * i, -300).Size(60, 90);
			m.CatObj[i].Add<CatMoveSt31>();
		}
	}

	// Nine panels (2, 4, 6 and 9 on); a light switch cycles the cat pictures and shows the secret cat.
	static void st32()
	{
		StageParts s = Frame();
		ManagerSt32 m = s.Stage<ManagerSt32>();
		m.SwitchSprite = Kit.Sprite("SwitchBase", "st32_switch_off", s.Bg1);
		m.BlkBgObj = Kit.Obj("BlkBg", s.Bg1).Hidden();
		m.CatObj = new[] { Picture("CatPicture1", "st32_cat1", s.Bg1).gameObject, HiddenSprite("CatPicture2", "st32_cat2", s.Bg1).gameObject,
			HiddenSprite("CatPicture3", "st32_cat3", s.Bg1).gameObject, HiddenSprite("CatPicture4", "st32_cat4", s.Bg1).gameObject };
		m.PanelSprite = Sprites("Panel", "st32_panel_off", s.Bg1, 9);
		m.PanelSSSprite = Sprites("PanelSS", "st32_panel_off", s.Bg1, 9, Kit.Untappable);
		m.SecretCatObj = Kit.Obj("SecretCat", s.Bg1).Hidden();
		m.CatAnime = new[] { PushCat("Cat1", s.Bg1, "Cat14"), Kit.Animator("Cat2", s.Bg1),
			Kit.Animator("Cat3", s.Bg1), Kit.Animator("Cat4", s.Bg1) };
	}

	// Four ribbons to pick up open the meter panel; four dials 0..3 (code 1,0,2,3) and OK. Each
	// cat keeps one ribbon colour.
	static void st33()
	{
		StageParts s = Frame("st33_ribon1_red", "st33_ribon1_blue", "st33_ribon1_yellow", "st33_ribon1_green");
		ManagerSt33 m = s.Stage<ManagerSt33>();
		GameObject meter = s.CloseUp("Panel");
		m.MeterObj = Objs("Memori", meter, 4);
		m.MemoriObj = new GameObject[4];
		for (int i = 0; i < 4; i++) m.MemoriObj[i] = Kit.Obj("Needle" + (i + 1), m.MeterObj[i], 0, -65).Untappable();
		m.OkLampSprite = HiddenSprite("OkLamp", "lamp_ok", meter);
		m.ErrorLampSprite = HiddenSprite("ErrorLamp", "lamp_error", meter);
		m.BtnObj = Kit.Obj("OkBtn", meter);
		m.PanelObj = Kit.Obj("Panel", s.Bg1).Untappable();
		for (int i = 1; i <= 4; i++) Kit.Obj("Item" + i, s.Bg1);
		m.CatSpriteAnime = new tk2dSpriteAnimator[4];
		m.CatSprite = new tk2dSprite[4];
		m.RibbonAnime = new Animation[4];
		m.DropRibbonSprite = new tk2dSprite[4];
		for (int i = 0; i < 4; i++)
		{
			m.CatSpriteAnime[i] = Kit.Animator("Cat" + (i + 1), s.Bg1);
			m.CatSprite[i] = m.CatSpriteAnime[i].GetComponent<tk2dSprite>();
			m.DropRibbonSprite[i] = HiddenSprite("DropRibbon" + (i + 1), "", s.Bg1);
			m.RibbonAnime[i] = m.DropRibbonSprite[i].gameObject.Add<Animation>();
		}
		m.RibbonObj = Stack("Ribbon", s.Bg1, 4, false);
	}

	// Four switches send cats walking to four cushions (CatCushionIn reports what touches each);
	// cushions in a row at y -100, cats starting at y 300.
	static void st34()
	{
		StageParts s = Frame();
		ManagerSt34 m = s.Stage<ManagerSt34>();
		m.PanelObj = Objs("Panel", s.Bg1, 4);
		m.SwitchSprite = Sprites("Switch", "st34_switch3", s.Bg1, 4, Kit.Untappable);
		m.CatName = new[] { "", "", "", "" };
		m.CushioObj = new GameObject[4];
		m.CatSpriteAnime = new tk2dSpriteAnimator[4];
		m.CatAnime = new Animation[4];
		for (int i = 0; i < 4; i++)
		{
			m.CushioObj[i] = Kit.Obj("Cushion" + (i + 1), s.Bg1, -240 + 160 * i, -100).Size(80, 40);
			m.CushioObj[i].Add<CatCushionIn>().MG34 = m;
			m.CatSpriteAnime[i] = Kit.Animator("Cat" + (i + 1), s.Bg1);
			m.CatSpriteAnime[i].transform.localPosition = new Vector3(-240 + 160 * i, 300, 0);
			m.CatSpriteAnime[i].gameObject.Size(60, 60);
			m.CatAnime[i] = m.CatSpriteAnime[i].gameObject.Add<Animation>();
		}
	}

	// Twelve cats and a bookcase in two sets of shelves (ShelfOnSt35, CatMoveSt35): the top set
	// (3,5,6,7) shows the door, the second (10,4,9) raises the key, again (2,1,8) the secret cat.
	// Shelves stand at y 300, the cats at y -300, 50 apart.
	static void st35()
	{
		StageParts s = Frame("key");
		ManagerSt35 m = s.Stage<ManagerSt35>();
		m.Bg1Obj = s.Bg1;
		m.ShelfObj = new[] { Kit.Bare("Shelves1", s.Bg1), Kit.Bare("Shelves2", s.Bg1) };
		for (int i = 0; i < 4; i++)
			Kit.Obj("Shelf" + (i + 1) + "_1", m.ShelfObj[0], -240 + 160 * i, 300).Size(60, 20).Add<ShelfOnSt35>().CatName = "";
		for (int i = 0; i < 3; i++)
			Kit.Obj("Shelf" + (i + 1) + "_2", m.ShelfObj[1], -160 + 160 * i, 300).Size(60, 20).Add<ShelfOnSt35>().CatName = "";
		m.ShelfObj[1].Inactive();
		m.CatObj = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			m.CatObj[i] = Kit.Obj("Cat" + (i + 1), s.Bg1, -275 + 50 * i, -300).Size(40, 90);
			m.CatObj[i].Add<CatMoveSt35>();
		}
		m.DoorCloseObj = s.Door.gameObject;
		m.DoorOpenObj = Kit.Obj("DoorOpen").Untappable();
		m.Item1Obj = Kit.Obj("Item1", s.Bg1).Hidden();
		m.SeacretCatObj = Kit.Obj("SecretCat", s.Bg1).Hidden();
		Kit.Obj("PhoneUp", s.Bg1);
		m.ScreenUpSprite = Picture("PhoneScreen", "st35_screen1", s.Bg1);
	}
}
