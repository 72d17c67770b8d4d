/*
 * Exercises the skill scene by reading which way the arrow points at each player's current target
 * point, then swiping with or against it on that player's half. It checks hits, misses and scores,
 * and that the timer ends the game with a final-score line.
 */
using UnityEngine;
using Xunit;

public class SkillTests
{
	static SkillGameController Start(Type_Mode mode)
	{
		TestHost.Game("GAME_SKILL", mode, 2);
		return TestHost.Find<SkillGameController>("GameControl");
	}

	/// <summary>Waits for the player's swipe marker, then swipes on that player's half, the arrow's way or the other.</summary>
	static void Swipe(SkillGameController skill, int player, bool arrowsWay)
	{
		// Waits up to 600 frames for the player's swipe marker, and swipes anyway if it never
		// appears.
		for (int i = 0; i < 600 && TestHost.Find("Swipe_P" + (player + 1)) == null; i++) EngineHost.Frame();
		SG_PlayerConfig config = skill.players[player];
		// The arrow is the direction stored on the point at the ball controller's destinyIndex,
		// the point the ball is headed for.
		Type_SkillGame_Direction arrow = config.points[config.ballController.destinyIndex].GetComponent<SkillPointData>().direction;
		// The swipe goes left when the arrow is LEFT and arrowsWay is true, or when the arrow is
		// any other direction and arrowsWay is false. For example, a RIGHT arrow with arrowsWay
		// false gives a left swipe.
		bool left = (arrow == Type_SkillGame_Direction.LEFT) == arrowsWay;
		int x = player == 0 ? 320 : 960;
		// A 100-pixel horizontal swipe at y 300 from the centre of that player's half, lasting
		// 0.1.
		TestHost.Input("swipe " + x + " 300 " + (left ? x - 100 : x + 100) + " 300 0.1");
	}

	[Fact]
	public void SwipingTheArrowsWayScoresAWrongWayMissesAndTheTimerEndsTheGame()
	{
		SkillGameController skill = Start(Type_Mode.cpu);
		Swipe(skill, 0, true);
		TestHost.Input("wait 0.6");
		Assert.True(skill.score_handler.scores[0] > 0);
		Swipe(skill, 0, true);
		TestHost.Input("wait 0.6");
		Assert.Equal(2, skill.players[0].hits);

		float scored = skill.score_handler.scores[0];
		Swipe(skill, 0, false);
		TestHost.Input("wait 5");
		// A wrong-way swipe resets the hit count to 0 and records one miss, while the score stays
		// where it was.
		Assert.Equal(0, skill.players[0].hits);
		Assert.Equal(1, skill.players[0].missed);
		Assert.Equal(scored, skill.score_handler.scores[0]);

		// Lets the rest of the time run out; the CPU player must have scored by then.
		TestHost.Input("wait 60");
		Assert.True(TestHost.Shown("[text] Timer: 0"));
		Assert.Contains("[error] FINAL SCORE PLAYER1: " + skill.score_handler.scores[0] + " FINAL SCORE PLAYER2: " + skill.score_handler.scores[1], TestHost.Lines);
		Assert.True(skill.score_handler.scores[1] > 0);
	}

	[Fact]
	public void TwoPlayersSwipeOnTheirOwnHalf()
	{
		SkillGameController skill = Start(Type_Mode.versus_local);
		Swipe(skill, 1, true);
		TestHost.Input("wait 0.6");
		Assert.True(skill.score_handler.scores[1] > 0);
		Assert.Equal(0f, skill.score_handler.scores[0]);
		Swipe(skill, 0, true);
		TestHost.Input("wait 0.6");
		Assert.True(skill.score_handler.scores[0] > 0);
	}
}
