/*
 * Loads whole scenes through Play and checks what each one stores, shows or loads next. Settings
 * come from the in-process GameServer started by GameFixture. Tool bar positions are derived from
 * a dpi ratio written straight into the PlayerPrefs file, plus the toolpos or cursorpos keys. Page
 * scenes advance on a fixed number of taps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("game")]
public class ScreenTests : GameFixture
{
	/// <summary>
	/// activeInHierarchy is false when any parent is inactive, not only when the object itself is.
	/// </summary>
	static bool Active(string name) { return Host.Get(name).activeInHierarchy; }

	[Fact]
	public void Title_stores_the_server_settings_and_makes_myHash_once()
	{
		Play.Load("Title");
		Assert.Equal("adon", Pref("adEnable"));
		Assert.Equal("1", Pref("BigBannerMode"));
		Assert.Equal("http://game-server.example/catroom/review", Pref("reviewurl"));
		// The default of -1 shows that 0 was actually written by Title and is not just a missing
		// key.
		Assert.Equal(0, PlayerPrefs.GetInt("toolpos", -1));
		int hash = PlayerPrefs.GetInt("myHash");
		Assert.InRange(hash, 111111111, 999999998);

		// A second Title load must keep the hash made by the first one.
		Play.Load("Title");
		Assert.Equal(hash, PlayerPrefs.GetInt("myHash"));
	}

	[Fact]
	public void Title_start_loads_st1_with_the_stage_running()
	{
		Play.Load("Title");
		List<string> errors = new List<string>();
		System.Action<string> sink = Debug.Sink;
		// Only lines starting with "Error:" are collected; other log lines are ignored.
		Debug.Sink = s => { if (s.StartsWith("Error:")) errors.Add(s); };
		try
		{
			Play.Tap("btn_start");
			Play.Wait(1);
		}
		finally { Debug.Sink = sink; }
		Assert.Equal("st1", Application.loadedLevelName);
		Assert.NotNull(Host.Get("Manager").GetComponent<ManagerSt1>());
		Assert.Empty(errors);
	}

	[Fact]
	public void StageSelect_unlocks_the_next_stage_and_loads_it_on_a_tap()
	{
		PlayerPrefs.SetInt("StageNo1", 1);
		Play.Load("StageSelect");
		// StageNo1 = 1 unlocks only the next stage, so stage2 takes taps and stage3 does not.
		Assert.True(Host.Get("stage2").collider.enabled);
		Assert.False(Host.Get("stage3").collider.enabled);

		Play.Tap("stage2");
		Assert.Equal("st2", Application.loadedLevelName);
	}

	[Fact]
	public void Collection_names_found_cats_pages_and_grants_cat51_at_fifty()
	{
		// Fifty found cats make Collection grant Cat51 when it loads.
		for (int i = 1; i <= 50; i++) PlayerPrefs.SetString("Cat" + i, "Get");
		Play.Load("Collection");
		Assert.Equal("Get", Pref("Cat51"));
		Assert.Equal("あめしょ", Host.Get("catname1").GetComponent<UILabel>().text);

		// btn_right swaps the first page group for the second.
		Play.Tap("btn_right");
		Assert.False(Active("CatGroupe1"));
		Assert.True(Active("CatGroupe2"));
	}

	/// <summary>A device's dpi ratio of 2, as its native side stores it.</summary>
	static void DpiRatio2()
	{
		// Writes the prefs file directly as one tab-separated line, and Reload makes PlayerPrefs
		// read it back.
		File.WriteAllText(PlayerPrefs.FilePath, "f\tWebDpiRatio\t2\n");
		PlayerPrefs.Reload();
	}

	[Fact]
	public void StageSelect_tool_bars_sit_the_scaled_banner_height_in_and_toolpos_above_the_footer()
	{
		DpiRatio2();
		PlayerPrefs.SetInt("toolpos", 10);
		Play.Load("StageSelect");
		Assert.Equal(-480f, Host.Get("FooterBannerBase").transform.position.y);
		// With ratio 2, the banner height is 50 × 2 = 100, so the bottom bar sits at -480 + 100 +
		// 10 = -370 and the top bar at 480 - 100 = 380.
		Assert.Equal(-480f + 50 * 2 + 10, Host.Get("BottomToolbar").transform.position.y);
		Assert.Equal(480f - 50 * 2, Host.Get("TopToolbar").transform.position.y);
	}

	[Fact]
	public void Collection_bottom_anchors_sit_the_scaled_banner_height_plus_toolpos_or_cursorpos_up()
	{
		DpiRatio2();
		PlayerPrefs.SetInt("toolpos", 10);
		PlayerPrefs.SetInt("cursorpos", 20);
		Play.Load("Collection");
		// The same 100-unit banner height, plus toolpos 10 gives 110 and plus cursorpos 20 gives
		// 120.
		Assert.Equal(50f * 2 + 10, Host.Get("BottomToolbarAnchor").GetComponent<UIAnchor>().pixelOffset.y);
		Assert.Equal(50f * 2 + 20, Host.Get("BottomCursorbarAnchor").GetComponent<UIAnchor>().pixelOffset.y);
	}

	[Fact]
	public void Collection_TwitterBtn_posts_the_score_and_opens_the_tweet_with_the_server_text()
	{
		PlayerPrefs.SetInt("MyScore", 7);
		Play.Load("Collection");
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// The server request and the opened URL are read from console output, so stdout is
		// captured and then restored even if a tap throws.
		Console.SetOut(output);
		try
		{
			Play.Tap("TwitterBtn");
			Play.Wait(0.5f);
		}
		finally { Console.SetOut(console); }
		// point=7 is the MyScore set above.
		Assert.Contains("POST http://game-server.example/prison/twitter/str_a.php com=0 point=7", output.ToString());
		Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?&text=0+I+escaped+from+the+cat+room%21", output.ToString());
	}

	[Fact]
	public void Opening_third_tap_loads_st1()
	{
		Play.Load("Opening");
		// The first two taps stay in Opening; the third loads st1.
		Play.Tap("Page");
		Play.Tap("Page");
		Assert.Equal("Opening", Application.loadedLevelName);
		Play.Tap("Page");
		Assert.Equal("st1", Application.loadedLevelName);
	}

	[Fact]
	public void Ending_fourth_tap_loads_Result()
	{
		Play.Load("Ending");
		for (int i = 0; i < 3; i++) Play.Tap("Page");
		Assert.Equal("Ending", Application.loadedLevelName);
		Play.Tap("Page");
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void MoviePopUp_card_get_shows_card_1_then_card_2()
	{
		Play.Load("Title");
		Play.Tap("btn_cardget");
		Assert.True(Active("picture_up_1"));
		Assert.Equal("movie_card_1", Host.Get("picture_1").GetComponent<tk2dSprite>().spriteName);

		Play.Tap("PictureUpClose");
		// The second card-get tap after a close shows card 2 and stores Card2 as 2.
		Play.Tap("btn_cardget");
		Assert.True(Active("picture_up_2"));
		Assert.False(Active("picture_up_1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Card2"));
	}
}
