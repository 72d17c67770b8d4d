/*
 * Loads the main scene under different GameOptions and PlayerPrefs settings. The tests check which
 * panels appear, how the music setting is applied and saved, and which language section supplies
 * the texts. They also check what menu choices store in GameOptions, and how pause and Escape
 * behave in game and menu scenes. TestHost.Load is used where the scene must be settled. The intro
 * test uses EngineHost.LoadScene with Run to observe the moments before the settings apply.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void StartUpOpensTheChosenScreenWithTheSavedMusicSetting()
	{
		TestHost.Start();
		// A saved 0 for music means off: the Off toggle is on and the Music source is disabled.
		PlayerPrefs.SetInt("settings_music", 0);
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.start);
		TestHost.Load("main");
		Assert.NotNull(TestHost.Find("Panel_Main"));
		Assert.Null(TestHost.Find("Panel_Welcome"));
		Assert.True(TestHost.Find<Toggle>("Toggle_MusicOff").isOn);
		Assert.False(TestHost.Find<AudioSource>("Music").enabled);
		// −1 is Unity's SleepTimeout.NeverSleep, so the screen stays awake.
		Assert.Equal(-1, Screen.sleepTimeout);

		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.characters);
		TestHost.Load("main");
		Assert.NotNull(TestHost.Find("CharSelector"));
		// The characters menu opens the selector without the Canvas_GUI menu.
		Assert.Null(TestHost.Find("Canvas_GUI"));
	}

	[Fact]
	public void FirstStartPlaysTheIntroBeforeApplyingTheSettings()
	{
		TestHost.Start();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.characters_collection);
		EngineHost.LoadScene("main");
		// After 1 s the welcome panel shows and the music toggle is not yet on. By 2.5 s the
		// settings are applied and music plays.
		EngineHost.Run(1f);
		Assert.NotNull(TestHost.Find("Panel_Welcome"));
		Assert.False(TestHost.Find<Toggle>("Toggle_MusicOn").isOn);
		EngineHost.Run(1.5f);
		Assert.True(TestHost.Find<Toggle>("Toggle_MusicOn").isOn);
		Assert.True(TestHost.Find<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void TextsComeFromTheSystemLanguageSection()
	{
		TestHost.Start();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.characters_collection);
		TestHost.Load("main");
		Assert.Equal("Welcome", TestHost.Find<Text>("Title_Welcome").text);

		// Reloading with Spanish as the system language takes the texts from the Spanish section.
		// English is set back at the end because later tests expect English texts.
		EngineHost.SetLanguage(SystemLanguage.Spanish);
		TestHost.Load("main");
		Assert.Equal("Bienvenido", TestHost.Find<Text>("Title_Welcome").text);
		Assert.Equal("Ajustes", TestHost.Find("Canvas_GUI").GetComponent<LanguageController>().PanelConfig[0].text);
		Assert.Equal("Elige portero", TestHost.Find("Canvas_GUI").GetComponent<LanguageController>().PanelSeleccionPortero[0].text);
		EngineHost.SetLanguage(SystemLanguage.English);
	}

	[Fact]
	public void MusicSwitchIsSavedAndKeptByTheNextScene()
	{
		TestHost.Start();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.start);
		TestHost.Load("main");
		TestHost.Input("press Button_Play", "press Button_SelectGame_Back", "press Button_Config", "press Toggle_MusicOff");
		Assert.Equal(0, PlayerPrefs.GetInt("settings_music"));
		Assert.False(TestHost.Find<AudioSource>("Music").enabled);
		// The press must have put the "button" clip on one of AudioHandler's audio sources.
		Assert.Contains(TestHost.Find("AudioHandler").GetComponentsInChildren<AudioSource>(), s => s.clip != null && s.clip.name == "button");

		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.characters_collection);
		TestHost.Load("main");
		// After a reload, music stays disabled because the saved 0 is read again.
		Assert.False(TestHost.Find<AudioSource>("Music").enabled);
	}

	[Fact]
	public void MenuChoicesAreStoredForTheNextScenes()
	{
		TestHost.Start();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.start);
		TestHost.Load("main");
		TestHost.Input("press Button_Play", "press Button_Skill", "press Button_Online", "press Button_Private",
			"type Input_Name_Private_Room room", "type Input_Password_Private_Room secret", "press Button_PrivateRoom", "press Button_AR");
		Assert.Equal(Type_Game_To_Load.skill, GameOptions.GetGameToLoad());
		Assert.Equal(Type_Mode.versus_net, GameOptions.GetGameMode());
		Assert.Equal(Type_Net_Game_Style.private_game, GameOptions.GetNetGameStyle());
		// The stored room name is the typed name followed by the game's name, giving "roomskill".
		Assert.Equal("roomskill", GameOptions.private_game_name);
		Assert.Equal("secret", GameOptions.private_game_password);
		Assert.Equal(Type_Camera.AR, GameOptions.GetCameraMode());
	}

	[Fact]
	public void MalformedLoginFieldsShowTheirMessagesAndSendNothing()
	{
		TestHost.Start();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.characters_collection);
		TestHost.Load("main");
		TestHost.Input("press Button_Start", "press Button_GoLogin", "type Input_User_Login 9lives", "type Input_Password_Login short", "press Button_Login");
		Assert.True(TestHost.Shown("[text] Error_User_Login: Invalid nickname or email"));
		Assert.True(TestHost.Shown("[text] Error_Password_Login: Invalid password"));
		// Both fields fail their checks before anything is sent, so the server message panel never
		// shows.
		Assert.False(TestHost.Shown("[show] Panel_SoapMessages"));
	}

	[Fact]
	public void EscapeInTheMenuQuits()
	{
		TestHost.Start();
		TestHost.Load("main");
		TestHost.Input("key Escape");
		// Escape in the menu requests a quit from the engine host.
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void PauseStopsTimeAndTheMenusReloadTheMainScene()
	{
		TestHost.Start();
		GameOptions.SetGameMode(Type_Mode.cpu);
		GameOptions.SetCameraMode(Type_Camera.Normal);
		TestHost.Load("GAME_FREEKICK");
		TestHost.Input("wait 6", "press Button_Pause");
		// Pause sets the time scale to 0, and Resume sets it back to 1 and closes the panel.
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(TestHost.Find("Panel_Pause"));
		TestHost.Input("press Button_Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(TestHost.Find("Panel_Pause"));

		TestHost.Input("press Button_Pause", "press Button_SelectCharacter", "wait 0.5");
		// Leaving through the pause menu restores a time scale of 1 before main loads, and main
		// opens on the character selector.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(TestHost.Shown("[scene] main"));
		Assert.NotNull(TestHost.Find("CharSelector"));

		TestHost.Load("GAME_FREEKICK");
		TestHost.Input("key Escape");
		// In a game scene, Escape returns to main_menu.
		Assert.True(TestHost.Shown("[scene] main_menu"));
	}
}
