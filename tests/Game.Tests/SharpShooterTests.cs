/*
 * Plays the sharp-shooter scene with swipe commands aimed at targets whose positions are read from
 * the scene's targets controller. It then checks the scores, the shot count and the final-score
 * line in both cpu and local two-player modes.
 */
using UnityEngine;
using Xunit;

public class SharpShooterTests
{
	static SharpShooterGameControl Start(Type_Mode mode)
	{
		TestHost.Game("GAME_SHARPSHOOTER", mode, 2);
		EngineHost.Run(6f);
		return TestHost.Find<SharpShooterGameControl>("SharpShooterGameControl");
	}

	/// <summary>
	/// The straight upward swipe that aims at a point of the wall, for precision 2: the aim starts at
	/// (0, 0.5) and one screen pixel moves it 0.049 units sideways and 0.0091 up.
	/// </summary>
	static string SwipeAt(Vector3 target)
	{
		// Example: a target at (0.98, 1.41) gives dx = round(0.98 / 0.0491) = 20 and dy =
		// round(0.91 / 0.00912) = 100, so the swipe runs from (640, 5) to (660, 105).
		int dx = (int)Mathf.Round(target.x / 0.0491f), dy = (int)Mathf.Round((target.y - 0.5f) / 0.00912f);
		return "swipe 640 5 " + (640 + dx) + " " + (5 + dy) + " 0.15";
	}

	[Fact]
	public void AHitScoresItsTargetsPointsAndAMissNothing()
	{
		SharpShooterGameControl ssg = Start(Type_Mode.cpu);
		Vector3 tiny = ssg.targets_controller.GetTargetPosition(Type_Target.tiny);
		TestHost.Input(SwipeAt(tiny), "wait 4");
		Assert.Equal(30f, ssg.score_handler.scores[0]);
		Assert.True(TestHost.Shown("[text] Points(Clone): +30"));

		Vector3 big = ssg.targets_controller.GetTargetPosition(Type_Target.big);
		TestHost.Input(SwipeAt(big), "wait 4");
		// A hit on the big target adds 5 to the 30 already scored.
		Assert.Equal(35f, ssg.score_handler.scores[0]);

		// This point lies far to the side and high and is treated as a miss. The score stays at
		// 35, while shoot_index still counts three shots.
		TestHost.Input(SwipeAt(new Vector3(9.5f, 6.5f, 20f)), "wait 6");
		Assert.Equal(35f, ssg.score_handler.scores[0]);
		Assert.Equal(3, ssg.shoot_index);
	}

	[Fact]
	public void TheMatchEndsWithTheFinalScoreAndTwoPlayersTakeTurns()
	{
		SharpShooterGameControl ssg = Start(Type_Mode.versus_local);
		for (int i = 0; i < 10; i++) TestHost.Input(SwipeAt(ssg.targets_controller.GetTargetPosition(Type_Target.big)), "wait 4");
		// In versus_local the first ten swipes all count for player 1, and ten big hits at 5 each
		// make 50.
		Assert.Equal(50f, ssg.score_handler.scores[0]);
		Assert.Equal(0f, ssg.score_handler.scores[1]);
		for (int i = 0; i < 10; i++) TestHost.Input(SwipeAt(ssg.targets_controller.GetTargetPosition(Type_Target.medium)), "wait 4");
		Assert.Equal(50f, ssg.score_handler.scores[0]);
		// The next ten swipes are scored for player 2, while player 1 stays at 50.
		Assert.True(ssg.score_handler.scores[1] >= 50f);
		// Keeps swiping, up to 50 more times, until the final-score line appears.
		for (int i = 0; i < 50 && !TestHost.Lines.Exists(l => l.StartsWith("[error] FINAL SCORE")); i++)
			TestHost.Input(SwipeAt(ssg.targets_controller.GetTargetPosition(Type_Target.medium)), "wait 4");
		Assert.Contains("[error] FINAL SCORE PLAYER1: " + ssg.score_handler.scores[0] + " FINAL SCORE PLAYER2: " + ssg.score_handler.scores[1], TestHost.Lines);
	}
}
