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
	static void Host(string scene, Type_Game_To_Load game, Type_Net_Game_Style style, string nick = null)
	{
		TestHost.Start();
		if (nick != null) TestHost.RegisterAndLogIn(nick);
		EngineHost.TimeScale = float.Parse(Pace);
		GameOptions.max_checks_to_change_net_mode = 1;
		GameOptions.SetNetGameStyle(style);
		GameOptions.GameToLoad(game);
		GameOptions.SetGK1Name("GoalKeeperLevel3");
		TestHost.Game(scene, Type_Mode.versus_net, 3, fresh: false);
		for (int i = 0; i < 100 && !Network.isServer; i++) EngineHost.Run(0.5f);
		Assert.True(Network.isServer);
	}

	/// <summary>
	/// The other player: the example on its own, through the menu to the same game online; a private
	/// room's lines (name, password, confirm) follow the style.
	/// </summary>
	static PlayerProcess Join(string game, string style, string nick, params string[] room)
	{
		PlayerProcess player = new PlayerProcess("main", "GAME_TIME_SCALE", Pace);
		player.RegisterAndLogIn(nick);
		player.Input("press Button_Play", "press Button_" + game, "press Button_Online", "press Button_" + style);
		player.Input(room);
		player.Input("press Button_3D", "press icon_nrm_portugal_01", "press Button_Select", "tap 10 10", "press Button_GK3", "wait 2", "wait 1");
		return player;
	}

	/// <summary>Both players take their shots until the match ends; each side's final line, this side's first.</summary>
	static string[] PlayMatch(PlayerProcess rival, string shot = Shot, string pause = "wait 1.5")
	{
		for (int i = 0; i < 200 && !TestHost.Lines.Any(l => l.StartsWith("[error] FINAL SCORE")); i++)
		{
			TestHost.Input(shot, pause);
			rival.Input(shot);
		}
		return new[] { TestHost.Lines.First(l => l.StartsWith("[error] FINAL SCORE")), rival.WaitFor(l => l.StartsWith("[error] FINAL SCORE")) };
	}

	static string[] PlayFreeKickMatch(PlayerProcess rival)
	{
		rival.WaitFor(l => l == "[warning] On connected server");
		return PlayMatch(rival);
	}

	[Fact]
	public void ANetworkFreeKickMatchIsPlayedOnBothSidesToTheSameFinalScore()
	{
		Host("GAME_FREEKICK", Type_Game_To_Load.game, Type_Net_Game_Style.non_competitive_game);
		using (PlayerProcess rival = Join("FreeKick", "Friendly", TestHost.NewNick()))
		{
			string[] finals = PlayFreeKickMatch(rival);
			MGControl mg = TestHost.Find<MGControl>("MGControl");
			Assert.True(mg.score_handler.scores[0] > 0 && mg.score_handler.scores[1] > 0);
			Assert.Equal("[error] FINAL SCORE PLAYER1: " + mg.score_handler.scores[1] + " FINAL SCORE PLAYER2: " + mg.score_handler.scores[0], finals[1]);
		}
		// The rival leaving after the end shows no second scoreboard.
		EngineHost.Run(5f);
		Assert.Single(TestHost.Lines, l => l.StartsWith("[error] FINAL SCORE"));
	}

	[Fact]
	public void ACompetitiveMatchOpensItsRoomAndBothScoresReachTheRankings()
	{
		string host = TestHost.NewNick(), guest = TestHost.NewNick();
		Host("GAME_FREEKICK", Type_Game_To_Load.game, Type_Net_Game_Style.competitive_game, host);
		using (PlayerProcess rival = Join("FreeKick", "Competitive", guest))
		{
			PlayFreeKickMatch(rival);
			MGControl mg = TestHost.Find<MGControl>("MGControl");
			int mine = (int)mg.score_handler.scores[0], theirs = (int)mg.score_handler.scores[1];
			// The host started once, on the room's creation, not again on the guest's start.
			Assert.Single(TestHost.Lines, l => l == "[show] Message_Starting");
			EngineHost.Run(5f);
			TestHost.Menu(Type_Menu_To_Load.start);
			TestHost.Input("press Button_Ranking", "press Button_Ranking_FreeKick", "wait 1");
			string[] rows = TestHost.Find("Content_Ranking_FreeKick").GetComponentsInChildren<ScoreCFG>().Select(r => r.Player.text + " " + r.Score.text).ToArray();
			Assert.Contains(host + " " + mine, rows);
			Assert.Contains(guest + " " + theirs, rows);
		}
	}

	[Theory]
	[InlineData("GAME_GOALKEEPER", Type_Game_To_Load.mental, "GoalKeeper", false)]
	[InlineData("GAME_POWERSHOOTER", Type_Game_To_Load.power, "Power", false)]
	[InlineData("GAME_SHARPSHOOTER", Type_Game_To_Load.precision, "Precision", false)]
	[InlineData("GAME_SKILL", Type_Game_To_Load.skill, "Skill", false)]
	[InlineData("GAME_VELOCITY", Type_Game_To_Load.velocity, "Velocity", false)]
	[InlineData("GAME_GOALKEEPER", Type_Game_To_Load.mental, "GoalKeeper", true)]
	[InlineData("GAME_POWERSHOOTER", Type_Game_To_Load.power, "Power", true)]
	public void EveryOtherGameConnectsAndBothSidesStartOnTheRivalsReady(string scene, Type_Game_To_Load game, string button, bool competitive)
	{
		Host(scene, game, competitive ? Type_Net_Game_Style.competitive_game : Type_Net_Game_Style.non_competitive_game, competitive ? TestHost.NewNick() : null);
		using (PlayerProcess rival = Join(button, competitive ? "Competitive" : "Friendly", TestHost.NewNick()))
		{
			// This side's game runs while the rival connects and answers.
			for (int i = 0; i < 120 && !(rival.ShownSince("[text] Message_Starting: Ready...") && TestHost.Shown("[text] Message_Starting: Ready...")); i++) EngineHost.Run(0.5f);
			Assert.True(rival.ShownSince("[text] Message_Starting: Ready..."));
			Assert.True(TestHost.Shown("[text] Message_Starting: Ready..."));
			// A competitive host starts once, on the room's creation, not again on the guest's start.
			EngineHost.Run(2f);
			if (competitive) Assert.Single(TestHost.Lines, l => l == "[show] Message_Starting");
		}
	}

	[Fact]
	public void ANetworkSharpShooterMatchEndsOnBothSidesWithTheFinalScore()
	{
		Host("GAME_SHARPSHOOTER", Type_Game_To_Load.precision, Type_Net_Game_Style.non_competitive_game);
		using (PlayerProcess rival = Join("Precision", "Friendly", TestHost.NewNick()))
		{
			string[] finals = PlayMatch(rival);
			SharpShooterGameControl ssg = TestHost.Find<SharpShooterGameControl>("SharpShooterGameControl");
			Assert.Equal("[error] FINAL SCORE PLAYER1: " + ssg.score_handler.scores[0] + " FINAL SCORE PLAYER2: " + ssg.score_handler.scores[1], finals[0]);
			Assert.Equal("[error] FINAL SCORE PLAYER1: " + ssg.score_handler.scores[1] + " FINAL SCORE PLAYER2: " + ssg.score_handler.scores[0], finals[1]);
		}
	}

	[Fact]
	public void ANetworkPowerShooterMatchEndsOnceThoughTheIdleTimeoutWasPending()
	{
		Host("GAME_POWERSHOOTER", Type_Game_To_Load.power, Type_Net_Game_Style.non_competitive_game);
		using (PlayerProcess rival = Join("Power", "Friendly", TestHost.NewNick()))
		{
			PlayMatch(rival, "tap 300 300", "wait 1");
			// Longer than the idle timeout (20 s) that the last shots left pending.
			EngineHost.Run(25f);
			Assert.Single(TestHost.Lines, l => l.StartsWith("[error] FINAL SCORE"));
		}
	}

	[Theory]
	[InlineData("GAME_FREEKICK", Type_Game_To_Load.game, "FreeKick")]
	[InlineData("GAME_GOALKEEPER", Type_Game_To_Load.mental, "GoalKeeper")]
	[InlineData("GAME_POWERSHOOTER", Type_Game_To_Load.power, "Power")]
	[InlineData("GAME_SHARPSHOOTER", Type_Game_To_Load.precision, "Precision")]
	[InlineData("GAME_VELOCITY", Type_Game_To_Load.velocity, "Velocity")]
	public void AJoinRefusedForAWrongPasswordCountsTowardHostingOnesOwnGame(string scene, Type_Game_To_Load game, string button)
	{
		TestHost.Start();
		using (PlayerProcess owner = Join(button, "Private", TestHost.NewNick(), "type Input_Name_Private_Room room", "type Input_Password_Private_Room secret", "press Button_PrivateRoom"))
		{
			// Its looks at the master server run out before it hosts.
			owner.Input("wait 30");
			owner.WaitFor(l => l == "[error] NoError");
			GameOptions.private_game_name = "room" + game;
			GameOptions.private_game_password = "wrong";
			// With a limit of one look, the refused join alone makes this player host.
			Host(scene, game, Type_Net_Game_Style.private_game);
		}
	}

	[Fact]
	public void ThePrototypeTurnGameConnectsByItsButtonsAndEachSideReplaysTheRivalsShot()
	{
		TestHost.Start();
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		string address = "127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		using (PlayerProcess server = new PlayerProcess("MainGame", "GAME_MASTER_SERVER", address))
		using (PlayerProcess client = new PlayerProcess("MainGame", "GAME_MASTER_SERVER", address))
		{
			server.Input("press Initialize Server");
			server.WaitFor(l => l == "[error] NoError");
			client.Input("wait 0.5", "press Client Connect");
			client.WaitFor(l => l == "[error] Rival ready");
			server.WaitFor(l => l == "[error] Rival ready");
			server.Input("wait 2", "swipe 640 150 640 250 0.15");
			client.Input("wait 2", "swipe 640 150 640 250 0.15");
			server.WaitFor(l => l == "[error] Replaying rival shoot");
			client.WaitFor(l => l == "[error] Replaying rival shoot");
		}
	}
}
