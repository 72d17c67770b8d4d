using System;
using UnityEngine;
using Xunit;

public class VelocityTests
{
	static game_control Board(int player) { return TestHost.Find<game_control>("Board_P" + player); }

	/// <summary>A race from the menu's choices; it starts once the ready and go messages are gone.</summary>
	static void Race(Type_Mode mode, int seed)
	{
		TestHost.Start();
		GameOptions.GameToLoad(Type_Game_To_Load.velocity);
		TestHost.Game("GAME_VELOCITY", mode, seed, fresh: false);
		EngineHost.Run(5f);
	}

	/// <summary>Runs the race until an obstacle made of that prefab comes down the lane at x.</summary>
	static Transform Coming(game_control board, string prefab, float x)
	{
		for (int frame = 0; frame < 3000; frame++, EngineHost.Frame())
			foreach (Transform t in board.obstacles_folder)
				if (t.name == prefab + "(Clone)" && Mathf.Abs(t.position.x - x) < 0.5f && t.position.z > 0f) return t;
		throw new Exception("no " + prefab + " came");
	}

	[Fact]
	public void TheRunnerChangesLaneIsSlowedByAHitJumpsALowFenceAndThePointsNameTheWinner()
	{
		// The map of seed 11 has a tall fence and then a low fence in the right lane, and the CPU's
		// runner touches nothing while this one jumps the low fence.
		Race(Type_Mode.cpu, 11);
		game_control board = Board(1);
		Transform runner = board.player.transform;
		points_control points = board.player.GetComponent<points_control>();
		TestHost.Input("swipe 300 300 600 300", "wait 2.5");
		Assert.Equal(2f, runner.position.x, 2);

		Transform tall = Coming(board, "FenceTall", 2f);
		while (tall.position.z > 6f) EngineHost.Frame();
		float before = points.total, slowest = game_rules.speed;
		while (tall.position.z > -2f) { EngineHost.Frame(); slowest = Mathf.Min(slowest, game_rules.speed); }
		Assert.True(slowest < 7f);
		Assert.Equal(before, points.total);

		Transform low = Coming(board, "Fence", 2f);
		while (low.position.z > 6f) EngineHost.Frame();
		before = points.total;
		float speed = game_rules.speed;
		TestHost.Input("swipe 300 300 300 600 0.05");
		while (low.position.z > -2f) EngineHost.Frame();
		Assert.Equal(before + 10f, points.total);
		Assert.Equal(speed, game_rules.speed);

		EngineHost.Run(40f);
		float cpu = Board(2).player.GetComponent<points_control>().total;
		Assert.True(TestHost.Shown("[error] FINAL SCORE PLAYER1: " + points.total + " FINAL SCORE PLAYER2: " + cpu));
	}

	[Fact]
	public void TwoPlayersOnOneDeviceEachSteerTheirRunnerFromTheirHalfOfTheScreen()
	{
		Race(Type_Mode.versus_local, 8);
		Transform first = Board(1).player.transform, second = Board(2).player.transform;
		// A lane change takes half a second at the starting speed.
		TestHost.Input("swipe 900 300 1200 300", "wait 0.6");
		Assert.Equal(-2f, first.position.x, 2);
		Assert.Equal(12f, second.position.x, 2);
		TestHost.Input("swipe 100 300 500 300", "wait 2.5");
		Assert.Equal(2f, first.position.x, 2);
		Assert.Equal(12f, second.position.x, 2);
	}
}
