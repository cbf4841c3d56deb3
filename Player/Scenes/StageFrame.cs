using System;
using UnityEngine;

/// <summary>The objects every stage scene holds, and the handles a stage builder wires to.</summary>
public class StageParts
{
	public GameObject Bg1, Gimmic, GimmicItem, Manager;
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door Door;

	/// <summary>Puts the stage manager on "Manager" with its common inspector fields (BM, UM, IM,
	/// DoorObj) wired.</summary>
	public T Stage<T>() where T : MonoBehaviour
	{
		T m = Manager.AddComponent<T>();
		foreach (var f in new[] { new { n = "BM", v = (object)BM }, new { n = "UM", v = (object)UM }, new { n = "IM", v = (object)IM }, new { n = "DoorObj", v = (object)Door } })
			if (typeof(T).GetField(f.n) != null) Kit.Set(m, f.n, f.v);
		return m;
	}

	/// <summary>A close-up under Gimmic: tapping an object of the same name opens it.</summary>
	public GameObject CloseUp(string name) { return Kit.Obj(name, Gimmic, 0, 2000); }

	/// <summary>An item's close-up under GimmicItem, named after the item's sprite.</summary>
	public GameObject ItemCloseUp(string sprite) { return Kit.Obj(sprite, GimmicItem, 0, 3000); }
}

public static partial class Scenes
{
	/// <summary>"Ad" with its AdManager and the ad views it finds by name.</summary>
	public static AdManager Ads()
	{
		AdManager am = Kit.Bare("Ad").Add<AdManager>();
		Kit.Ui("imobileAdBanner").Add<ImobileSdkAdPlugin>();
		Kit.Ui("imobileAdBigBanner").Add<ImobileSdkAdPlugin>();
		foreach (string view in new[] { "AdBanner2", "AdBanner3", "AdIcon" }) Kit.Ui(view).Add<AdViewStandIn>();
		return am;
	}

	/// <summary>The ad bar: BarManager lays the tool bar and the ad views out around the bottom banner.</summary>
	public static BarManager Bars()
	{
		BarManager bar = Kit.Bare("BarManager").Add<BarManager>();
		Kit.Sprite("NendAdBanner", "", null, 0, -455).gameObject.Untappable().Size(320, 50);
		bar.BottomBar = Kit.Ui("BottomBar");
		bar.Toolarea = Kit.Ui("Toolarea").Size(640, 100);
		bar.Toolarea.Add<ToolArea>();
		bar.AdViewTop = Kit.Ui("AdViewTop");
		bar.AdViewBottom = Kit.Ui("AdViewBottom");
		bar.AdWebViewIcon = Kit.Ui("AdWebViewIcon");
		foreach (GameObject view in new[] { bar.AdViewTop, bar.AdViewBottom, bar.AdWebViewIcon }) view.Add<AdViewStandIn>();
		return bar;
	}

	/// <summary>The stage frame; itemNames are the sprite names of Item1, Item2, ... of this stage.</summary>
	public static StageParts Frame(params string[] itemNames)
	{
		StageParts s = new StageParts();

		MainCamera();
		Ads();
		Bars();

		Kit.Bare("StageManager").Add<StageManager>();

		s.Bg1 = Kit.Obj("Bg1");
		s.Gimmic = Kit.Bare("Gimmic");
		s.GimmicItem = Kit.Bare("GimmicItem");
		Kit.Obj("UpscreenCloseBtn", null, 0, -400);
		Kit.Obj("ItemUpscreenCloseBtn", null, 0, -400);

		for (int i = 1; i <= 4; i++)
		{
			Kit.Sprite("UseItemBox" + i, "item_box", null, -240 + 120 * (i - 1), -420).gameObject.Untappable();
			Kit.Sprite("UseItem" + i, "", null, -240 + 120 * (i - 1), -420).gameObject.Hidden();
		}

		GameObject menu = Kit.Obj("Menu");
		Kit.Sprite("MenuStageNum", "", menu).gameObject.Untappable();
		Kit.Obj("BtnMenu", null, 260, 440);
		Kit.Obj("btn_close", null, 260, 440);
		Kit.Sprite("StageNum", "", null, -260, 440).gameObject.Untappable();

		s.BM = Kit.Bare("BtnManager").Add<BtnManager>();
		s.IM = Kit.Bare("ItemManager").Add<ItemManager>();
		s.IM.ItemName = itemNames;

		GameObject chara = Kit.Bare("CharacterManager");
		chara.Add<CharacterManager>();
		Kit.Ui("Serifu").Add<UILabel>();
		Kit.Ui("SerifuItem").Add<UILabel>();
		foreach (string face in new[] { "Serifu_Jinan_Normal_Base", "Serifu_Jinan_Supri_Base", "Serifu_Jinan_Trouble_Base", "Item_Jinan_Normal_Base", "Item_Jinan_Supri_Base", "Item_Jinan_Trouble_Base", "SerifuNext" })
			Kit.Ui(face).Add<UISprite>();
		Kit.Ui("SerifuFrame");

		s.UM = Kit.Bare("UiManager").Add<UiManager>();
		GameObject hint = Kit.Obj("HintCloseBtn", null, 600, 0);
		hint.Add<AdWebViewMenu>();
		Kit.Obj("btn_hint", null, -200, 440);
		Kit.Obj("TweetpopUp");
		Kit.Obj("tweet_close_btn");
		GameObject joint = Kit.Obj("Joint").Untappable();
		foreach (string b in new[] { "btn_next", "btn_retry", "btn_select", "btn_home", "btn_twitter" }) Kit.Obj(b, joint);
		Kit.Sprite("JointStageNum", "", joint).gameObject.Untappable();
		tk2dSprite fade = Kit.Sprite("NewFadeinAnime", "", null);
		fade.color = new Color(0, 0, 0, 0);
		fade.gameObject.Hidden().Add<NewFadein>();
		Kit.Obj("AdoCollection", null, -720, 300).Hidden();
		GameObject pop = Kit.Obj("hint_review_pop", null, 0, -2000);
		Kit.Button(pop, hint, "Review");
		for (int i = 1; i <= 3; i++) Kit.Obj("pop" + i, pop);

		Kit.Obj("Door", null, 0, 100).Untappable();
		s.Door = Kit.Obj("DoorClose", null, 0, 100).Add<Door>();
		Kit.Sprite("DoorLamp", "lamp_no", null, 0, 260).gameObject.Untappable();
		Kit.Obj("ClearObj", null, 0, 100).Untappable().Add<ClearObj>();

		// Last, so that the stage manager starts after the door it reports to.
		s.Manager = Kit.Bare("Manager");
		return s;
	}

	/// <summary>Sprites name1..nameN; state (Kit.Untappable, Kit.Hidden) gives their start state,
	/// none leaves them tappable.</summary>
	public static tk2dSprite[] Sprites(string name, string sprite, GameObject parent, int count, Func<GameObject, GameObject> state = null)
	{
		tk2dSprite[] a = new tk2dSprite[count];
		for (int i = 0; i < count; i++)
		{
			a[i] = Kit.Sprite(name + (i + 1), sprite, parent);
			if (state != null) state(a[i].gameObject);
		}
		return a;
	}

	public static GameObject[] Objs(string name, GameObject parent, int count)
	{
		GameObject[] a = new GameObject[count];
		for (int i = 0; i < count; i++) a[i] = Kit.Obj(name + (i + 1), parent);
		return a;
	}

	/// <summary>A cat whose clip raises "Push" on frame 1 and "PushEnd" on frame 4.</summary>
	public static tk2dSpriteAnimator PushCat(string name, GameObject parent, string clip)
	{
		return Kit.Animator(name, parent, Kit.Clip(clip, 10, 6, 1, "Push", 4, "PushEnd"));
	}

	/// <summary>The dial lock of the code stages: UpBtn/DownBtn per digit, the digit sprites
	/// (and their small copies in the room), two error lamps, two OK lamps and the OK button.</summary>
	public static void Dials(object m, GameObject parent, int digits, string digit0)
	{
		GameObject[] up = new GameObject[digits], down = new GameObject[digits];
		for (int i = 0; i < digits; i++)
		{
			up[i] = Kit.Obj("UpBtn" + (i + 1), parent);
			down[i] = Kit.Obj("DownBtn" + (i + 1), parent);
		}
		Kit.Set(m, "UpBtnObj", up);
		Kit.Set(m, "DownbtnObj", down);
		Kit.Set(m, "TextSprite", Sprites("Text", digit0, parent, digits, Kit.Untappable));
		Kit.Set(m, "TextSSSprite", Sprites("TextSS", digit0, parent, digits, Kit.Untappable));
		Kit.Set(m, "ErrorLampSprite", Sprites("ErrorLamp", "lamp_error", parent, 2, Kit.Hidden));
		Kit.Set(m, "OkLampSprite", Sprites("OkLamp", "lamp_ok", parent, 2, Kit.Hidden));
		Kit.Set(m, "OKBtnSprite", Kit.Sprite("OkBtn", "ok_btn", parent));
	}

	/// <summary>A sprite the scene saved with renderer and collider off.</summary>
	public static tk2dSprite HiddenSprite(string name, string sprite = "", GameObject parent = null)
	{
		tk2dSprite s = Kit.Sprite(name, sprite, parent);
		s.gameObject.Hidden();
		return s;
	}

	/// <summary>A sprite that takes no taps (backgrounds, lamps, digits).</summary>
	public static tk2dSprite Picture(string name, string sprite, GameObject parent = null, float x = 0, float y = 0)
	{
		tk2dSprite s = Kit.Sprite(name, sprite, parent, x, y);
		s.gameObject.Untappable();
		return s;
	}

	/// <summary>Objects prefix1..prefixN with renderer and collider off, the first shown when firstShown.</summary>
	public static GameObject[] Stack(string prefix, GameObject parent, int n, bool firstShown)
	{
		GameObject[] a = Objs(prefix, parent, n);
		for (int i = 0; i < n; i++)
		{
			a[i].Untappable();
			if (i > 0 || !firstShown) a[i].renderer.enabled = false;
		}
		return a;
	}
}
