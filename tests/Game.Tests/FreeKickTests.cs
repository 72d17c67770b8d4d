/*
 * Plays the free kick scene with swipe inputs. Start seeds Random, sets mode, camera, players and
 * keeper in GameOptions, loads the scene and runs it for six seconds. Scores are read from
 * MGControl's score_handler, index 0 for player 1 and index 1 for player 2, and also from the
 * lines the game logs.
 */
using UnityEngine;
using Xunit;

public class FreeKickTests
{
	/// <summary>
	/// A swipe from y 150 to y 250 in 0.15 s takes a shot; the reverse swipe is refused.
	/// </summary>
	const string Shot = "swipe 640 150 640 250 0.15";

	static MGControl Start(Type_Mode mode, int seed, string player1 = "nrm_portugal_01")
	{
		TestHost.Start();
		UnityEngine.Random.seed = seed;
		GameOptions.SetGameMode(mode);
		GameOptions.SetCameraMode(Type_Camera.Normal);
		GameOptions.SetPlayer1Name(player1);
		GameOptions.SetPlayer2Name("big_germany_01");
		GameOptions.SetGK1Name("GoalKeeperLevel3");
		TestHost.Load("GAME_FREEKICK");
		// Six seconds of running lets the scene get past its start before any input.
		EngineHost.Run(6f);
		return TestHost.Find<MGControl>("MGControl");
	}

	[Fact]
	public void AgainstTheCpuAGoalScoresFiveAndTheMatchEndsWithTheFinalScore()
	{
		MGControl mg = Start(Type_Mode.cpu, 1);
		// The reversed swipe must score nothing and log "Can't shoot".
		TestHost.Input("swipe 640 250 640 150 0.15", "wait 2");
		Assert.Equal(0f, mg.score_handler.scores[0]);
		Assert.Contains("[error] Can't shoot", TestHost.Lines);

		TestHost.Input(Shot, "wait 3");
		Assert.True(TestHost.Shown("[text] Score_P1: 005"));
		// Shoots until the final score line appears, at most 100 times.
		for (int i = 0; i < 100 && !TestHost.Lines.Exists(l => l.StartsWith("[error] FINAL SCORE")); i++) TestHost.Input(Shot, "wait 3");
		Assert.True(mg.score_handler.scores[1] > 0);
		Assert.Contains("[error] FINAL SCORE PLAYER1: " + mg.score_handler.scores[0] + " FINAL SCORE PLAYER2: " + mg.score_handler.scores[1], TestHost.Lines);
	}

	[Fact]
	public void AMorePreciseShooterLiftsTheSameSwipeLessForItsSensitivity()
	{
		System.Func<string, int, float> lift = (shooter, precision) =>
		{
			MGControl mg = Start(Type_Mode.cpu, 1, shooter);
			shoot_control aim = mg.input_control.shoot_controller;
			TestHost.Input(Shot);
			// The aim point's vertical move is divided by the sensitivity row for the shooter's
			// precision (index precision − 1). This puts both shooters on the same footing.
			return (aim.destiny_point.position.y - aim.initial_destiny_point.position.y) / mg.lv_player_sensibility[precision - 1].y;
		};
		// The example's women have precision 3, its normal builds 2.
		Assert.True(lift("wmn_argelia_01", 3) < lift("nrm_portugal_01", 2));
	}

	[Fact]
	public void TwoPlayersOnOneDeviceTakeTurns()
	{
		MGControl mg = Start(Type_Mode.versus_local, 1);
		// After ten shots only player 1 has scored. The next ten score only for player 2, so the
		// turns alternate by device.
		for (int i = 0; i < 10; i++) TestHost.Input(Shot, "wait 3");
		float first = mg.score_handler.scores[0];
		Assert.True(first > 0);
		Assert.Equal(0f, mg.score_handler.scores[1]);
		for (int i = 0; i < 10; i++) TestHost.Input(Shot, "wait 3");
		Assert.Equal(first, mg.score_handler.scores[0]);
		Assert.True(mg.score_handler.scores[1] > 0);
	}

	[Fact]
	public void AKeeperSaveScoresNothing()
	{
		MGControl mg = Start(Type_Mode.cpu, 1);
		int saves = 0;
		for (int i = 0; i < 8; i++)
		{
			float before = mg.score_handler.scores[0];
			int faces = TestHost.Lines.FindAll(l => l == "[show] SuperShot_P1").Count;
			TestHost.Input(Shot, "wait 0.2");
			// The keeper's state is read 0.2 s after the shot, before the result plays out.
			bool catches = mg.goal_keeper.gameObject.activeSelf && mg.goal_keeper.catches_ball;
			TestHost.Input("wait 3");
			// A super shot (its shooter's face shows) passes the keeper.
			catches &= TestHost.Lines.FindAll(l => l == "[show] SuperShot_P1").Count == faces;
			// Only shots the keeper caught are checked for adding nothing, and at least one of the
			// eight must be such a save.
			if (catches) { saves++; Assert.Equal(before, mg.score_handler.scores[0]); }
		}
		Assert.True(saves > 0);
	}

	[Fact]
	public void ASuperShotFliesAndScoresAndShowsTheShootersFaceForAWhile()
	{
		MGControl mg = Start(Type_Mode.cpu, 1);
		bool seen = false;
		for (int i = 0; i < 10 && !seen; i++)
		{
			float before = mg.score_handler.scores[0];
			TestHost.Input(Shot, "wait 1");
			// Any one of the five super shot effect objects counts as a super shot.
			seen = TestHost.Find("SuperShootFire") != null || TestHost.Find("SuperShootHover") != null || TestHost.Find("SuperShootMirage") != null
				|| TestHost.Find("SuperShootPinPoint") != null || TestHost.Find("SuperShootSonic") != null;
			TestHost.Input("wait 4");
			// A super shot must add exactly 5.
			if (seen) Assert.Equal(before + 5, mg.score_handler.scores[0]);
		}
		Assert.True(seen);
		int shown = TestHost.Lines.IndexOf("[show] SuperShot_P1");
		// The face must be shown and then hidden, in that order.
		Assert.True(shown >= 0 && TestHost.Lines.IndexOf("[hide] SuperShot_P1", shown) > shown);
	}
}
