// The scene "main" (also loaded as "main_menu"): the menu canvas with its panels, the account and
// settings scripts, the web-service client, the language controllers, audio and the character
// selectors. Buttons are wired as the menu's inspector wires them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the menu scene: music and the HUD scripts, the login account service, the two
	/// canvases, every panel with its buttons, ranking, store, the country tables, language texts
	/// and character selectors. Panels switch through Ui.Go pairs.
	/// </summary>
	static void BuildMain()
	{
		Ui.MainCamera(new Vector3(0f, 22f, -10f), Vector3.zero);
		AudioSource music = Ui.Audio(null, "Music", "Music");
		// The menu music loops and plays on awake. Unlike the game HUD's music, its loader is
		// parented to the HUD object.
		music.clip = Ui.Clip("menu_music", 60f);
		music.loop = true;
		music.playOnAwake = true;
		music.gameObject.AddComponent<music_state>();

		GameObject hudObject = new GameObject("HUD");
		Ui.AudioHandlerLoader(hudObject.transform, music);
		HUDManagement hud = hudObject.AddComponent<HUDManagement>();
		UserSettingsBehaviour user = hudObject.AddComponent<UserSettingsBehaviour>();
		GameSettingsBehaviour settings = hudObject.AddComponent<GameSettingsBehaviour>();
		hudObject.AddComponent<UpdateCharsData>();
		// The menu's back_action has an empty screen_to_load, while the game HUD's uses
		// "main_menu".
		hudObject.AddComponent<back_action>().screen_to_load = string.Empty;
		hud.userSettings = user;
		hud.gameSettings = settings;
		// Index 0 is the button clip and index 1 the back clip. The listener added to every menu
		// button plays index 0.
		hud.buttonSounds = new[] { Ui.Clip("button"), Ui.Clip("back") };
		settings.audioSource_Music = music;
		settings.introClip = Ui.Clip("intro", 2f);

		GameObject soap = new GameObject("Soap") { tag = "Soap" };
		user.soapService = soap.AddComponent<SoapService>();
		user.soapService.mySoapObject = soap.AddComponent<SoapObject>();

		Canvas gui = Ui.Canvas("Canvas_GUI");
		// The loading canvas is made with the false flag and holds only a "Loading" text. It is
		// handed to BuildGoalkeeperPanel.
		Canvas loading = Ui.Canvas("Canvas_Loading", false);
		Ui.Text(loading.transform, "Text_Loading", "Loading");
		hud.canvas_GUI = gui;
		hud.canvas_Loading = loading;
		Transform g = gui.transform;

		// Welcome is the only panel made without the false flag. Panel_Confirm_Exchange is nested
		// inside the exchange panel, not the GUI canvas.
		GameObject welcome = Ui.Panel(g, "Panel_Welcome");
		GameObject logReg = Ui.Panel(g, "Panel_Log_Reg", false);
		GameObject login = Ui.Panel(g, "Panel_Login", false);
		GameObject register = Ui.Panel(g, "Panel_Register", false);
		GameObject main = Ui.Panel(g, "Panel_Main", false);
		GameObject selectGame = Ui.Panel(g, "Panel_SelectGame", false);
		GameObject rival = Ui.Panel(g, "Panel_TipoRival", false);
		GameObject online = Ui.Panel(g, "Panel_Online", false);
		GameObject privateGame = Ui.Panel(g, "Panel_PrivateGame", false);
		GameObject camera = Ui.Panel(g, "Panel_ARo3D", false);
		GameObject config = Ui.Panel(g, "Panel_Config", false);
		GameObject exchangeFriend = Ui.Panel(g, "Panel_Exchange_Friend", false);
		GameObject confirmExchange = Ui.Panel(exchangeFriend.transform, "Panel_Confirm_Exchange", false);
		GameObject exchangeCode = Ui.Panel(g, "Panel_Exchange_New_Code", false);
		GameObject rankingGames = Ui.Panel(g, "Panel_SelectGameRanking", false);
		GameObject ranking = Ui.Panel(g, "Panel_Ranking", false);
		GameObject pack = Ui.Panel(g, "Panel_Pack", false);
		GameObject gk = Ui.Panel(g, "Panel_GK", false);
		GameObject messages = Ui.Panel(g, "Panel_SoapMessages", false);

		user.panel_Welcome = (RectTransform)welcome.transform;
		user.panel_Log_Reg = (RectTransform)logReg.transform;
		user.panel_Login = (RectTransform)login.transform;
		user.panel_Register = (RectTransform)register.transform;
		user.panel_Main = (RectTransform)main.transform;
		user.panel_Config = (RectTransform)config.transform;
		user.panel_Exchange_Friend = (RectTransform)exchangeFriend.transform;
		user.panel_Confirm_Exchange = (RectTransform)confirmExchange.transform;
		user.panel_Exchange_New_Code = (RectTransform)exchangeCode.transform;
		user.panel_GK = (RectTransform)gk.transform;
		user.panel_SoapMessages = (RectTransform)messages.transform;
		user.text_SoapMessages = Ui.Text(messages.transform, "Text_SoapMessages");

		// Welcome: the start button logs in with the kept account, or offers login and register.
		Ui.Button(welcome.transform, "Button_Start", hud.AutoLogin);

		// Ui.Go(from, to) yields a handler, passed straight to Ui.Button here. Inside lambdas it
		// is invoked at once with a trailing ().
		Ui.Button(logReg.transform, "Button_GoLogin", Ui.Go(logReg, login));
		Ui.Button(logReg.transform, "Button_GoRegister", Ui.Go(logReg, register));

		user.userName_Login = Ui.Input(login.transform, "Input_User_Login");
		user.text_Error_User_Login = Ui.Text(login.transform, "Error_User_Login", "Invalid nickname or email", false);
		user.userPassword_Login = Ui.Input(login.transform, "Input_Password_Login");
		user.text_Error_Password_Login = Ui.Text(login.transform, "Error_Password_Login", "Invalid password", false);
		// The CheckInput indices follow the fields: 0 and 1 for login, 2 to 4 for register, 5 for
		// the friend code, 6 for the redeem code, and 7 and 8 for the private room. Each check
		// runs before its action call.
		Ui.Button(login.transform, "Button_Login", () => { hud.CheckInput(0); hud.CheckInput(1); hud.Login(); });
		user.button_FBLogin = Ui.Button(login.transform, "Button_FBLogin", hud.FBLogin);
		Ui.Button(login.transform, "Button_Login_Back", Ui.Go(login, logReg));

		user.userName_Register = Ui.Input(register.transform, "Input_User_Register");
		user.text_Error_User_Register = Ui.Text(register.transform, "Error_User_Register", "Invalid nickname", false);
		user.userPassword_Register = Ui.Input(register.transform, "Input_Password_Register");
		user.text_Error_Password_Register = Ui.Text(register.transform, "Error_Password_Register", "Invalid password", false);
		user.userEmail_Register = Ui.Input(register.transform, "Input_Email_Register");
		user.text_Error_Email_Register = Ui.Text(register.transform, "Error_Email_Register", "Invalid email", false);
		// The loop checks indices 2, 3 and 4, matching the three register inputs in order, then
		// calls Register.
		Ui.Button(register.transform, "Button_Register", () => { for (int i = 2; i <= 4; i++) hud.CheckInput(i); hud.Register(); });
		Ui.Button(register.transform, "Button_Register_Back", Ui.Go(register, logReg));

		// Main: the games, settings, exchange, codes, ranking, store and collection.
		Ui.Button(main.transform, "Button_Play", Ui.Go(main, selectGame));
		// Exchange and Collection hide Panel_Main and call CreateCharSelPanel, with 2 and 0
		// respectively. The AR and 3D buttons call it with 1. charSelector_pf holds three
		// selectors in a fixed order.
		Ui.Button(main.transform, "Button_Config", Ui.Go(main, config));
		Ui.Button(main.transform, "Button_Exchange", () => { main.SetActive(false); hud.CreateCharSelPanel(2); });
		Ui.Button(main.transform, "Button_Code", Ui.Go(main, exchangeCode));
		Ui.Button(main.transform, "Button_Ranking", Ui.Go(main, rankingGames));
		Ui.Button(main.transform, "Button_Store", Ui.Go(main, pack));
		Ui.Button(main.transform, "Button_Collection", () => { main.SetActive(false); hud.CreateCharSelPanel(0); });
		Ui.Button(main.transform, "Button_Instructions", hud.InstructionButton);

		// The array position is the game index passed to SetGameType: FreeKick 0, GoalKeeper 1,
		// Power 2, Precision 3, Skill 4, Velocity 5. The ranking content panels are named and
		// ordered by the same array.
		string[] games = { "FreeKick", "GoalKeeper", "Power", "Precision", "Skill", "Velocity" };
		for (int i = 0; i < games.Length; i++)
		{
			// A C# for loop shares one variable across iterations, so capturing i would leave
			// every lambda reading 6 after the loop. The copy gives each button its own index.
			int game = i;
			Ui.Button(selectGame.transform, "Button_" + games[i], () => { hud.SetGameType(game); Ui.Go(selectGame, rival)(); });
			// A ranking button sets the game, switches panels, resets the ranking string and type,
			// and only then requests the ranking.
			Ui.Button(rankingGames.transform, "Button_Ranking_" + games[i], () => { hud.SetGameType(game); Ui.Go(rankingGames, ranking)(); hud.ResetRankingString(); hud.ResetRankingType(); hud.RequestRanking(); });
		}
		Ui.Button(selectGame.transform, "Button_SelectGame_Back", Ui.Go(selectGame, main));

		// SelectRival takes 0 for CPU, 1 for Friend and 2 for Online. Only Online leads to the
		// online panel first; the others go straight to the camera choice.
		Ui.Button(rival.transform, "Button_CPU", () => { hud.SelectRival(0); Ui.Go(rival, camera)(); });
		Ui.Button(rival.transform, "Button_Friend", () => { hud.SelectRival(1); Ui.Go(rival, camera)(); });
		Ui.Button(rival.transform, "Button_Online", () => { hud.SelectRival(2); Ui.Go(rival, online)(); });
		// SetNetTypeGame takes 0 for competitive, 1 for friendly and 2 for private. Private goes
		// to the room form, and the others go to the camera choice.
		Ui.Button(online.transform, "Button_Competitive", () => { hud.SetNetTypeGame(0); Ui.Go(online, camera)(); });
		Ui.Button(online.transform, "Button_Friendly", () => { hud.SetNetTypeGame(1); Ui.Go(online, camera)(); });
		Ui.Button(online.transform, "Button_Private", () => { hud.SetNetTypeGame(2); Ui.Go(online, privateGame)(); });
		Ui.Button(rival.transform, "Button_TipoRival_Back", Ui.Go(rival, selectGame));
		Ui.Button(online.transform, "Button_Online_Back", Ui.Go(online, rival));
		Ui.Button(privateGame.transform, "Button_PrivateGame_Back", Ui.Go(privateGame, online));
		user.name_Private_Room = Ui.Input(privateGame.transform, "Input_Name_Private_Room");
		user.text_Error_Name_Private_Room = Ui.Text(privateGame.transform, "Error_Name_Private_Room", "Enter a room name", false);
		user.password_Private_Room = Ui.Input(privateGame.transform, "Input_Password_Private_Room");
		user.text_Error_Password_Private_Room = Ui.Text(privateGame.transform, "Error_Password_Private_Room", "Enter a password", false);
		Ui.Button(privateGame.transform, "Button_PrivateRoom", () => { hud.CheckInput(7); hud.CheckInput(8); hud.PrivateRoom(); Ui.Go(privateGame, camera)(); });
		// SelectCameraMode takes 1 for AR and 0 for 3D. Both buttons then hide the camera panel
		// and open selector 1.
		user.button_AR_Option = Ui.Button(camera.transform, "Button_AR", () => { hud.SelectCameraMode(1); camera.SetActive(false); hud.CreateCharSelPanel(1); });
		Ui.Button(camera.transform, "Button_3D", () => { hud.SelectCameraMode(0); camera.SetActive(false); hud.CreateCharSelPanel(1); });
		Ui.Button(camera.transform, "Button_ARo3D_Back", Ui.Go(camera, rival));

		// Settings: music on and off, the Facebook binding and log out.
		settings.Toggle_MusicOn_Settings = Ui.Toggle(config.transform, "Toggle_MusicOn", on => { if (on) hud.SetMusic(true); });
		// Each toggle acts only when it turns on. The Off toggle turning on calls SetMusic(false),
		// and turning either one off calls nothing.
		settings.Toggle_MusicOff_Settings = Ui.Toggle(config.transform, "Toggle_MusicOff", on => { if (on) hud.SetMusic(false); });
		user.button_BindFB_Config = Ui.Button(config.transform, "Button_BindFB", hud.BindAccount);
		// Logout switches from the settings panel to login and register, and also hides
		// Panel_Main.
		Ui.Button(config.transform, "Button_Logout", () => { hud.Logout(); Ui.Go(config, logReg)(); main.SetActive(false); });
		Ui.Button(config.transform, "Button_Config_Back", Ui.Go(config, main));

		// Exchange with a friend, and codes.
		user.friendCode_ExchangeFriend = Ui.Input(exchangeFriend.transform, "Input_FriendCode");
		// Both code fields share the same "8 characters" error text. The friend-code check is
		// CheckInput(5) and the redeem check is CheckInput(6).
		user.text_Error_FriendCode = Ui.Text(exchangeFriend.transform, "Error_FriendCode", "The code has 8 characters", false);
		user.exChangeCode_ExchangeFriend = Ui.Input(exchangeFriend.transform, "Input_ExchangeCode");
		Ui.Button(exchangeFriend.transform, "Button_RequestCode", hud.ChangeCodeRequest);
		Ui.Button(exchangeFriend.transform, "Button_InsertCode", () => { hud.CheckInput(5); hud.ChangeCodeInser(); });
		Ui.Button(exchangeFriend.transform, "Button_Exchange_Back", Ui.Go(exchangeFriend, main));
		user.image_Character1 = Ui.Panel(confirmExchange.transform, "Image_Character1").AddComponent<Image>();
		user.image_Character2 = Ui.Panel(confirmExchange.transform, "Image_Character2").AddComponent<Image>();
		user.characterSprites = Ui.Sprites(32);
		Ui.Button(confirmExchange.transform, "Button_ConfirmExchange", hud.ConfirmChangeCodeFriend);
		user.code_Echange_New_Code = Ui.Input(exchangeCode.transform, "Input_Code");
		user.text_Error_Code = Ui.Text(exchangeCode.transform, "Error_Code", "The code has 8 characters", false);
		Ui.Button(exchangeCode.transform, "Button_Redeem", () => { hud.CheckInput(6); hud.RedeemCode(); });
		Ui.Button(exchangeCode.transform, "Button_Code_Back", Ui.Go(exchangeCode, main));

		// Ranking: one content panel per game, rows made from the score prefab.
		RectTransform[] contents = Ui.Repeat(6, i => (RectTransform)Ui.Panel(ranking.transform, "Content_Ranking_" + games[i]).transform);
		// The content order follows the games array, so index 3 (Precision) fills panel_Sharp and
		// index 2 (Power) fills panel_Power_Shooter.
		user.panel_Free_Kick_Content_Ranking = contents[0];
		user.panel_GoolKeeper_Content_Ranking = contents[1];
		user.panel_Power_Shooter_Content_Ranking = contents[2];
		user.panel_Sharp_Content_Ranking = contents[3];
		user.panel_Skill_Content_Ranking = contents[4];
		user.panel_Velocity_Content_Ranking = contents[5];
		// Each ranking row prefab carries a ScoreCFG with three texts: position, player and score.
		user.score_pf = EngineHost.Prefab("Row", row =>
		{
			ScoreCFG cfg = row.AddComponent<ScoreCFG>();
			cfg.Position = Ui.Text(row.transform, "Position");
			cfg.Player = Ui.Text(row.transform, "Player");
			cfg.Score = Ui.Text(row.transform, "Score");
		});
		// ChangeRankingType takes 1 for the top ten and 0 for the personal ranking. Back resets
		// the ranking before returning to the game list.
		Ui.Button(ranking.transform, "Button_Top10", () => hud.ChangeRankingType(1));
		Ui.Button(ranking.transform, "Button_Personal", () => hud.ChangeRankingType(0));
		Ui.Button(ranking.transform, "Button_Ranking_Back", () => { hud.ResetRanking(); Ui.Go(ranking, rankingGames)(); });

		// Store: the two packs.
		GameObject store = new GameObject("Store");
		// The store object holds PackUnlocker and SoomlaStart. The two pack buttons call
		// SoomlaStart's click handlers, and the references to them are kept in SoomlaStart.
		store.AddComponent<PackUnlocker>();
		SoomlaStart soomla = store.AddComponent<SoomlaStart>();
		soomla.buttonFirstPack = Ui.Button(pack.transform, "Button_FirstPack", soomla.clickFirstPacket);
		soomla.buttonSecondPack = Ui.Button(pack.transform, "Button_SecondPack", soomla.clickSecondPacket);
		Ui.Button(pack.transform, "Button_Pack_Back", Ui.Go(pack, main));

		// The local high-score tables that CountryConfig seeds on the first run; the country branding
		// comes from the geo-lookup stand-in, with its progress on the loader's TextDown.
		GameObject country = new GameObject("CountryConfig");
		// CountryConfig gets its server path from Host.CountryServer and a loading panel with its
		// TextDown on the GUI canvas.
		CountryConfig countryConfig = country.AddComponent<CountryConfig>();
		countryConfig.serverPath = Host.CountryServer;
		countryConfig.go_menuLoadingCountryData = Ui.Panel(gui.transform, "MenuLoadingCountryData");
		Ui.Text(countryConfig.go_menuLoadingCountryData.transform, "TextDown");
		// These names are the gameName keys that GameHud uses, such as "Goalkeeper" and
		// "Powershooter". Each becomes a child "ClassicNameInput_" object with its own stats and
		// operations pair.
		foreach (string game in new[] { "Velocity", "Skill", "Sharpshooter", "Powershooter", "Goalkeeper", "Freekick" })
		{
			GameObject table = Ui.Object(country.transform, "ClassicNameInput_" + game, Vector3.zero);
			table.AddComponent<Generic_ScoreOperations>().sceneStats_cs = table.AddComponent<Generic_SceneStats>();
		}

		// The array order must match the indices LanguageTexts reads. Register sits at 2 and login
		// at 3, and the goalkeeper panel is at 11.
		LanguageTexts(gui.gameObject.AddComponent<LanguageController>(), new[] { welcome, logReg, register, login, main, selectGame, rankingGames, ranking, camera, config, rival, gk, pack });
		BuildGoalkeeperPanel(gk, loading, main);
		// Three selector prefabs: a collection selector, the match selector, and a second
		// collection selector built with true.
		hud.charSelector_pf = new[] { CollectionSelector(false), MatchSelector(), CollectionSelector(true) };

		// Every menu button plays the button sound.
		foreach (GameObject go in EngineHost.SceneObjects)
			if (go.GetComponent<Button>() != null) go.GetComponent<Button>().onClick.AddListener(() => hud.PlayButtonSound(0));
		// InitGUI goes on the GUI canvas last, with the HUD script it is given.
		gui.gameObject.AddComponent<InitGUI>().hudmanagement = hud;
	}

	/// <summary>One title text per panel that LanguageController fills, in the order it reads them.</summary>
	static void LanguageTexts(LanguageController lc, GameObject[] p)
	{
		// Each title is a one-element array holding a "Title_" text created on that panel.
		Func<GameObject, string, Text[]> title = (panel, name) => new[] { Ui.Text(panel.transform, "Title_" + name) };
		// One empty array is shared by every field that gets no text.
		Text[] none = new Text[0];
		lc.PanelWelcomeTexts = title(p[0], "Welcome");
		lc.PanelLog_Reg = title(p[1], "Log_Reg");
		lc.PanelRegister = title(p[2], "Register");
		lc.PanelLogin = title(p[3], "Login");
		lc.PanelMain = title(p[4], "Main");
		lc.PanelSelectGame = title(p[5], "SelectGame");
		lc.PanelFreeKick = lc.PanelFreeKickHelp = lc.PanelVelocity = lc.PanelVelocityHelp = none;
		lc.PanelSkill = lc.PanelSkillHelp = lc.PanelPower = lc.PanelPowerHelp = none;
		lc.PanelGoalKeeper = lc.PanelGoalKeeperHelp = lc.PanelPrecision = lc.PanelPrecisionHelp = none;
		lc.PanelSelectGameRanking = title(p[6], "SelectGameRanking");
		// The ranking panel at p[7] fills PanelClasificacion only. The other ranking entries stay
		// empty.
		lc.PanelClasificacion = title(p[7], "Ranking");
		lc.PanelClasificacion2 = lc.PanelClasificacion3 = lc.PanelClasificacion4 = lc.PanelClasificacion5 = lc.PanelClasificacion6 = none;
		lc.PanelTitulos = none;
		lc.PanelARo3D = title(p[8], "ARo3D");
		lc.PanelConfig = title(p[9], "Config");
		lc.PanelTipoRival = title(p[10], "TipoRival");
		lc.PanelSeleccionPortero = title(p[11], "GK");
		lc.PanelPack = title(p[12], "Pack");
		lc.PanelExchangeFriend = lc.PanelExchangeCode = lc.PanelOnline = lc.PanelPrivateGame = lc.PanelSoapMessages = none;
	}
}
