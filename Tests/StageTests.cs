using UnityEngine;
using Xunit;

[Collection("game")]
public class StageTests : GameFixture
{
	/// <summary>Opens the door and taps the clear object.</summary>
	static void Clear()
	{
		Play.Tap("DoorClose");
		Play.Wait(2);
		Play.Tap("ClearObj");
	}

	[Fact]
	public void Stage1_door_opens_at_start_and_clear_saves_cat2()
	{
		Play.Load("st1");
		Clear();
		Assert.Equal("Clear", Pref("ClearStage1"));
		Assert.Equal("Get", Pref("Cat2"));
	}
}
