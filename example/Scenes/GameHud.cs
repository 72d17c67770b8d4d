// What every game scene holds around its game: the Music source, the Soap object, the in-game canvas
// (scores, pause button, messages, time-out timer, soap messages), the pause panel, the final score
// table with its ranking, the record name entry, and the starter with the AR marker.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Bundle of references that GameHud fills, so that each scene builder can wire its game
	/// controller to the same HUD objects. BuildGoalkeeper assigns the fields one by one, and
	/// GameControlFull copies a subset of them.
	/// </summary>
	public class Hud
	{
		public Canvas canvas;
		public ScoreHandler score;
		public MessagesController messages;
		public TimeOutTimer timeOut;
		public SoapService soap;
		public RectTransform soapPanel;
		public Text soapText;
		public GameObject pauseButton;
		public HUDGameManagement hudGame;
		/// <summary>
		/// The two in-game score labels: index 0 is player 1 and index 1 is player 2. The same
		/// array becomes ScoreHandler.text_to_update, so the HUD and the score handler share these
		/// labels.
		/// </summary>
		public Text[] scoreTexts;
	}

	/// <summary>The HUD of a game scene; gameName keys its local high-score table.</summary>
	static Hud GameHud(string gameName, string helpPanel)
	{
		Hud hud = new Hud();
		// The game music has no parent. It loops and plays on awake. It carries music_state and is
		// handed to AudioHandlerLoader, which also gets no parent here, unlike the menu's loader
		// under its HUD object.
		AudioSource music = Ui.Audio(null, "Music", "Music");
		music.clip = Ui.Clip("game_music", 120f);
		music.loop = music.playOnAwake = true;
		music.gameObject.AddComponent<music_state>();
		Ui.AudioHandlerLoader(null, music);

		// The SoapService and the SoapObject it is given sit on one GameObject tagged "Soap". The
		// service reference is kept in the Hud, and both GameControlFull and BuildGoalkeeper pass
		// it on to their controllers.
		GameObject soap = new GameObject("Soap") { tag = "Soap" };
		hud.soap = soap.AddComponent<SoapService>();
		hud.soap.mySoapObject = soap.AddComponent<SoapObject>();

		hud.canvas = Ui.Canvas("GameCanvas");
		Transform c = hud.canvas.transform;
		// Both score labels start as "000" and are children of the game canvas, beside the pause
		// button and the message panel.
		hud.scoreTexts = new[] { Ui.Text(c, "Score_P1", "000"), Ui.Text(c, "Score_P2", "000") };
		hud.messages = Ui.Panel(c, "Messages").AddComponent<MessagesController>();
		Transform m = hud.messages.transform;
		// Each message field is an array holding one text GameObject. All four texts are made with
		// the false flag that the hidden error texts of the menu also get.
		hud.messages.waiting_for_players = new[] { Ui.Text(m, "Message_Waiting", "Waiting for players", false).gameObject };
		hud.messages.starting = new[] { Ui.Text(m, "Message_Starting", "Ready...", false).gameObject };
		hud.messages.shoot = new[] { Ui.Text(m, "Message_Shoot", "Go!", false).gameObject };
		hud.messages.connection_lost = new[] { Ui.Text(m, "Message_ConnectionLost", "Connection lost", false).gameObject };
		GameObject timer = Ui.Panel(c, "Panel_TimeOut", false);
		// TimeOutTimer sits on the canvas object itself, not on the timer panel. The panel and its
		// Text_TimeOut are handed to it, with a timeToComplete of 20.
		hud.timeOut = c.gameObject.AddComponent<TimeOutTimer>();
		hud.timeOut.panel_TimeTimer = (RectTransform)timer.transform;
		hud.timeOut.timeText = Ui.Text(timer.transform, "Text_TimeOut");
		hud.timeOut.timeToComplete = 20f;
		hud.soapPanel = (RectTransform)Ui.Panel(c, "Panel_SoapMessages", false).transform;
		hud.soapText = Ui.Text(hud.soapPanel, "Text_SoapMessages");
		// GameTag is the helpPanel argument, for example "GOALKEEPERHELP" from BuildGoalkeeper.
		// The following line fetches the same component with GetComponent to give it its single
		// help text.
		c.gameObject.AddComponent<LanguageControllerFreekick>().GameTag = helpPanel;
		c.GetComponent<LanguageControllerFreekick>().PanelTexts = new[] { Ui.Text(c, "Text_Help") };

		// A separate HUDGame object holds the match flow: HUDGameManagement, its own SFX
		// AudioSource with one button clip, the final-result behaviour, and a back_action that
		// loads "main_menu".
		GameObject hudObject = new GameObject("HUDGame");
		hud.hudGame = hudObject.AddComponent<HUDGameManagement>();
		hud.hudGame.audioSourceSFX = hudObject.AddComponent<AudioSource>();
		hud.hudGame.buttonSounds = new[] { Ui.Clip("button") };
		hud.hudGame.finalResultGUIBehaviour = hudObject.AddComponent<FinalResultGUIBehaviour>();
		hudObject.AddComponent<back_action>().screen_to_load = "main_menu";
		HUDGameManagement hg = hud.hudGame;

		// The pause panel has no parent, so it lives outside the game canvas. Only the pause
		// button is placed on the canvas. Resume calls RestartGame, and the other two buttons call
		// MainMenu and SelectCharacter.
		GameObject pause = Ui.Panel(null, "Panel_Pause", false);
		hg.pauseGUIBehaviour = pause.AddComponent<PauseGUIBehaviour>();
		hg.pauseGUIBehaviour.button_Pause = Ui.Button(c, "Button_Pause", hg.PauseGame);
		hud.pauseButton = hg.pauseGUIBehaviour.button_Pause.gameObject;
		Ui.Button(pause.transform, "Button_Resume", hg.RestartGame);
		Ui.Button(pause.transform, "Button_MainMenu", hg.MainMenu);
		Ui.Button(pause.transform, "Button_SelectCharacter", hg.SelectCharacter);

		// The final table: both scores, the winner, and this game's local ranking.
		GameObject final = Ui.Panel(null, "Panel_FinalScore", false);
		// ScoreHandler gets its own object with an AudioSource. text_to_update drives the in-game
		// labels, while text_to_update_v2 drives the two totals on the final table.
		hud.score = new GameObject("ScoreHandler").AddComponent<ScoreHandler>();
		hud.score.gameObject.AddComponent<AudioSource>();
		hud.score.text_to_update = hud.scoreTexts;
		hud.score.text_to_update_v2 = new[] { Ui.Text(final.transform, "Final_P1"), Ui.Text(final.transform, "Final_P2") };
		hud.score.final_score_table = final;
		hud.score.mainCanvas = hud.canvas.gameObject;
		hud.score.winner = Ui.Panel(final.transform, "Winner");
		hud.score.losser = Ui.Panel(final.transform, "Loser");
		hud.score.sound_win = Ui.Clip("win"); hud.score.sound_lose = Ui.Clip("lose");
		// Only the exact, case-sensitive name "Powershooter" sets inverted_score. "Goalkeeper" or
		// "Freekick" leave it false.
		hud.score.inverted_score = gameName == "Powershooter";
		Ui.Button(final.transform, "Button_Rematch", hg.RematchGame);
		// Quit and FinalMainMenu both call ScoreHandler.Quit. Only Rematch goes to
		// HUDGameManagement.
		Ui.Button(final.transform, "Button_Quit", hud.score.Quit);
		Ui.Button(final.transform, "Button_FinalMainMenu", hud.score.Quit);
		// The final table's manager is built with isTable true. Its ten rows match the
		// rankedScores of 10 set in ScoreTable, and they are named from 1: i = 0 gives
		// Rank_Position1, and i = 9 gives Rank_Position10.
		PG_ScoreManager table = ScoreTable(final, gameName, true);
		table.positions = Ui.Repeat(10, i => Ui.Text(final.transform, "Rank_Position" + (i + 1)));
		table.nameText = Ui.Repeat(10, i => Ui.Text(final.transform, "Rank_Name" + (i + 1)));
		table.scoreText = Ui.Repeat(10, i => Ui.Text(final.transform, "Rank_Score" + (i + 1)));

		// The record name entry: three letters, each with up and down arrows.
		GameObject record = Ui.Panel(null, "Panel_Record", false);
		// The record panel gets a second, independent set of stats, operations and manager for the
		// same gameName, with isTable false. The panel itself becomes
		// ScoreHandler.ScoreRanksSaver.
		PG_ScoreManager entry = ScoreTable(record, gameName, false);
		hud.score.ScoreRanksSaver = record;
		entry.recordUpText = Ui.Text(record.transform, "Record_Up"); entry.recordDownText = Ui.Text(record.transform, "Record_Down");
		entry.recordUpPlayerText = Ui.Text(record.transform, "Record_UpPlayer"); entry.recordDownPlayerText = Ui.Text(record.transform, "Record_DownPlayer");
		// Six letter texts, all starting as "A". i % 3 + 1 picks the letter and i < 3 picks the
		// copy suffix. For example, i = 1 gives "Letter2", and i = 4 gives 4 % 3 + 1 = 2 with i
		// not below 3, so "Letter2_Copy".
		entry.character = Ui.Repeat(6, i => Ui.Text(record.transform, "Letter" + (i % 3 + 1) + (i < 3 ? "" : "_Copy"), "A"));
		// Indices 0 to 2 are the three shown letters, and 3 to 5 are their copies, in the same
		// order.
		entry.firstLetter = entry.character[0]; entry.secondLetter = entry.character[1]; entry.thirdLetter = entry.character[2];
		entry.firstLetter2 = entry.character[3]; entry.secondLetter2 = entry.character[4]; entry.thirdLetter2 = entry.character[5];
		Ui.Button(record.transform, "Button_Letter1Up", entry.FirstCharacterUp); Ui.Button(record.transform, "Button_Letter1Down", entry.FirstCharacterDown);
		Ui.Button(record.transform, "Button_Letter2Up", entry.SecondtCharacterUp); Ui.Button(record.transform, "Button_Letter2Down", entry.SecondCharacterDown);
		Ui.Button(record.transform, "Button_Letter3Up", entry.ThirdCharacterUp); Ui.Button(record.transform, "Button_Letter3Down", entry.ThirdCharacterDown);
		// Submit goes to ScoreHandler.SubmitButton, not to the entry manager. The entry manager
		// only receives the letter arrows.
		Ui.Button(record.transform, "Button_Submit", hud.score.SubmitButton);
		return hud;
	}

	/// <summary>A PG_ScoreManager with the scene stats and score operations of the game's table.</summary>
	static PG_ScoreManager ScoreTable(GameObject holder, string gameName, bool isTable)
	{
		// All three components go on the holder, and one Generic_SceneStats is shared by the
		// operations and the manager. GameHud calls this once per holder, on the final panel and
		// on the record panel, so each gets one set.
		Generic_SceneStats stats = holder.AddComponent<Generic_SceneStats>();
		stats.gameName = gameName;
		stats.rankedScores = 10;
		Generic_ScoreOperations operations = holder.AddComponent<Generic_ScoreOperations>();
		operations.sceneStats_cs = stats;
		PG_ScoreManager manager = holder.AddComponent<PG_ScoreManager>();
		manager.sceneStats_cs = stats;
		manager.operations_cs = operations;
		manager.isTable = isTable;
		return manager;
	}

	/// <summary>Starts the scene's game controller, and stands in the AR marker the controller waits for in AR mode.</summary>
	/// <summary>The game_control_full of the skill and velocity scenes, wired to the HUD.</summary>
	static game_control_full GameControlFull(GameObject control, Hud hud)
	{
		// The component is added to the given control object. menuHandler and scoreHandler receive
		// the GameObjects of the message controller and the score handler, not the components.
		game_control_full full = control.AddComponent<game_control_full>();
		full.soap_Service_Script = hud.soap;
		full.menuHandler = hud.messages.gameObject;
		full.scoreHandler = hud.score.gameObject;
		full.panel_SoapMessages = hud.soapPanel;
		full.text_SoapMessages = hud.soapText;
		full.button_Pause = hud.pauseButton;
		return full;
	}

	/// <summary>
	/// Creates an "ImageTarget" object carrying both the GameStarter and a Vuforia
	/// TrackableBehaviour, then links the starter to that behaviour and to the given controller.
	/// Nothing is returned, and BuildGoalkeeper calls it as its last step.
	/// </summary>
	static void Starter(NetGameControl control)
	{
		GameObject marker = new GameObject("ImageTarget");
		GameStarter starter = marker.AddComponent<GameStarter>();
		starter.gameControl = control;
		starter.marker = marker.AddComponent<Vuforia.TrackableBehaviour>();
	}
}
