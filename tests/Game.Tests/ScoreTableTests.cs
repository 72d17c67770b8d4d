/*
 * Checks the per-game score tables and the play-time counters that the menu and the power-shooter
 * scene keep in PlayerPrefs. Keys join the game name, the Table infix and a field with a rank, as
 * in Powershooter_mode_normal_0_default_points_1. Each test begins with TestHost.Start, which
 * gives it a fresh data folder.
 */
using UnityEngine;
using Xunit;

public class ScoreTableTests
{
	const string Table = "_mode_normal_0_default_";

	[Fact]
	public void TheFirstRunSeedsTheTenDefaultRanksOfEveryGame()
	{
		TestHost.Start();
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		// Opening the menu once seeds the tables. Power-shooter rank 1 holds 20 and rank 10 holds
		// 47, so in that game a lower score ranks higher.
		Assert.Equal(55, PlayerPrefs.GetInt("Freekick" + Table + "points_1"));
		Assert.Equal("DPC", PlayerPrefs.GetString("Freekick" + Table + "score_1"));
		Assert.Equal(20, PlayerPrefs.GetInt("Powershooter" + Table + "points_1"));
		Assert.Equal(47, PlayerPrefs.GetInt("Powershooter" + Table + "points_10"));
		Assert.Equal("???", PlayerPrefs.GetString("Skill" + Table + "score_10"));
		foreach (string game in new[] { "Velocity", "Goalkeeper", "Sharpshooter" }) Assert.True(PlayerPrefs.GetInt(game + Table + "points_10") > 0);
	}

	[Fact]
	public void ARecordTakesANameAndPushesTheLowerRanksDownAndRematchPlaysAgainWithoutStoringThePlayTimeTwice()
	{
		TestHost.Start();
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		GameOptions.GameToLoad(Type_Game_To_Load.power);
		// fresh: false skips a second Start, so the GameToLoad choice made above carries into the
		// scene.
		TestHost.Game("GAME_POWERSHOOTER", Type_Mode.cpu, 2, "big_germany_01", fresh: false);
		float start = Time.time;
		PowerShooterGameControl psg = TestHost.Find<PowerShooterGameControl>("PowerShooterGameControl");
		EngineHost.Run(6f);
		// Taps the left half every two seconds, up to 40 times, until the record panel exists.
		for (int i = 0; i < 40 && TestHost.Find("Panel_Record") == null; i++) TestHost.Input("tap 300 300", "wait 2");
		int shots = (int)psg.score_handler.scores[0];
		// Fewer than 20 shots beats the seeded rank-1 value of 20. The new record therefore takes
		// rank 1, and the old 20 moves to rank 2 along with its name MCE.
		Assert.True(shots < 20);
		Assert.True(TestHost.Shown("[text] Record_Up: " + shots));

		TestHost.Input("press Button_Letter1Up", "press Button_Letter3Down", "press Button_Submit");
		Assert.Equal("BA ", PlayerPrefs.GetString("Powershooter" + Table + "score_1"));
		Assert.Equal(shots, PlayerPrefs.GetInt("Powershooter" + Table + "points_1"));
		Assert.Equal(20, PlayerPrefs.GetInt("Powershooter" + Table + "points_2"));
		Assert.Equal("MCE", PlayerPrefs.GetString("Powershooter" + Table + "score_2"));
		Assert.True(TestHost.Shown("[text] Rank_Name1: BA "));

		int played = PlayerPrefs.GetInt(Type_Game_Time.powershooter_vs_cpu_3D.ToString());
		// The stored play time is a whole number of seconds and cannot exceed the scene time that
		// has passed since start.
		Assert.True(played > 0 && played <= Time.time - start);
		TestHost.Input("press Button_Rematch", "wait 0.5");
		Assert.Equal(2, TestHost.Lines.FindAll(l => l == "[scene] GAME_POWERSHOOTER").Count);
		// Rematch loads the scene a second time, yet the play-time key keeps the same value.
		Assert.Equal(played, PlayerPrefs.GetInt(Type_Game_Time.powershooter_vs_cpu_3D.ToString()));
	}

	[Fact]
	public void PlayTimeIsKeptUnderTheGameRivalAndCameraMode()
	{
		TestHost.Start();
		GameOptions.GameToLoad(Type_Game_To_Load.power);
		TestHost.Game("GAME_POWERSHOOTER", Type_Mode.cpu, 2, fresh: false);
		// Seeds 5 seconds under the key for game, rival and camera mode. Ten seconds of play, then
		// leaving through the pause menu, should give 15, with one second either way allowed.
		PlayerPrefs.SetInt(Type_Game_Time.powershooter_vs_cpu_3D.ToString(), 5);
		TestHost.Input("wait 10", "press Button_Pause", "press Button_MainMenu");
		Assert.InRange(PlayerPrefs.GetInt(Type_Game_Time.powershooter_vs_cpu_3D.ToString()), 14, 16);
	}
}
