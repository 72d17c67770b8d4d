// A second (or third) player: the example started as its own process, as a player starts the game on
// another device, sharing this test run's web-service stand-in. Input lines go to its standard
// input; its output lines are collected.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public sealed class PlayerProcess : IDisposable
{
	readonly Process process;
	readonly List<string> lines = new List<string>();
	int seen;

	public PlayerProcess(string scene, params string[] extraEnvironment)
	{
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\" " + scene)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		start.Environment["GAME_WS_URL"] = net_data.WS_url;
		start.Environment["GAME_MASTER_SERVER"] = net_data.MS_ipAddress + ":" + net_data.MS_port;
		start.Environment["GAME_NET_PORT"] = "0";
		start.Environment["GAME_DATA_DIR"] = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		for (int i = 0; i + 1 < extraEnvironment.Length; i += 2) start.Environment[extraEnvironment[i]] = extraEnvironment[i + 1];
		process = Process.Start(start);
		process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
		process.BeginOutputReadLine();
	}

	public void Input(params string[] input)
	{
		foreach (string line in input) process.StandardInput.WriteLine(line);
		process.StandardInput.Flush();
	}

	/// <summary>The next output line that matches after the last one found, waiting up to the timeout for it.</summary>
	public string WaitFor(Func<string, bool> match, int seconds = 60)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (DateTime.UtcNow < end)
		{
			lock (lines)
				for (int i = seen; i < lines.Count; i++)
					if (match(lines[i])) { seen = i + 1; return lines[i]; }
			Thread.Sleep(50);
		}
		lock (lines) Assert.Fail("no such line; the last ones:\n" + string.Join("\n", lines.Skip(Math.Max(0, lines.Count - 30))));
		return null;
	}

	/// <summary>Whether that line came after the last one WaitFor found.</summary>
	public bool ShownSince(string line) { lock (lines) return lines.Skip(seen).Contains(line); }

	/// <summary>Registers and logs in through the menu's panels, waiting for the main panel.</summary>
	public void RegisterAndLogIn(string nick)
	{
		Input("press Button_Start", "press Button_GoRegister", "type Input_User_Register " + nick, "type Input_Password_Register secret123",
			"type Input_Email_Register " + nick + "@example.com", "press Button_Register", "wait 5",
			"type Input_User_Login " + nick, "type Input_Password_Login secret123", "press Button_Login", "wait 4");
		WaitFor(l => l == "[show] Panel_Main");
	}

	public void Dispose()
	{
		try { process.StandardInput.Close(); if (!process.WaitForExit(10000)) process.Kill(); } catch (InvalidOperationException) { }
		process.Dispose();
	}
}
