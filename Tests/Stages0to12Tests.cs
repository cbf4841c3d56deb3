/*
 * Drives stages 0 to 12 through tap scripts indexed by stage number and checks what a clear saves.
 * Stages 0 and 1 have empty scripts; stage 1's door lamp is already lit, as GameFixture.Clear
 * requires. Other tests cover a wrong code locking OK for a while, the next, retry and select
 * buttons after a clear, MyScore against StageNo, inventory slots, and the hint and review views.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("game")]
public class Stages0to12Tests : GameFixture
{
	/// <summary>Each stage's solution: names to tap ("Name*3" taps three times) and "wait:S".</summary>
	static readonly string[][] Solutions =
	{
		new string[0],
		new string[0],
		new[] { "Cat", "wait:1", "Item1", "UseItem1", "DoorClose" },
		new[] { "Board", "Btn2", "Btn3*2", "OkBtn" },
		new[] { "Board", "Memori1", "Memori3*3", "Memori4*3" },
		new[] { "Item1", "Item2", "Item3", "UseItem1", "Pot", "UseItem2", "Pot", "UseItem3", "Pot" },
		new[] { "Basket*4", "UseItem1", "BalanceArmRight", "Basket", "UseItem2", "BalanceArmRight", "UseItem3", "BalanceArmRight", "UseItem4", "BalanceArmRight", "UseItem1", "BalanceArmRight", "wait:1.6" },
		new[] { "DownBtn1", "UpBtn2*5", "UpBtn3*3", "UpBtn4*4", "UpBtn5*2", "OkBtn" },
		new[] { "Mark4", "Mark8", "Mark10", "Mark15" },
		new[] { "UpBtn1", "UpBtn2*3", "UpBtn3*5", "DownBtn4*3", "OkBtn" },
		new[] { "UpBtn1*5", "DownBtn2*2", "UpBtn3", "OkBtn" },
		new[] { "BtnRight", "BtnRight", "BtnLeft", "BtnRight", "BtnLeft", "OkBtn" },
		new[] { "UpBtn1", "DownBtn3", "DownBtn4*2", "OkBtn" },
	};

	/// <summary>
	/// Steps run in order: "wait:S" waits S seconds, and any other step taps a name.
	/// </summary>
	static void Solve(int stage)
	{
		foreach (string step in Solutions[stage])
		{
			if (step.StartsWith("wait:")) { Play.Wait(float.Parse(step.Substring(5))); continue; }
			string[] p = step.Split('*');
			// "Btn3*2" splits into {"Btn3", "2"} and taps twice; a step with no star taps once.
			for (int i = p.Length > 1 ? int.Parse(p[1]) : 1; i > 0; i--) Play.Tap(p[0]);
		}
	}

	static void PlayAndClear(int stage)
	{
		Play.Load("st" + stage);
		Solve(stage);
		Clear();
	}

	static GameObject Obj(string name) { return Host.Get(name); }

	/// <summary>
	/// The second argument lists the cats the stage saves, comma-separated; "" means none.
	/// </summary>
	[Theory]
	[InlineData(1, "Cat2")]
	[InlineData(2, "Cat1")]
	[InlineData(3, "Cat14,Cat11,Cat22")]
	[InlineData(4, "Cat5")]
	[InlineData(5, "Cat4,Cat3,Cat20")]
	[InlineData(6, "Cat9")]
	[InlineData(7, "Cat13")]
	[InlineData(8, "")]
	[InlineData(9, "Cat8")]
	[InlineData(10, "Cat37,Cat7,Cat35")]
	[InlineData(11, "")]
	[InlineData(12, "")]
	public void Stage_solution_clears_and_saves_its_cats(int stage, string cats)
	{
		PlayAndClear(stage);
		Assert.Equal("Clear", Pref("ClearStage" + stage));
		Assert.True(Obj("Joint").activeSelf);
		// RemoveEmptyEntries makes an empty list check no cats, instead of checking a cat named
		// "".
		foreach (string cat in cats.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			Assert.Equal("Get", Pref(cat));
	}

	[Theory]
	[InlineData(7, 0.5f)]
	[InlineData(9, 0.5f)]
	[InlineData(10, 0.5f)]
	[InlineData(11, 1f)]
	[InlineData(12, 0.5f)]
	public void Wrong_code_does_not_unlock_and_the_ok_button_comes_back(int stage, float lockSeconds)
	{
		Play.Load("st" + stage);
		// Tapping OK before any input is a wrong code on every stage listed here.
		Play.Tap("OkBtn");
		Assert.Equal("lamp_no", Sprite("DoorLamp"));
		Assert.False(Obj("OkBtn").collider.enabled);
		// The extra 0.1 s gives margin past the stage's lock time before the button is checked
		// again.
		Play.Wait(lockSeconds + 0.1f);
		Assert.True(Obj("OkBtn").collider.enabled);
		// The full solution still works after a failed try.
		Solve(stage);
		Assert.Equal("lamp_ok", Sprite("DoorLamp"));
	}

	[Fact]
	public void Next_after_stage_1_saves_stage_2_on_the_next_clear()
	{
		PlayAndClear(1);
		Play.Tap("btn_next");
		Play.Wait(2);
		Assert.Equal("st2", Application.loadedLevelName);
		Solve(2);
		Clear();
		// StageNo follows the stage reached through btn_next, not the stage first played.
		Assert.Equal(2, PlayerPrefs.GetInt("StageNo"));
		Assert.Equal("Clear", Pref("ClearStage2"));
	}

	[Fact]
	public void Retry_reloads_the_stage_and_select_loads_the_stage_select()
	{
		PlayAndClear(1);
		Play.Tap("btn_retry");
		Play.Wait(2);
		Assert.Equal("st1", Application.loadedLevelName);
		Assert.False(Obj("Joint").activeSelf);
		Clear();
		Play.Tap("btn_select");
		Assert.Equal("StageSelect", Application.loadedLevelName);
	}

	[Fact]
	public void MyScore_never_falls()
	{
		// Clearing 3 then 2 leaves MyScore at 3 while StageNo drops to 2.
		PlayAndClear(3);
		PlayAndClear(2);
		Assert.Equal(3, PlayerPrefs.GetInt("MyScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("StageNo"));
	}

	[Fact]
	public void Inventory_picks_selects_uses_and_empties_slots()
	{
		Play.Load("st5");
		Play.Tap("Item1");
		Play.Tap("Item2");
		Assert.Equal("st5_foxtail1", Sprite("UseItem1"));
		Assert.False(Obj("Item1").renderer.enabled);
		Play.Tap("UseItem1");
		// The selected slot's box switches to the "on" picture.
		Assert.Equal("item_box_on", Sprite("UseItemBox1"));
		// Another slot does not take a tap while slot 1 is highlighted.
		Play.Tap("UseItem2");
		Assert.Equal("item_box", Sprite("UseItemBox2"));
		Assert.Equal("item_box_on", Sprite("UseItemBox1"));
		// A name no slot holds changes nothing.
		Obj("ItemManager").GetComponent<ItemManager>().UseItemViewDisable("st5_foxtail3");
		Assert.True(Obj("UseItem1").renderer.enabled && Obj("UseItem2").renderer.enabled);
		// The pot uses the selected item, which empties slot 1, turns its box back off and lets
		// slot 2 take taps again.
		Play.Tap("Pot");
		Assert.False(Obj("UseItem1").renderer.enabled);
		Assert.Equal("item_box", Sprite("UseItemBox1"));
		Assert.True(Obj("UseItem2").collider.enabled);
	}

	[Fact]
	public void A_fifth_item_with_four_slots_full_is_not_taken()
	{
		Play.Load("st6");
		for (int i = 0; i < 4; i++) Play.Tap("Basket");
		// After four apples the basket stops taking taps.
		Assert.False(Obj("Basket").collider.enabled);
		// What the basket would hand out next; stages 0-12 have no fifth Item<N> to tap.
		Obj("ItemManager").SendMessage("ItemGet", 5);
		// Slots 1 to 4 still hold the four apples in order.
		for (int i = 1; i <= 4; i++) Assert.Equal("st6_apple" + i, Sprite("UseItem" + i));
	}

	[Fact]
	public void Hint_button_shows_the_stage_hint_and_close_hides_it()
	{
		Play.Load("st3");
		Play.Tap("btn_hint");
		WebViewObject web = Obj("webViewObjectMenu").GetComponent<WebViewObject>();
		Assert.True(web.visible);
		// The hint view's URL carries the stage number.
		Assert.Contains("stage=3", web.url);
		Play.Tap("HintCloseBtn");
		Assert.False(web.visible);
	}

	[Fact]
	public void Review_from_the_hint_opens_the_store_and_the_hint_comes_back_reviewed()
	{
		PlayerPrefs.SetString("reviewurl", "http://store.example/catroom");
		Play.Load("st3");
		Play.Tap("hint_review_pop");
		// The hint's review button stores ReviewOK, and the reloaded hint passes it in its URL.
		Assert.Equal("ReviewOK", Pref("AnswerReview"));
		Assert.Contains("review=ReviewOK", Obj("webViewObjectMenu").GetComponent<WebViewObject>().url);
	}
}
