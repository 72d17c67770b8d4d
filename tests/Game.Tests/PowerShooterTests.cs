/*
 * Drives the power-shooter scene through TestHost with taps timed against each player's power bar,
 * then reads obstacle positions, the score handler and the output lines. The tests check push
 * distance, chaining, the end-of-match board and split-screen input. Each test starts a fresh host
 * through TestHost.Game with seed 2 and a named second player, so the expected numbers rest on
 * that seed.
 */
using UnityEngine;
using Xunit;

public class PowerShooterTests
{
	static PowerShooterGameControl Start(Type_Mode mode)
	{
		TestHost.Game("GAME_POWERSHOOTER", mode, 2, "big_germany_01");
		EngineHost.Run(6f);
		return TestHost.Find<PowerShooterGameControl>("PowerShooterGameControl");
	}

	/// <summary>Waits until the player's bar is at that point of its cycle, then taps on that player's side.</summary>
	static void TapAt(PowerShooterGameControl psg, int player, float barPoint)
	{
		PowerBarControl bar = psg.input_control[player].power_bar;
		// Steps one frame at a time until the bar's normalized power is within 0.02 of barPoint,
		// for at most 200 frames, and the tap is sent even if that point was never reached. For
		// barPoint 0.5, a reading between 0.48 and 0.52 stops the loop.
		for (int i = 0; i < 200 && Mathf.Abs(bar.GetNormalizedCurrentPower() - barPoint) > 0.02f; i++) EngineHost.Frame();
		// The tap lands at x 300 for player 0 and at x 980 for any other player, so each player
		// taps their own half.
		TestHost.Input(player == 0 ? "tap 300 300" : "tap 980 300");
	}

	static float ObstacleZ(int player) { return TestHost.Find<TrainingObstacleControl>("Obstacle_P" + (player + 1)).transform.position.z; }

	[Fact]
	public void TopOfTheBarPushesFurtherAndChainsAndTheFinalBoardComes()
	{
		PowerShooterGameControl psg = Start(Type_Mode.cpu);
		float z0 = ObstacleZ(0);
		TapAt(psg, 0, 0.08f);
		TestHost.Input("wait 2");
		// Pushing moves the obstacle toward lower z, so the push distance is the z before the tap
		// minus the z after it.
		float weak = z0 - ObstacleZ(0);
		float z1 = ObstacleZ(0);
		TapAt(psg, 0, 0.5f);
		TestHost.Input("wait 2");
		// A tap at mid-bar must push more than twice as far as the near-bottom tap at 0.08.
		Assert.True(z1 - ObstacleZ(0) > weak * 2f);
		TapAt(psg, 0, 0.5f);
		TestHost.Input("wait 2");
		Assert.True(TestHost.Shown("[text] Chain_P1: 2"));
		Assert.Equal(3f, psg.score_handler.scores[0]);

		// Keeps tapping at mid-bar, at most 40 times, until a line starting with the final-score
		// text appears; the next assertion fails if the cap is reached first.
		for (int i = 0; i < 40 && !TestHost.Lines.Exists(l => l.StartsWith("[error] FINAL SCORE")); i++) { TapAt(psg, 0, 0.5f); TestHost.Input("wait 2"); }
		Assert.Contains("[error] FINAL SCORE PLAYER1: " + psg.score_handler.scores[0] + " FINAL SCORE PLAYER2: " + psg.score_handler.scores[1], TestHost.Lines);
		Assert.True(TestHost.Shown("[show] Panel_FinalScore") || TestHost.Shown("[show] Panel_Record"));
	}

	[Fact]
	public void TwoPlayersTapOnTheirOwnHalf()
	{
		PowerShooterGameControl psg = Start(Type_Mode.versus_local);
		TapAt(psg, 0, 0.5f);
		TestHost.Input("wait 0.5");
		// Only player 0's score moves after a tap at x 300, so the second player did not take the
		// tap.
		Assert.Equal(1f, psg.score_handler.scores[0]);
		Assert.Equal(0f, psg.score_handler.scores[1]);
		TapAt(psg, 1, 0.5f);
		TestHost.Input("wait 2");
		Assert.Equal(1f, psg.score_handler.scores[1]);
		Assert.True(ObstacleZ(1) < -6f);
	}
}
