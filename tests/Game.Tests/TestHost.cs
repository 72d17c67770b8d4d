// Starts the engine stand-in as the example does, in a fresh data folder, for each test.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestHost
{
	public static readonly List<string> Lines = new List<string>();

	/// <summary>A fresh engine, data folder and output capture.</summary>
	public static void Start()
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Lines.Clear();
		Host.Start(new Settings { DataPath = data, NetPort = 0 });
		Soomla.Store.StoreEvents.Reset();
		EngineHost.Output = Lines.Add;
	}

	/// <summary>Loads a scene as the example does and lets it settle.</summary>
	public static void Load(string scene)
	{
		EngineHost.LoadScene(scene);
		EngineHost.Run(Host.SettleSeconds);
	}

	/// <summary>The active scene object with that name (or a copy of the prefab with it), else null.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in EngineHost.FindAll(name)) return go;
		foreach (GameObject go in EngineHost.FindAll(name + "(Clone)")) return go;
		return null;
	}

	/// <summary>The scene object with that name, shown or hidden.</summary>
	public static T Find<T>(string name)
	{
		foreach (GameObject go in EngineHost.SceneObjects) if (go.name == name) return go.GetComponent<T>();
		throw new System.ArgumentException("no object named " + name);
	}

	static int accounts;

	/// <summary>A nickname no test has used yet (the web-service stand-in lives as long as the test run).</summary>
	public static string NewNick() { return "player" + (++accounts) + System.DateTime.UtcNow.Ticks % 100000; }

	/// <summary>Opens the menu at its main panel, or at the welcome panel when it starts fresh.</summary>
	public static void Menu(Type_Menu_To_Load menu)
	{
		GameOptions.SetMenuToShowOnInit(menu);
		Load("main");
	}

	/// <summary>Registers and logs in through the menu's panels, as a player does.</summary>
	public static void RegisterAndLogIn(string nick, string password = "secret123")
	{
		Menu(Type_Menu_To_Load.characters_collection);
		Input("press Button_Start", "press Button_GoRegister", "type Input_User_Register " + nick, "type Input_Password_Register " + password,
			"type Input_Email_Register " + nick + "@example.com", "press Button_Register", "wait 5",
			"type Input_User_Login " + nick, "type Input_Password_Login " + password, "press Button_Login", "wait 4");
	}

	/// <summary>Whether the output shows that line.</summary>
	public static bool Shown(string line) { return Lines.Contains(line); }

	/// <summary>A game scene in 3D, loaded as the menu leaves it: game mode, players and a fixed seed.</summary>
	public static void Game(string scene, Type_Mode mode, int seed, string player2 = "nrm_iran_01", bool fresh = true)
	{
		if (fresh) Start();
		UnityEngine.Random.seed = seed;
		GameOptions.SetGameMode(mode);
		GameOptions.SetCameraMode(Type_Camera.Normal);
		GameOptions.SetPlayer1Name("nrm_portugal_01");
		GameOptions.SetPlayer2Name(player2);
		Load(scene);
	}

	/// <summary>Input lines as a player types them.</summary>
	public static void Input(params string[] lines)
	{
		foreach (string line in lines) Assert.Null(Host.Apply(line));
	}
}
