/*
 * xUnit tests that drive stages 13 to 24 through Play. Every test loads a stage scene and replays
 * taps, drags, tilts and waits. Most then run Clear() and expect ClearStageN to read "Clear",
 * usually with the freed cat's key reading "Get". The others check a single response or a failure
 * path, such as a wrong code or a wall touch, and that the goal can still be reached after it. The
 * wait lengths are part of what each test relies on.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The xUnit collection "game" keeps these tests from running in parallel with other tests of that
/// collection, which matters because they all go through the static Play and Host.
/// </summary>
[Collection("game")]
public class Stages13to24Tests : GameFixture
{
	static void Taps(params string[] names)
	{
		// Taps in the given order. A name given twice is tapped twice, and the code tests count on
		// that.
		foreach (string n in names) Play.Tap(n);
	}

	/// <summary>Tilts the vacuum of stage 22 along x for 0.4 s, then brakes it for 0.4 s.</summary>
	static void Push(float x)
	{
		Play.Tilt(x, 0);
		Play.Wait(0.4f);
		Play.Tilt(-x, 0);
		Play.Wait(0.4f);
		// Ends level, so the waits that follow leave the vacuum untilted instead of pushing it
		// further.
		Play.Tilt(0, 0);
	}

	[Fact]
	public void Stage13_cat_dragged_into_the_boots_and_turned_saves_cat21()
	{
		Play.Load("st13");
		Play.Drag("MoveCat", "Boots3");
		// BootsCat3 is tapped twice, which turns it two steps, the same one-step-per-tap rule the
		// next test checks on BootsCat1.
		Taps("BootsCat2", "BootsCat3", "BootsCat3");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage13"));
		Assert.Equal("Get", Pref("Cat21"));
	}

	[Fact]
	public void Stage13_one_tap_turns_cat1_one_step()
	{
		Play.Load("st13");
		Play.Tap("BootsCat1");
		Assert.Equal("st13_cat_front", Sprite("BootsCat1"));
		// A localScale.x of exactly 1 pins the sprite as unmirrored, since a negative x scale
		// would flip it in Unity.
		Assert.Equal(1f, Host.Get("BootsCat1").transform.localScale.x);
	}

	[Fact]
	public void Stage14_code_1502_saves_cat17()
	{
		Play.Load("st14");
		// The tap counts per digit are 1, 5, none and 2, matching the code 1502 in the test name.
		Taps("UpBtn1", "UpBtn2", "UpBtn2", "UpBtn2", "UpBtn2", "UpBtn2", "UpBtn4", "UpBtn4", "OkBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage14"));
		Assert.Equal("Get", Pref("Cat17"));
	}

	[Fact]
	public void Stage14_wrong_code_lights_the_error_lamps_and_OK_works_again()
	{
		Play.Load("st14");
		// OK with nothing entered is a wrong code.
		Play.Tap("OkBtn");
		Assert.Contains("renderer on", Play.Show("ErrorLamp1"));
		Assert.Equal("lamp_no", Sprite("DoorLamp"));
		// The 1 s wait lets the error lamp go off before the right code is entered, and the test
		// shows the OK button still works afterwards.
		Play.Wait(1);
		Assert.Contains("renderer off", Play.Show("ErrorLamp1"));
		Taps("UpBtn1", "UpBtn2", "UpBtn2", "UpBtn2", "UpBtn2", "UpBtn2", "UpBtn4", "UpBtn4", "OkBtn");
		Assert.Equal("lamp_ok", Sprite("DoorLamp"));
	}

	[Fact]
	public void Stage15_goods_swapped_chest_tilted_key_used_saves_cat15()
	{
		Play.Load("st15");
		Taps("Goods1", "Goods2");
		// A 4.5 s tilt to the right. Tilt(0, 0) then levels the device before the key is taken.
		Play.Tilt(1, 0);
		Play.Wait(4.5f);
		Play.Tilt(0, 0);
		Taps("Item1", "UseItem1", "DoorClose");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage15"));
		Assert.Equal("Get", Pref("Cat15"));
	}

	[Fact]
	public void Stage16_head_body_head_then_key_saves_cat12()
	{
		Play.Load("st16");
		Play.Tap("Cat");
		foreach (string part in new[] { "Head", "Body", "Head" })
		{
			Play.Tap(part);
			// A 0.5 s pause after each tap of Head, Body, Head.
			Play.Wait(0.5f);
		}
		Taps("Item1", "UseItem1", "DoorClose");
		// Exactly one door-open sound line must appear among the lines Log collects while Clear
		// runs.
		Assert.Single(Log(Clear), "[sound] door-open");
		Assert.Equal("Clear", Pref("ClearStage16"));
		Assert.Equal("Get", Pref("Cat12"));
	}

	[Fact]
	public void Stage17_left_right_right_left_saves_cat34()
	{
		Play.Load("st17");
		Taps("BtnLeft", "BtnRight", "BtnRight", "BtnLeft", "OkBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage17"));
		Assert.Equal("Get", Pref("Cat34"));
	}

	[Fact]
	public void Stage18_code_0121_saves_cat16()
	{
		Play.Load("st18");
		// The tap counts per digit are none, 1, 2 and 1, matching the name's 0121.
		Taps("UpBtn2", "UpBtn3", "UpBtn3", "UpBtn4", "OkBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage18"));
		Assert.Equal("Get", Pref("Cat16"));
	}

	[Fact]
	public void Stage19_scissors_then_balloon_and_cats_at_3_1_2_saves_cat30_and_cat21()
	{
		Play.Load("st19");
		Taps("Item2", "UseItem1", "String1", "UseItem1", "Cat2");
		Taps("Cat2", "Cat2", "Cat2", "Cat3", "Cat4", "Cat4");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage19"));
		Assert.Equal("Get", Pref("Cat30"));
		Assert.Equal("Get", Pref("Cat21"));
	}

	[Fact]
	public void Stage20_panel_pattern_saves_cat36()
	{
		Play.Load("st20");
		Taps("Panel1", "Panel3", "Panel3", "Panel5", "Panel5", "Panel8", "Panel9");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage20"));
		Assert.Equal("Get", Pref("Cat36"));
	}

	[Fact]
	public void Stage21_code_4612_saves_cat18()
	{
		Play.Load("st21");
		// The name's 4612 fits digits that start at 0 and wrap over ten. Four ups give 4, four
		// downs give 0 − 4 + 10 = 6, then one up and two ups give 1 and 2.
		Taps("UpBtn1", "UpBtn1", "UpBtn1", "UpBtn1", "DownBtn2", "DownBtn2", "DownBtn2", "DownBtn2", "UpBtn3", "UpBtn4", "UpBtn4", "OkBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage21"));
		Assert.Equal("Get", Pref("Cat18"));
	}

	[Fact]
	public void Stage22_vacuum_kept_on_the_seesaw_clears()
	{
		Play.Load("st22");
		// Push(-1) takes 0.8 s (0.4 s of tilt, then 0.4 s of braking). The 9 s wait that follows
		// is the time the vacuum must stay on the seesaw.
		Push(-1);
		Play.Wait(9);
		Clear();
		Assert.Equal("Clear", Pref("ClearStage22"));
	}

	[Fact]
	public void Stage22_touching_the_wall_restarts_the_count()
	{
		Play.Load("st22");
		Push(-1);
		Play.Wait(5);
		// A second push in the same direction must reach the wall, which the st22_fail sprite
		// confirms.
		Push(-1);
		Assert.Equal("st22_fail", Sprite("Count"));
		Push(1);
		Play.Wait(5);
		// Only 5 s have passed since the restart, so the door is still locked. After 4 s more, 9 s
		// in all, it opens.
		Assert.Equal("lamp_no", Sprite("DoorLamp"));
		Play.Wait(4);
		Assert.Equal("lamp_ok", Sprite("DoorLamp"));
	}

	[Fact]
	public void Stage23_code_5315_saves_cat32()
	{
		Play.Load("st23");
		Taps("UpBtn1", "UpBtn1", "UpBtn1", "UpBtn1", "UpBtn2", "UpBtn2", "DownBtn4", "DownBtn4", "OkBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage23"));
		Assert.Equal("Get", Pref("Cat32"));
	}

	[Fact]
	public void Stage23_cake_on_the_dish_lifts_the_ball_to_local_height_180()
	{
		Play.Load("st23");
		// Puts Ball under a bare Shelf object made by Kit. The later check reads localPosition, so
		// the 180 is measured relative to that parent.
		Host.Get("Ball").transform.SetParentLocal(Kit.Bare("Shelf", null, 0, 100).transform);
		Play.Tap("PresentBoxClose");
		Play.Drag("Cake", "Dish");
		Play.Wait(3.5f);
		Assert.Equal(180f, Host.Get("Ball").transform.localPosition.y);
		// Besides lifting the ball, the cake also makes BallString tappable.
		Assert.True(Host.Get("BallString").collider.enabled);
	}

	[Fact]
	public void Stage24_code_451_clears()
	{
		Play.Load("st24");
		Taps("UpBtn1", "UpBtn1", "UpBtn1", "DownBtn2", "OkBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage24"));
	}
}
