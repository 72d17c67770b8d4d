using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	const string Shot = "swipe 640 150 640 250 0.15";
	/// <summary>Both players' games run this many times faster than real time while online.</summary>
	const string Pace = "8";

	/// <summary>
	/// This test's player hosts: after one empty look at the master server it opens the game for
	/// the other player, who then finds it on the first look.
	/// </summary>
	static void Host(string scene, Type_Game_To_Load game, Type_Net_Game_Style style)
	{
		TestHost.Start();
		EngineHost.TimeScale = float.Parse(Pace);
		GameOptions.max_checks_to_change_net_mode = 1;
		GameOptions.SetNetGameStyle(style);
		GameOptions.GameToLoad(game);
		GameOptions.SetGK1Name("GoalKeeperLevel3");
		TestHost.Game(scene, Type_Mode.versus_net, 3, fresh: false);
		for (int i = 0; i < 100 && !Network.isServer; i++) EngineHost.Run(0.5f);
		Assert.True(Network.isServer);
	}

	/// <summary>The other player: the example on its own, through the menu to the same game online.</summary>
	static PlayerProcess Join(string game, string style, string nick)
	{
		PlayerProcess player = new PlayerProcess("main", "GAME_TIME_SCALE", Pace);
		player.RegisterAndLogIn(nick);
		player.Input("press Button_Play", "press Button_" + game, "press Button_Online", "press Button_" + style, "press Button_3D",
			"press icon_nrm_portugal_01", "press Button_Select", "tap 10 10", "press Button_GK3", "wait 2", "wait 1");
		return player;
	}

	[Fact]
	public void ANetworkFreeKickMatchIsPlayedOnBothSidesToTheSameFinalScore()
	{
		Host("GAME_FREEKICK", Type_Game_To_Load.game, Type_Net_Game_Style.non_competitive_game);
		using (PlayerProcess rival = Join("FreeKick", "Friendly", TestHost.NewNick()))
		{
			rival.WaitFor(l => l == "[warning] On connected server");
			MGControl mg = TestHost.Find<MGControl>("MGControl");
			for (int i = 0; i < 200 && !TestHost.Lines.Any(l => l.StartsWith("[error] FINAL SCORE")); i++)
			{
				TestHost.Input(Shot, "wait 1.5");
				rival.Input(Shot);
			}
			string final = TestHost.Lines.First(l => l.StartsWith("[error] FINAL SCORE"));
			Assert.True(mg.score_handler.scores[0] > 0 && mg.score_handler.scores[1] > 0);
			string theirs = rival.WaitFor(l => l.StartsWith("[error] FINAL SCORE"));
			Assert.Equal("[error] FINAL SCORE PLAYER1: " + mg.score_handler.scores[1] + " FINAL SCORE PLAYER2: " + mg.score_handler.scores[0], theirs);
		}
	}
}
