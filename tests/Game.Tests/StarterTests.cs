/*
 * Checks that a free-kick scene in Normal camera mode shows its Ready message right after loading,
 * while in AR mode it waits for a marker input first.
 */
using UnityEngine;
using Xunit;

public class StarterTests
{
	[Fact]
	public void A3DGameStartsOnLoad()
	{
		TestHost.Start();
		GameOptions.SetGameMode(Type_Mode.cpu);
		GameOptions.SetCameraMode(Type_Camera.Normal);
		TestHost.Load("GAME_FREEKICK");
		Assert.True(TestHost.Shown("[text] Message_Starting: Ready..."));
	}

	[Fact]
	public void AnARGameWaitsForTheMarker()
	{
		TestHost.Start();
		GameOptions.SetGameMode(Type_Mode.cpu);
		GameOptions.SetCameraMode(Type_Camera.AR);
		TestHost.Load("GAME_FREEKICK");
		TestHost.Input("wait 3");
		Assert.False(TestHost.Shown("[text] Message_Starting: Ready..."));
		TestHost.Input("marker found");
		Assert.True(TestHost.Shown("[text] Message_Starting: Ready..."));
		// Puts the camera mode back to Normal before the next test.
		GameOptions.SetCameraMode(Type_Camera.Normal);
	}
}
