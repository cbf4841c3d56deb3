using UnityEngine;

/// <summary>The screens other than stages: Title, StageSelect, Collection, Result, Opening, Ending.
/// Names the scripts do not give (the objects only the scene knew) are this file's own.</summary>
public static partial class Scenes
{
	/// <summary>
	/// The "MainCamera" tag is what Camera.main looks for.
	/// </summary>
	static void MainCamera()
	{
		GameObject cam = Kit.Bare("Main Camera");
		cam.tag = "MainCamera";
		cam.Add<Camera>();
	}

	static void Title()
	{
		MainCamera();
		Ads();

		GameObject xml = Kit.Bare("LoadXml");
		xml.Add<LoadXml>();
		GameObject adView = Kit.Ui("AdView").Hidden();
		adView.Add<AdViewStandIn>();

		TitleManager tm = Kit.Bare("TitleManager").Add<TitleManager>();
		tm.LoadXml = xml;
		tm.AdView = adView;
		tm.AdWindowBg = Kit.Ui("AdWindowBg");
		tm.AdWindowBg.transform.position = new Vector3(12, 2000, -300);
		tm.CatObj = Kit.Sprite("TitleCat", "title_cat", null, 880, 300).gameObject.Untappable();
		tm.SecretCatObj = Kit.Sprite("SecretCat", "cat50", null, 200, -300).gameObject.Inactive();

		TitleEfect fx = Kit.Bare("TitleEfect").Add<TitleEfect>();
		fx.ManSprite = new tk2dSprite[3];
		// Man1 to Man3 stand at x -200, 0 and 200, all at y 100.
		for (int i = 0; i < 3; i++) fx.ManSprite[i] = Kit.Sprite("Man" + (i + 1), "title_man_" + (i + 1), null, -200 + 200 * i, 100);
		// One effect flag for each of the three men.
		fx.EffectFlg = new bool[3];
		fx.gameObject.Add<DestroyMyself>().TE = fx;

		UiManager um = Kit.Bare("UiManager").Add<UiManager>();
		Kit.Obj("TitleAdoCollection", null, -400, 300).Hidden();
		foreach (string b in new[] { "btn_start", "btn_collection", "btn_twitter", "btn_line", "btn_stamp", "btn_asobi", "MoreApp" })
			Kit.Obj(b);

		// The review popup: its buttons are tagged "review" and UiManager routes them by name.
		um.ReviewPopUpObj = Kit.Obj("ReviewPopUp").Untappable();
		foreach (string b in new[] { "PopUpReview", "Review", "Report", "Close" })
			Kit.Obj(b, um.ReviewPopUpObj).tag = "review";

		// The picture-card popup is part of the Title scene.
		MoviePopUpScene();
	}

	/// <summary>The picture-card popup; MoviePopUp sits on the popup itself, which hides itself in
	/// Start once it has read the cards.</summary>
	static void MoviePopUpScene()
	{
		GameObject movie = Kit.Bare("MoviePopUp");
		MoviePopUp mp = movie.Add<MoviePopUp>();
		mp.MoviePopUpObj = movie;
		mp.CardSprite = new tk2dSprite[3];
		// Cards picture_1 to picture_3 sit at x -200, 0 and 200 within the popup, all starting on
		// "movie_card_off".
		for (int i = 0; i < 3; i++) mp.CardSprite[i] = Kit.Sprite("picture_" + (i + 1), "movie_card_off", movie, -200 + 200 * i, 0);
		foreach (tk2dSprite card in mp.CardSprite) card.gameObject.Untappable();
		Kit.Button(Kit.Obj("MoviePopUpClose", movie), mp, "MoviePopUpOff");
		mp.MovieAllCollider = Kit.Obj("MovieAllCollider").Untappable();

		mp.PictureUpObj = Kit.Bare("PictureUp");
		mp.PictureObj = new GameObject[3];
		// Each picture is itself inactive, so it stays hidden when PictureUp is later shown until
		// that picture is activated too.
		for (int i = 0; i < 3; i++) mp.PictureObj[i] = Kit.Sprite("picture_up_" + (i + 1), "movie_picture_" + (i + 1), mp.PictureUpObj).gameObject.Inactive();
		Kit.Button(Kit.Obj("PictureUpClose", mp.PictureUpObj), mp, "PictureUpOff");
		// PictureUp is deactivated only after its pictures and close button are under it.
		mp.PictureUpObj.Inactive();
		mp.PicturePopUpObj = Kit.Bare("PicturePopUp");
		Kit.Button(Kit.Obj("PicturePopUpClose", mp.PicturePopUpObj), mp, "PicturePopUpOff");
		mp.PicturePopUpObj.Inactive();

		mp.MovieBtn = Kit.Sprite("btn_movie", "btn_movie");
		// The same object is MovieBtn and the button that opens the popup.
		Kit.Button(mp.MovieBtn.gameObject, mp, "MoviePopUpOn");
		Kit.Button(Kit.Obj("btn_cardget"), mp, "CardGetAction");
		mp.PictureCamera = Kit.Bare("PictureCamera").Add<Camera>();
		mp.PicturePopUpCamera = Kit.Bare("PicturePopUpCamera").Add<Camera>();
	}

	static void StageSelect()
	{
		MainCamera();
		global::StageSelect ss = Kit.Bare("StageSelect").Add<global::StageSelect>();
		// Two pages: stage1-15 and stage16-35; the scene opens on the first.
		ss.Stage = new[] { Kit.Bare("StagePage1"), Kit.Bare("StagePage2") };
		ss.StageSprite = new tk2dSprite[35];
		// i < 15 puts stage1 to stage15 on page 1 and stage16 to stage35, twenty stages, on page
		// 2.
		for (int i = 0; i < 35; i++) ss.StageSprite[i] = Kit.Sprite("stage" + (i + 1), "select_off", ss.Stage[i < 15 ? 0 : 1]);
		ss.Stage[1].Inactive();
		// DirBtn[0] shows on the first page (StageChange), so it is the right arrow.
		ss.DirBtn = new[] { Kit.Sprite("btn_right", "btn_right", null, 280, -400), Kit.Sprite("btn_left", "btn_left", null, -280, -400) };
		ss.DirBtn[1].gameObject.Inactive();
		Kit.Bare("UiManager").Add<UiManager>();
		Kit.Obj("btn_home", null, -260, 440);
		Bars();

		ToolBars();
		Kit.Sprite("HeaderBannerBase", "").gameObject.Untappable().Size(320, 50);
		Kit.Bare("ToolBarManager").Add<ToolBarManager>();
	}

	/// <summary>The footer banner's base and the tool bars that ToolBarManager and UiToolBarManager
	/// lay out around it.</summary>
	static void ToolBars()
	{
		Kit.Sprite("FooterBannerBase", "").gameObject.Untappable().Size(320, 50);
		Kit.Ui("BottomToolbar");
		Kit.Ui("TopToolbar");
	}

	static void Collection()
	{
		MainCamera();
		global::Collection c = Kit.Bare("Collection").Add<global::Collection>();
		c.CatGroupeObj = new GameObject[6];
		// Six pages for 51 cats: five full pages of nine, and six on the last.
		for (int p = 0; p < 6; p++) c.CatGroupeObj[p] = Kit.Bare("CatGroupe" + (p + 1));
		c.CatSprite = new UISprite[51];
		c.CatNameLabel = new UILabel[51];
		for (int i = 0; i < 51; i++)
		{
			// Nine cats a page; an unfound cat is a dark shape that cannot be tapped.
			GameObject cat = Kit.Bare("cat" + (i + 1), c.CatGroupeObj[i / 9]);
			cat.Add<Renderer>();
			cat.Add<Collider2D>().enabled = false;
			c.CatSprite[i] = cat.Add<UISprite>();
			c.CatSprite[i].spriteName = "cat" + (i + 1);
			c.CatSprite[i].color = new Color(0, 0, 0);
			// The tap sends CatUp with the cat's own name, "cat1" to "cat51".
			Kit.Button(cat, c.gameObject, "CatUp", "cat" + (i + 1));
			c.CatNameLabel[i] = Kit.Ui("catname" + (i + 1), c.CatGroupeObj[i / 9]).Add<UILabel>();
			c.CatNameLabel[i].text = "？？？";
		}
		// Only the first page starts active.
		for (int p = 1; p < 6; p++) c.CatGroupeObj[p].Inactive();

		// Here DirBtn[0] is the left arrow, the opposite order from StageSelect.
		c.DirBtn = new[] { Kit.Obj("btn_left", null, -280, -400).Add<UISprite>(), Kit.Obj("btn_right", null, 280, -400).Add<UISprite>() };
		c.DirBtn[0].spriteName = "btn_left";
		c.DirBtn[1].spriteName = "btn_right";
		Kit.Button(c.DirBtn[0].gameObject, c.gameObject, "CollectionChange", "Left");
		Kit.Button(c.DirBtn[1].gameObject, c.gameObject, "CollectionChange", "Right");
		Kit.Button(Kit.Obj("CollectionHome", null, -260, 440), c.gameObject, "SceneMove", "Home");
		Kit.Button(Kit.Obj("CollectionSelect", null, 260, 440), c.gameObject, "SceneMove", "Select");

		c.UpBgObj = Kit.Obj("UpBg").Untappable();
		c.CatUpSprite = Kit.Ui("CatUpSprite", c.UpBgObj).Add<UISprite>();
		c.CatUpNameLabel = Kit.Ui("CatUpName", c.UpBgObj).Add<UILabel>();
		c.CatUpInfoLabel = Kit.Ui("CatUpInfo", c.UpBgObj).Add<UILabel>();
		Kit.Button(Kit.Obj("CatUpCloseBtn", c.UpBgObj, 260, 300), c.gameObject, "CatUpClose");
		// UpBg is deactivated only after its sprite, labels and close button are under it.
		c.UpBgObj.Inactive();

		Kit.Bare("UiManager").Add<UiManager>();

		ToolBars();
		Kit.Ui("BottomCursorbar");
		Kit.Bare("BottomToolbarAnchor").Add<UIAnchor>();
		Kit.Bare("BottomCursorbarAnchor").Add<UIAnchor>();
		Kit.Bare("UiToolBarManager").Add<UiToolBarManager>();
		// The share button (NGUI's button message to its own TwitterBtn).
		GameObject tweet = Kit.Obj("TwitterBtn", null, 0, 440);
		tweet.Add<TwitterBtn>();
		Kit.Button(tweet, tweet, "SendTwitterBtn");
	}

	static void Result()
	{
		MainCamera();
		ResultManager rm = Kit.Bare("ResultManager").Add<ResultManager>();
		rm.CatObj = new GameObject[51];
		// The same count of 51 cats as the Collection, each starting hidden.
		for (int i = 0; i < 51; i++) rm.CatObj[i] = Kit.Ui("ResultCat" + (i + 1)).Hidden();
		Kit.Bare("UiManager").Add<UiManager>();
		foreach (string b in new[] { "btn_home", "btn_twitter", "btn_select" }) Kit.Obj(b);
	}

	static void Opening()
	{
		MainCamera();
		global::Opening o = Kit.Bare("Opening").Add<global::Opening>();
		// The story starts on the "_1" images; tapping Page calls SerifuChange.
		o.PictureSprite = Picture("OpPicture", "op_pic_1");
		o.FontSprite = Picture("OpStory", "op_story_1");
		Kit.Button(Kit.Obj("Page"), o.gameObject, "SerifuChange");
	}

	static void Ending()
	{
		MainCamera();
		global::Ending e = Kit.Bare("Ending").Add<global::Ending>();
		e.PictureSprite = Picture("EdPicture", "ed_pic_1");
		e.FontSprite = Picture("EdStory", "ed_story_1");
		Kit.Button(Kit.Obj("Page"), e.gameObject, "SerifuChange");
	}
}
