/*
 * Exercises smaller parts of the game inside a freshly booted player, one test at a time in the
 * "game" collection. Crypt is reached by reflection. SoundManager is built by hand, with its
 * private lists written through Kit.Set and its effect sources read back by reflection. The other
 * tests check view ids, the stage state a load starts with, and ad visibility on st1 as the menu,
 * close and clear taps change it. Sounds and logs are checked through the Debug lines that
 * GameFixture.Log collects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("game")]
public class RuleTests : GameFixture
{
	// ---- Crypt (an internal class of the game: reached by name) --------------------------------

	static object Crypt(string method, params object[] args)
	{
		// The type is looked up by name in the assembly that holds LoadXml.
		Type crypt = typeof(LoadXml).Assembly.GetType("Crypt");
		// The runtime types of the arguments choose the overload, so ("missing") and ("missing",
		// "none") reach different methods. Every argument must be non-null, because GetType is
		// called on each one.
		Type[] types = Array.ConvertAll(args, a => a.GetType());
		try { return crypt.GetMethod(method, types).Invoke(null, args); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}

	[Fact]
	public void Crypt_keeps_a_string_and_an_int_in_PlayerPrefs_encrypted()
	{
		Crypt("SetString", "name", "あめしょ");
		Crypt("SetInt", "score", 42);
		// The stored key is the encrypted form of "name", so the checks below look for that key
		// and not the plain one.
		string key = (string)Crypt("Encrypt", "name");
		Assert.False(PlayerPrefs.HasKey("name"));
		Assert.True(PlayerPrefs.HasKey(key));
		Assert.NotEqual("あめしょ", PlayerPrefs.GetString(key));

		Assert.Equal("あめしょ", Crypt("GetString", "name"));
		Assert.Equal(42, Crypt("GetInt", "score"));
	}

	[Fact]
	public void Crypt_missing_key_gives_the_default_or_else_empty_text_and_no_int()
	{
		Assert.Equal("none", Crypt("GetString", "missing", "none"));
		Assert.Equal(7, Crypt("GetInt", "missing", 7));
		// With no default given, a missing string is expected to come back as empty text, while
		// the int overload below is expected to throw.
		Assert.Equal("", Crypt("GetString", "missing"));
		Assert.Throws<FormatException>(() => Crypt("GetInt", "missing"));
	}

	// ---- SoundManager -------------------------------------------------------------------------

	static AudioClip Clip(string name) { AudioClip c = new AudioClip(); c.name = name; return c; }

	/// <summary>A SoundManager as a scene would hold it: music "title", effects "tap" and "door".</summary>
	static SoundManager Sound()
	{
		// Only the two lists are filled in; the door effect keeps its default volume.
		SoundManager sm = new GameObject("SoundManager").AddComponent<SoundManager>();
		BGM bgm = new BGM(); bgm.Clip = Clip("title"); bgm.volume = 0.8f;
		SE tap = new SE(); tap.Clip = Clip("tap"); tap.volume = 0.5f;
		SE door = new SE(); door.Clip = Clip("door");
		Kit.Set(sm, "bgm_list", new[] { bgm });
		Kit.Set(sm, "se_list", new[] { tap, door });
		return sm;
	}

	static AudioSource[] Effects(SoundManager sm)
	{
		// se_source is private, so the sources are read by reflection in the order PlaySE fills
		// them.
		return (AudioSource[])typeof(SoundManager).GetField("se_source", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sm);
	}

	[Fact]
	public void PlayBGM_starts_the_clip_once_and_leaves_it_playing()
	{
		SoundManager sm = Sound();
		// The second PlayBGM of the same clip, made while it still plays, must log nothing.
		List<string> log = Log(() => { sm.PlayBGM("title"); Play.Wait(0.1f); sm.PlayBGM("title"); });
		Assert.Equal(new[] { "AudioSource plays title" }, log);
	}

	[Fact]
	public void PlaySE_takes_an_idle_source_and_se_mute_silences_effects()
	{
		SoundManager sm = Sound();
		sm.PlaySE("tap");
		sm.PlaySE("door");
		AudioSource[] se = Effects(sm);
		// Each call takes the next idle source: tap lands in source 0 and door in source 1.
		Assert.Equal("tap", se[0].clip.name);
		Assert.Equal("door", se[1].clip.name);
		Assert.True(se[1].isPlaying);
		Play.Wait(0.1f);
		// Source 0 holds tap, so after the wait its volume is expected to be tap's 0.5.
		Assert.Equal(0.5f, se[0].volume);

		sm.se_mute = true;
		Play.Wait(0.1f);
		// After the wait, every source is expected to be silent, including any source never used.
		Assert.All(se, s => Assert.Equal(0f, s.volume));
	}

	[Fact]
	public void An_unknown_sound_name_only_warns()
	{
		SoundManager sm = Sound();
		List<string> log = Log(() => { sm.PlayBGM("none"); sm.PlaySE("none"); });
		// The warnings come out in call order, BGM first, and nothing plays.
		Assert.Equal(new[] { "Warning: BGMName \"none\" Not Found", "Warning: SEName \"none\" Not Found" }, log);
	}

	// ---- ViewIdManagement ----------------------------------------------------------------------

	[Fact]
	public void Each_view_gets_its_own_id()
	{
		// The left call runs first, so if it returns 5 the right one must return 6.
		Assert.Equal(ViewIdManagement.createViewId() + 1, ViewIdManagement.createViewId());
	}

	// ---- StageStat.Stage ----------------------------------------------------------------------

	[Fact]
	public void A_stage_starts_on_Bg1_whatever_state_the_last_scene_left()
	{
		// Bg3 is set before the load, so the assertions prove the load itself resets the state.
		StageStat.Stage.SetStageState(StageStat.Stage.Bg3);
		Play.Load("st1");
		Assert.Equal(StageStat.Stage.Bg1, StageStat.Stage.GetStageState());
		Assert.Equal(StageStat.Stage.Bg1, Host.Get("BtnManager").GetComponent<BtnManager>().StagetState);
	}

	// ---- ads through a stage (st1) ------------------------------------------------------------

	/// <summary>The ad keys as LoadXml stores them; st1 loaded.</summary>
	static AdManager Stage(string adEnable, string bigBannerMode = "1")
	{
		// These keys are written before st1 loads, in the form LoadXml stores them.
		PlayerPrefs.SetString("adEnable", adEnable);
		foreach (string mode in new[] { "BannerMode1", "BannerMode2", "IconadMode" }) PlayerPrefs.SetString(mode, "1");
		PlayerPrefs.SetString("BigBannerMode", bigBannerMode);
		Play.Load("st1");
		return Host.Get("Ad").GetComponent<AdManager>();
	}

	[Fact]
	public void The_stage_menu_swaps_the_banner_for_the_big_banner_and_close_swaps_back()
	{
		AdManager am = Stage("adon");
		Assert.True(am.BannerVisible);
		Play.Tap("BtnMenu");
		Assert.True(am.BigBannerVisible);
		Assert.False(am.BannerVisible);
		Play.Tap("btn_close");
		Assert.False(am.BigBannerVisible);
		Assert.True(am.BannerVisible);
	}

	[Fact]
	public void With_ads_off_nothing_is_shown()
	{
		AdManager am = Stage("adoff");
		Play.Tap("BtnMenu");
		Assert.False(am.BigBannerVisible || am.BannerVisible || am.Banner2Visible || am.Banner3Visible || am.IconVisible);
		Play.Tap("btn_close");
		Assert.False(am.BigBannerVisible || am.BannerVisible || am.Banner2Visible || am.Banner3Visible || am.IconVisible);
	}

	[Fact]
	public void A_mode_key_0_keeps_its_ad_hidden()
	{
		AdManager am = Stage("adon", "0");
		Play.Tap("BtnMenu");
		Assert.False(am.BigBannerVisible);
		Assert.False(am.BannerVisible);
	}

	[Fact]
	public void The_scene_change_after_a_clear_keeps_the_big_banner()
	{
		// These taps repeat GameFixture.Clear without its lamp check; stage 1's door needs no
		// solving.
		AdManager am = Stage("adon");
		Play.Tap("DoorClose");
		Play.Wait(2);
		Play.Tap("ClearObj");
		Assert.True(am.BigBannerVisible);
		Assert.False(am.BannerVisible || am.Banner2Visible || am.Banner3Visible || am.IconVisible);
	}

	[Fact]
	public void The_tool_area_sits_on_the_top_of_the_bottom_banner()
	{
		Stage("adon");
		float bannerTop = Host.Get("NendAdBanner").renderer.bounds.max.y;
		// The tool area is expected exactly 50 world units above the top edge of the bottom
		// banner's renderer.
		Assert.Equal(bannerTop + 50, Host.Get("Toolarea").transform.position.y);
	}
}
