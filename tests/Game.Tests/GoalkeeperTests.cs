/*
 * Plays the goalkeeper scene by diving with swipes. The shooter's chosen direction is read by
 * reflection from the controller's private shooter_direction field, so each test can dive the
 * right way or the wrong way on purpose. Start seeds Random with 3 and loads the scene with the
 * keeper under test. Scores are read from score_handler.scores[0].
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class GoalkeeperTests
{
	static GoalKeeperGameControl Start(string keeper, Type_Mode mode)
	{
		TestHost.Start();
		UnityEngine.Random.seed = 3;
		GameOptions.SetGameMode(mode);
		GameOptions.SetCameraMode(Type_Camera.Normal);
		GameOptions.SetPlayer1Name("nrm_portugal_01");
		GameOptions.SetGK1Name(keeper);
		GameOptions.SetGK2Name("GoalKeeperLevel1");
		TestHost.Load("GAME_GOALKEEPER");
		EngineHost.Run(6f);
		return TestHost.Find<GoalKeeperGameControl>("GoalKeeperGameControl");
	}

	/// <summary>Where the shooter will shoot: decided before the keeper dives, kept by the controller.</summary>
	static Type_Goal_Direction Shot(GoalKeeperGameControl gkg)
	{
		// If the field is renamed, GetField returns null and this line throws.
		return (Type_Goal_Direction)typeof(GoalKeeperGameControl).GetField("shooter_direction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gkg);
	}

	/// <summary>The swipe that dives to a direction, seen from behind the goal (screen right is the shooter's left).</summary>
	static string Dive(Type_Goal_Direction d)
	{
		string n = d.ToString();
		// The direction's name sets the offsets: a name ending in "left" gives +120 px on x, and
		// one ending in "right" gives −120. A name starting with "up" gives +120 on y, and "down"
		// gives −120. For example, upleft becomes swipe 640 360 760 480.
		int dx = n.EndsWith("left") ? 120 : n.EndsWith("right") ? -120 : 0;
		int dy = n.StartsWith("up") ? 120 : n.StartsWith("down") ? -120 : 0;
		return "swipe 640 360 " + (640 + dx) + " " + (360 + dy) + " 0.15";
	}

	static Type_Goal_Direction Opposite(Type_Goal_Direction d)
	{
		// Maps each direction to the one used for the wrong-side dive; any value not listed maps
		// to upleft.
		switch (d)
		{
			case Type_Goal_Direction.upleft: return Type_Goal_Direction.downright;
			case Type_Goal_Direction.left: return Type_Goal_Direction.right;
			case Type_Goal_Direction.downleft: return Type_Goal_Direction.upright;
			case Type_Goal_Direction.up: return Type_Goal_Direction.downright;
			case Type_Goal_Direction.down: return Type_Goal_Direction.upleft;
			case Type_Goal_Direction.center: return Type_Goal_Direction.upright;
			case Type_Goal_Direction.upright: return Type_Goal_Direction.downleft;
			case Type_Goal_Direction.right: return Type_Goal_Direction.left;
			default: return Type_Goal_Direction.upleft;
		}
	}

	[Theory]
	[InlineData("GoalKeeperLevel1")]
	[InlineData("GoalKeeperLevel2")]
	[InlineData("GoalKeeperLevel3")]
	public void DivingTheShotsWaySavesAndTheWrongSideShowsTheGoalAndScoresNothing(string keeper)
	{
		GoalKeeperGameControl gkg = Start(keeper, Type_Mode.cpu);
		TestHost.Input(Dive(Shot(gkg)), "wait 6");
		// Diving the shot's way adds 100 and shows no goal feedback.
		Assert.Equal(100f, gkg.score_handler.scores[0]);
		Assert.Null(TestHost.Find("GoalFeedback"));
		TestHost.Input(Dive(Opposite(Shot(gkg))), "wait 6");
		Assert.Equal(100f, gkg.score_handler.scores[0]);
		// The wrong dive adds nothing, and GoalFeedback is placed under the controller's marker.
		Assert.Equal(gkg.marker, TestHost.Find("GoalFeedback").transform.parent);
	}

	[Fact]
	public void ANeighbourDiveScoresWhatTheLevelTableGives()
	{
		GoalKeeperGameControl gkg = Start("GoalKeeperLevel3", Type_Mode.cpu);
		for (int i = 0; i < 10; i++)
		{
			Type_Goal_Direction shot = Shot(gkg);
			// The expected gain comes from the controller's own table for a center dive at level
			// 3: no catch gives 0, a catch with max_quality gives 100, and any other catch gives
			// 25.
			GK_result expected = gkg.CheckGKResult(shot, Type_Goal_Direction.center, Type_GoalKeeper.level3);
			float before = gkg.score_handler.scores[0];
			TestHost.Input(Dive(Type_Goal_Direction.center), "wait 6");
			float gained = gkg.score_handler.scores[0] - before;
			Assert.Equal(!expected.catches_ball ? 0f : expected.max_quality ? 100f : 25f, gained);
		}
	}

	[Fact]
	public void AWholeMatchAgainstTheCpuEndsWithTheFinalScore()
	{
		GoalKeeperGameControl gkg = Start("GoalKeeperLevel2", Type_Mode.cpu);
		// Up to 80 correct dives, stopping as soon as the final score line is logged.
		for (int i = 0; i < 80 && !TestHost.Lines.Exists(l => l.StartsWith("[error] FINAL SCORE")); i++) TestHost.Input(Dive(Shot(gkg)), "wait 6");
		Assert.True(gkg.score_handler.scores[0] > 0);
		Assert.Contains(TestHost.Lines, l => l.StartsWith("[error] FINAL SCORE PLAYER1: " + gkg.score_handler.scores[0]));
	}
}
