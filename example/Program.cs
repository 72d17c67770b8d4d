// The host's part of the engine: loads the scene named on the command line, reads one input line at a
// time from standard input, steps fixed frames and prints what the game logs and shows. While the
// game is online (hosting, joining or connected) it keeps running between input lines, in real time.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "main";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seed" && i + 1 < args.Length) UnityEngine.Random.seed = int.Parse(args[++i]);
			else scene = args[i];
		}
		Host.Start(Settings.FromEnvironment());
		if (!EngineHost.HasScene(scene)) { Console.Error.WriteLine("unknown scene " + scene); return 2; }
		EngineHost.LoadScene(scene);
		EngineHost.Run(Host.SettleSeconds);
		var lines = new System.Collections.Concurrent.BlockingCollection<string>();
		new System.Threading.Thread(() => { string read; while ((read = Console.ReadLine()) != null) lines.Add(read); lines.CompleteAdding(); }) { IsBackground = true }.Start();
		while (!EngineHost.QuitRequested)
		{
			string line;
			if (!lines.TryTake(out line, EngineHost.Online ? 0 : System.Threading.Timeout.Infinite))
			{
				if (lines.IsCompleted) break;
				if (EngineHost.Online) EngineHost.Frame();
				continue;
			}
			string error = Host.Apply(line);
			if (error != null) Console.WriteLine("? " + error);
		}
		if (!EngineHost.QuitRequested) EngineHost.Run(Host.SettleSeconds);
		return 0;
	}
}

/// <summary>The host's settings: where PlayerPrefs live, and where the stand-in servers answer.</summary>
public class Settings
{
	public string DataPath;
	public string WebServiceUrl;
	/// <summary>The master server's address (host:port); without it, the master-server stand-in.</summary>
	public string MasterServer;
	/// <summary>The port a game listens on when it hosts a network match (0: any free one); without it, net_data's.</summary>
	public int? NetPort;
	/// <summary>How many times faster than real time the game runs while it waits on the network (1 unless set).</summary>
	public float TimeScale = 1f;
	/// <summary>The HTTP proxy that lookups of other hosts go through; without it, the geo-lookup stand-in.</summary>
	public string Proxy;

	public static Settings FromEnvironment()
	{
		string netPort = Environment.GetEnvironmentVariable("GAME_NET_PORT");
		return new Settings
		{
			DataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? System.IO.Path.Combine(Environment.CurrentDirectory, ".game-data"),
			WebServiceUrl = Environment.GetEnvironmentVariable("GAME_WS_URL"),
			Proxy = Environment.GetEnvironmentVariable("HTTP_PROXY"),
			TimeScale = float.Parse(Environment.GetEnvironmentVariable("GAME_TIME_SCALE") ?? "1", CultureInfo.InvariantCulture),
			MasterServer = Environment.GetEnvironmentVariable("GAME_MASTER_SERVER"),
			NetPort = netPort == null ? (int?)null : int.Parse(netPort),
		};
	}
}

/// <summary>Starts the engine with the game's scenes and turns input lines into engine input.</summary>
public static class Host
{
	public const float SettleSeconds = 0.5f;

	static GameServer.WebService webService;
	static GameServer.GeoLookup geoLookup;
	static GameServer.MasterServer masterServer;
	static readonly int hostPort = net_data.my_net_port;

	/// <summary>Where the country-branding files are served (CountryConfig.serverPath).</summary>
	public static string CountryServer { get { return geoLookup.Address; } }

	/// <summary>
	/// Without a web-service address setting, the web-service stand-in starts here on 127.0.0.1; the
	/// geo-lookup stand-in serves the country files and, without a proxy setting, is the proxy; without
	/// a master-server setting the master-server stand-in starts here.
	/// </summary>
	public static void Start(Settings settings)
	{
		EngineHost.Reset(settings.DataPath);
		EngineHost.TimeScale = settings.TimeScale;
		if (settings.WebServiceUrl == null && webService == null)
			webService = GameServer.WebService.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "GameServerData"));
		net_data.WS_url = settings.WebServiceUrl ?? webService.Url;
		if (settings.MasterServer == null && masterServer == null)
		{
			masterServer = GameServer.MasterServer.Start();
			// What a second player's process needs to meet this one.
			Console.Error.WriteLine("GAME_MASTER_SERVER=127.0.0.1:" + masterServer.Port + " GAME_WS_URL=" + (settings.WebServiceUrl ?? webService.Url));
		}
		string[] master = (settings.MasterServer ?? "127.0.0.1:" + masterServer.Port).Split(':');
		// The engine's master server and the game's master server and facilitator all answer on this machine.
		net_data.MS_ipAddress = net_data.NF_ipAddress = MasterServer.ipAddress = master[0];
		net_data.MS_port = MasterServer.port = int.Parse(master[1]);
		net_data.my_net_port = settings.NetPort ?? hostPort;
		if (geoLookup == null)
		{
			geoLookup = GameServer.GeoLookup.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "GameServerData"));
			System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy(settings.Proxy ?? geoLookup.Address) { BypassProxyOnLocal = true };
		}
		Scenes.Register();
	}

	/// <summary>Applies one input line and runs the frames it takes; returns an error text or null.</summary>
	public static string Apply(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return null;
		try
		{
			switch (w[0])
			{
				case "tap":
					EngineHost.PointerDown(Point(w[1], w[2]));
					EngineHost.PointerUp(Point(w[1], w[2]));
					break;
				case "swipe":
					Swipe(Point(w[1], w[2]), Point(w[3], w[4]), w.Length > 5 ? Number(w[5]) : 0.2f);
					break;
				case "press":
					string pressError = Press(line.Trim().Substring(6).Trim());
					if (pressError != null) return pressError;
					break;
				case "type":
					InputOn(w[1]).text = w.Length > 2 ? line.Trim().Substring(line.Trim().IndexOf(w[1], 5) + w[1].Length).Trim() : "";
					break;
				case "key":
					EngineHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
					break;
				case "marker":
					Marker(w[1] == "found");
					break;
				case "send":
					GameObject receiver = Named(w[1]);
					if (receiver == null) return "nothing named " + w[1];
					int number;
					EngineHost.SendMessage(receiver, w[2], w.Length < 4 ? new object[0] : new object[] { int.TryParse(w[3], out number) ? (object)number : w[3] });
					break;
				case "wait":
					EngineHost.Run(Number(w[1]));
					return null;
				default:
					return "unknown input: " + w[0];
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException)
		{
			return e.Message;
		}
		while (EngineHost.InputPending) EngineHost.Frame();
		EngineHost.Run(0.1f);
		return null;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static Vector2 Point(string x, string y) { return new Vector2(Number(x), Number(y)); }

	public static void Swipe(Vector2 from, Vector2 to, float seconds)
	{
		int steps = Math.Max(1, (int)Math.Round(seconds / EngineHost.FrameStep));
		EngineHost.PointerDown(from);
		for (int i = 1; i < steps; i++) EngineHost.PointerMove(Vector2.Lerp(from, to, (float)i / steps));
		EngineHost.PointerUp(to);
	}

	/// <summary>The active object with that name, or a copy made of the prefab with that name.</summary>
	static GameObject Named(string name)
	{
		foreach (GameObject go in EngineHost.FindAll(name)) return go;
		foreach (GameObject go in EngineHost.FindAll(name + "(Clone)")) return go;
		return null;
	}

	static UnityEngine.UI.InputField InputOn(string name)
	{
		GameObject go = Named(name);
		UnityEngine.UI.InputField field = go != null ? go.GetComponent<UnityEngine.UI.InputField>() : null;
		if (field == null) throw new InvalidOperationException("no input field named " + name);
		return field;
	}

	/// <summary>A Button is clicked, a Toggle flipped, a collider tapped on screen, else an OnGUI button with that caption.</summary>
	static string Press(string name)
	{
		GameObject go = Named(name);
		if (go == null)
		{
			if (!EngineHost.PressGuiButton(name)) return "nothing named " + name + " is shown";
			EngineHost.Frame();
			return null;
		}
		var button = go.GetComponent<UnityEngine.UI.Button>();
		var toggle = go.GetComponent<UnityEngine.UI.Toggle>();
		if (button != null) { if (!button.interactable) return name + " is not interactable"; button.onClick.Invoke(); }
		else if (toggle != null) { if (!toggle.interactable) return name + " is not interactable"; toggle.isOn = !toggle.isOn; }
		else if ((go.collider != null || (go.transform.parent != null && go.transform.parent.collider != null)) && Camera.main != null)
		{
			Collider collider = go.collider != null ? go.collider : go.transform.parent.collider;
			Vector2 at = ScreenPoint(Camera.main, EngineHost.ColliderCenter(collider));
			EngineHost.PointerDown(at);
			EngineHost.PointerUp(at);
		}
		else return name + " has nothing to press";
		return null;
	}

	/// <summary>Where a world point shows on the screen of a perspective camera.</summary>
	public static Vector2 ScreenPoint(Camera camera, Vector3 world)
	{
		Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (world - camera.transform.position);
		float tanHalf = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
		float nx = local.x / (local.z * tanHalf * aspect), ny = local.y / (local.z * tanHalf);
		return new Vector2((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height);
	}

	static void Marker(bool found)
	{
		foreach (GameObject go in EngineHost.SceneObjects)
		{
			Vuforia.TrackableBehaviour t = go.GetComponent<Vuforia.TrackableBehaviour>();
			if (t != null) t.SetStatus(found ? Vuforia.TrackableBehaviour.Status.TRACKED : Vuforia.TrackableBehaviour.Status.NOT_FOUND);
		}
	}
}
