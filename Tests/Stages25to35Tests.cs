/*
 * xUnit tests for stages 25 to 35, written in the same style: load a stage, replay input through
 * Play, then read PlayerPrefs, sprite names, renderer and collider flags, or the loaded scene. The
 * helpers wrap repeated input. Taps(name, n) covers tap counts that set digits, TakeAndSelect
 * handles slot 1, and Swings shakes the device. Code29 and JuiceInDish each hold a set-up that two
 * tests share, and Shelve covers rows of drags. Several tests check when colliders turn off and on
 * again, because a disabled collider is never hit by the raycasts the src managers use to find
 * taps.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Shares the "game" collection with the other stage tests, so these tests never run in parallel
/// with them.
/// </summary>
[Collection("game")]
public class Stages25to35Tests : GameFixture
{
	static bool ColliderOn(string name) { return Host.Get(name).collider.enabled; }

	static void Taps(string name, int n)
	{
		// An n of 0 or less taps nothing.
		for (int i = 0; i < n; i++) Play.Tap(name);
	}

	/// <summary>Takes Item1 into the first slot and selects it.</summary>
	static void TakeAndSelect()
	{
		Play.Tap("Item1");
		// Assumes the taken item lands in slot 1, which is where ItemManager.ItemGet puts it when
		// every slot is empty.
		Play.Tap("UseItem1");
	}

	/// <summary>Three swings of the device, right then left.</summary>
	static void Swings()
	{
		// Each cycle lasts 0.2 s (0.1 s right, 0.1 s left), so the three swings take 0.6 s.
		for (int i = 0; i < 3; i++)
		{
			Play.Tilt(0.8f, 0);
			Play.Wait(0.1f);
			Play.Tilt(-0.8f, 0);
			Play.Wait(0.1f);
		}
		// Ends level so that no tilt carries over into the next step.
		Play.Tilt(0, 0);
	}

	static void Code29()
	{
		// Taps digit 1 down once, digit 2 up once, digit 3 up twice, and leaves digit 4 as it is.
		Play.Tap("DownBtn1");
		Play.Tap("UpBtn2");
		Taps("UpBtn3", 2);
		Play.Tap("OkBtn");
	}

	/// <summary>Stage 30 up to the filled dish: code 1,8,7,3, the juice from the board, the dish.</summary>
	static void JuiceInDish()
	{
		// Digits that start at 0 and wrap over ten give the summary's code: one up gives 1, 0 − 2
		// + 10 = 8, 0 − 3 + 10 = 7, and three ups give 3.
		Play.Tap("UpBtn1");
		Taps("DownBtn2", 2);
		Taps("DownBtn3", 3);
		Taps("UpBtn4", 3);
		Play.Tap("OkBtn");
		TakeAndSelect();
		Play.Tap("Dish");
	}

	/// <summary>Drags names[i] onto "Shelf" + (i+1) + row; a null name leaves that shelf.</summary>
	static void Shelve(string row, params string[] names)
	{
		// The target is "Shelf" + (i+1) + row. For example, i = 0 with row "_2" gives "Shelf1_2",
		// and an empty row gives "Shelf1". A null entry skips a shelf but keeps the numbering of
		// the shelves after it.
		for (int i = 0; i < names.Length; i++)
			if (names[i] != null) Play.Drag(names[i], "Shelf" + (i + 1) + row);
	}

	[Fact]
	public void Stage25_board_358_breaker_and_key_clear_saves_cat31()
	{
		Play.Load("st25");
		// The tap counts 3, 5 and 8 set the board to the name's 358.
		Taps("Num1", 3);
		Taps("Num2", 5);
		Taps("Num3", 8);
		Play.Tap("BreakerLever");
		TakeAndSelect();
		Play.Tap("DoorClose");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage25"));
		Assert.Equal("Get", Pref("Cat31"));
	}

	[Fact]
	public void Stage26_cushions_2_5_3_clear_saves_cat28_and_cat34()
	{
		Play.Load("st26");
		Play.Tap("Switch1");
		Taps("Switch2", 4);
		Play.Tap("Switch3");
		Play.Wait(2.2f);
		TakeAndSelect();
		Play.Tap("Cat3");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage26"));
		Assert.Equal("Get", Pref("Cat28"));
		Assert.Equal("Get", Pref("Cat34"));
	}

	[Fact]
	public void Stage27_box_dragged_under_the_cat_clear_saves_cat26()
	{
		Play.Load("st27");
		Play.Drag("Box", "CatBoxIn");
		Play.Tap("Cat1");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage27"));
		Assert.Equal("Get", Pref("Cat26"));
	}

	[Fact]
	public void Stage28_cats_roll_six_balls_in_turn_clear_saves_cat23_and_cat29()
	{
		Play.Load("st28");
		for (int i = 0; i < 6; i++)
		{
			// Even i taps Cat2 and odd i taps Cat1, so the order is Cat2, Cat1, Cat2, Cat1, Cat2,
			// Cat1. The 3.1 s wait after each tap gives every roll time before the next cat is
			// tapped.
			Play.Tap(i % 2 == 0 ? "Cat2" : "Cat1");
			Play.Wait(3.1f);
		}
		TakeAndSelect();
		Play.Tap("DoorClose");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage28"));
		Assert.Equal("Get", Pref("Cat23"));
		Assert.Equal("Get", Pref("Cat29"));
	}

	[Fact]
	public void Stage29_code_4231_clear_saves_cat39_and_cat38()
	{
		Play.Load("st29");
		Code29();
		Clear();
		Assert.Equal("Clear", Pref("ClearStage29"));
		Assert.Equal("Get", Pref("Cat39"));
		Assert.Equal("Get", Pref("Cat38"));
	}

	[Fact]
	public void Stage29_wrong_code_lights_the_error_lamps_then_lets_the_code_be_tried_again()
	{
		Play.Load("st29");
		Play.Tap("OkBtn");
		Assert.True(Host.Get("ErrorLamp1").renderer.enabled);
		// While the error lamps are lit, both OK and the digit buttons refuse taps.
		Assert.False(ColliderOn("OkBtn"));
		Assert.False(ColliderOn("UpBtn1"));
		Play.Wait(0.6f);
		Assert.False(Host.Get("ErrorLamp1").renderer.enabled);
		// 0.6 s later the lamps are off and the buttons take taps again, so Code29 can then open
		// the door.
		Assert.True(ColliderOn("OkBtn"));
		Assert.Equal("lamp_no", Sprite("DoorLamp"));
		Code29();
		Assert.Equal("lamp_ok", Sprite("DoorLamp"));
	}

	[Fact]
	public void Stage29_cat38_cat_stops_taking_taps_during_its_clip()
	{
		Play.Load("st29");
		// Cat4 refuses taps until the device has been swung.
		Assert.False(ColliderOn("Cat4"));
		Swings();
		Assert.True(ColliderOn("Cat4"));
		Play.Tap("Cat4");
		Play.Wait(0.2f);
		// 0.2 s into its clip, Cat4's collider is off while Cat3's stays on, so only the cat that
		// is playing is locked. It is back on 1.2 s after the tap.
		Assert.False(ColliderOn("Cat4"));
		Assert.True(ColliderOn("Cat3"));
		Play.Wait(1);
		Assert.True(ColliderOn("Cat4"));
	}

	[Fact]
	public void Stage30_code_juice_and_three_swings_clear()
	{
		Play.Load("st30");
		JuiceInDish();
		// The code and the juice alone leave the door locked. The swings are still needed.
		Assert.Equal("lamp_no", Sprite("DoorLamp"));
		Swings();
		Clear();
		Assert.Equal("Clear", Pref("ClearStage30"));
	}

	[Fact]
	public void Stage30_used_juice_leaves_the_inventory()
	{
		Play.Load("st30");
		JuiceInDish();
		// Slot 1 is empty again in ItemManager's sense: its renderer and collider are both off.
		Assert.False(Host.Get("UseItem1").renderer.enabled);
		Assert.False(ColliderOn("UseItem1"));
	}

	[Fact]
	public void Stage31_figures_on_their_shelves_clear_saves_cat22_cat40_cat25_cat10()
	{
		Play.Load("st31");
		Shelve("", "Cat5", "Cat1", "Cat4", "Cat8", "Cat6", "Cat2", "Cat3", "Cat7");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage31"));
		foreach (string cat in new[] { "Cat22", "Cat40", "Cat25", "Cat10" }) Assert.Equal("Get", Pref(cat));
	}

	[Fact]
	public void Stage31_figure_on_the_wrong_shelf_keeps_the_door_locked()
	{
		Play.Load("st31");
		// Only the first two figures are swapped compared with the clearing order above.
		Shelve("", "Cat1", "Cat5", "Cat4", "Cat8", "Cat6", "Cat2", "Cat3", "Cat7");
		Assert.Equal("lamp_no", Sprite("DoorLamp"));
		Play.Tap("DoorClose");
		Play.Wait(2);
		// ClearObj staying untappable 2 s after a tap on DoorClose shows that the door did not
		// open.
		Assert.False(ColliderOn("ClearObj"));
	}

	[Fact]
	public void Stage32_panels_2_4_6_9_clear_saves_cat33()
	{
		Play.Load("st32");
		foreach (string p in new[] { "Panel2", "Panel4", "Panel6", "Panel9" }) Play.Tap(p);
		Clear();
		Assert.Equal("Clear", Pref("ClearStage32"));
		Assert.Equal("Get", Pref("Cat33"));
	}

	[Fact]
	public void Stage33_four_ribbons_open_the_meter_and_code_1023_clear()
	{
		Play.Load("st33");
		// Taps Item1 to Item4, the four ribbons.
		for (int i = 1; i <= 4; i++) Play.Tap("Item" + i);
		Play.Tap("Panel");
		// The tap counts per mark are 1, none, 2 and 3, matching the name's 1023.
		Play.Tap("Memori1");
		Taps("Memori3", 2);
		Taps("Memori4", 3);
		Play.Tap("OkBtn");
		Play.Tap("UpscreenCloseBtn");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage33"));
	}

	[Fact]
	public void Stage34_switches_1_1_0_2_walk_the_cats_to_their_cushions_clear_saves_cat6()
	{
		Play.Load("st34");
		// Panel4 is tapped twice before the first 1.2 s wait. The other switches are set
		// afterwards, then a second 1.2 s wait follows before Clear.
		Taps("Panel4", 2);
		Play.Wait(1.2f);
		Play.Tap("Panel1");
		Play.Tap("Panel2");
		Taps("Panel3", 3);
		Play.Wait(1.2f);
		Clear();
		Assert.Equal("Clear", Pref("ClearStage34"));
		Assert.Equal("Get", Pref("Cat6"));
	}

	[Fact]
	public void Stage35_two_shelf_rows_and_the_key_clear_saves_its_cats_and_next_goes_to_result()
	{
		Play.Load("st35");
		// Fills Shelf1_1 to Shelf4_1, then Shelf1_2 to Shelf3_2.
		Shelve("_1", "Cat3", "Cat5", "Cat6", "Cat7");
		Shelve("_2", "Cat10", "Cat4", "Cat9");
		Play.Wait(2.2f);
		TakeAndSelect();
		Play.Tap("DoorClose");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage35"));
		foreach (string cat in new[] { "Cat6", "Cat19", "Cat41", "Cat24", "Cat27" }) Assert.Equal("Get", Pref(cat));
		Play.Tap("btn_next");
		Play.Wait(3);
		// Application.loadedLevelName gives the name of the scene loaded last. The 3 s wait leaves
		// time for the move to Result.
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void Stage35_cat_taken_off_a_shelf_clears_its_entry()
	{
		Play.Load("st35");
		Play.Drag("Cat3", "Shelf1_1");
		// Dragging Cat3 onto Cat1 moves it off Shelf1_1.
		Play.Drag("Cat3", "Cat1");
		Shelve("_1", null, "Cat5", "Cat6", "Cat7");
		// With Shelf1_1 left empty the door stays inactive, so Cat3's old entry was cleared when
		// it was moved. Putting it back activates the door.
		Assert.False(Host.Get("DoorClose").activeSelf);
		Play.Drag("Cat3", "Shelf1_1");
		Assert.True(Host.Get("DoorClose").activeSelf);
	}
}
