// Stand-in for the Unity engine (UnityEngine): the legacy networking API (Network, MasterServer,
// NetworkView, HostData, NetworkPlayer) over TCP on this machine. A server listens on 127.0.0.1; a
// client joins it with the password the server asks for; RPCs travel as text lines and reach the
// object at the same place in the other side's scene, by method name with their arguments; the
// engine's callbacks (OnServerInitialized, OnPlayerConnected, OnConnectedToServer, OnFailedToConnect,
// OnPlayerDisconnected, OnDisconnectedFromServer, OnFailedToConnectToMasterServer) reach every
// object of the scene on the main thread, in the next frame. The master server is reached over TCP:
// a host's registration lasts as long as its connection to the master server.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	/// <summary>
	/// Network state sits in static fields that the main thread shares with background threads. The
	/// accept thread and one reader thread per peer put work in a queue, and Poll runs that work at
	/// the start of each frame. Close raises a generation counter, so queued work from an earlier
	/// session does nothing. A client sends HELLO with its password and counts as connected only
	/// after WELCOME; DENIED names the error. The enums hold only some of Unity's values, and
	/// RPCMode has none of the buffered modes.
	/// </summary>
	public enum NetworkConnectionError { NoError = 0, CreateSocketOrThreadFailure = -1, ConnectionFailed = 15, TooManyConnectedPlayers = 18, InvalidPassword = 23 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2 }
	public enum RPCMode { Server = 0, Others = 1, All = 2 }

	public struct NetworkPlayer
	{
		internal int listenPort;
		/// <summary>
		/// Always loopback here, whereas Unity reports the player's real address.
		/// </summary>
		public string ipAddress { get { return "127.0.0.1"; } }
		public string externalIP { get { return "127.0.0.1"; } }
		public int port { get { return listenPort; } }
	}

	public sealed class HostData
	{
		public string gameName = "";
		public string comment = "";
		public int connectedPlayers;
		internal string ip = "";
		internal int port;
	}

	public static class Network
	{
		public static string natFacilitatorIP = "127.0.0.1";
		public static int natFacilitatorPort = 50005;
		public static string incomingPassword = "";

		/// <summary>One end of a connection: lines out, a thread reading lines in.</summary>
		sealed class Peer
		{
			public TcpClient socket;
			public StreamWriter writer;
			public bool saidBye;
			public void Send(string line) { try { lock (this) { writer.WriteLine(line); writer.Flush(); } } catch (Exception) { } }
			public void Close() { try { socket.Close(); } catch (Exception) { } }
		}

		static readonly object gate = new object();
		static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
		static readonly List<Peer> peers = new List<Peer>();
		static TcpListener listener;
		static NetworkPeerType type;
		static bool connecting;
		static int listenPort, maxClients, generation;

		public static NetworkPeerType peerType { get { return type; } }
		public static bool isServer { get { return type == NetworkPeerType.Server; } }
		public static bool isClient { get { return type == NetworkPeerType.Client; } }
		public static NetworkPlayer player { get { return new NetworkPlayer { listenPort = listenPort }; } }
		internal static int ListenPort { get { return listenPort; } }
		/// <summary>While connected or connecting, the host paces its frames to real time.</summary>
		internal static bool Busy { get { return type != NetworkPeerType.Disconnected || connecting; } }
		/// <summary>
		/// Always false here; Unity checks whether the machine has a public address.
		/// </summary>
		public static bool HavePublicAddress() { return false; }

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (type != NetworkPeerType.Disconnected) return NetworkConnectionError.CreateSocketOrThreadFailure;
			TcpListener server = new TcpListener(IPAddress.Loopback, listenPort);
			try { server.Start(); }
			catch (SocketException e) { Debug.LogError("Network: cannot listen on port " + listenPort + ": " + e.Message); return NetworkConnectionError.CreateSocketOrThreadFailure; }
			listener = server;
			Network.listenPort = ((IPEndPoint)server.LocalEndpoint).Port;
			// The stub admits connections minus one clients, at least one, while Unity's argument
			// counts the incoming connections allowed. useNat is ignored.
			maxClients = Math.Max(1, connections - 1);
			type = NetworkPeerType.Server;
			int run = generation;
			inbox.Enqueue(() => Broadcast("OnServerInitialized", player));
			new Thread(() => Accept(server, run)) { IsBackground = true, Name = "Network server" }.Start();
			return NetworkConnectionError.NoError;
		}

		static void Accept(TcpListener server, int run)
		{
			while (true)
			{
				TcpClient socket;
				try { socket = server.AcceptTcpClient(); } catch (Exception) { return; }
				Peer peer = Open(socket);
				new Thread(() =>
				{
					StreamReader reader = new StreamReader(socket.GetStream(), Encoding.UTF8);
					string hello;
					try { hello = reader.ReadLine(); } catch (Exception) { hello = null; }
					if (hello == null || !hello.StartsWith("HELLO\t")) { peer.Close(); return; }
					lock (gate)
					{
						if (run != generation) { peer.Close(); return; }
						if (hello.Substring(6) != (incomingPassword ?? "")) { peer.Send("DENIED\t" + NetworkConnectionError.InvalidPassword); peer.Close(); return; }
						if (peers.Count >= maxClients) { peer.Send("DENIED\t" + NetworkConnectionError.TooManyConnectedPlayers); peer.Close(); return; }
						peers.Add(peer);
					}
					peer.Send("WELCOME");
					// The callback gets a default NetworkPlayer, not the player who joined as in
					// Unity.
					inbox.Enqueue(() => { MasterServer.Players(peers.Count + 1); Broadcast("OnPlayerConnected", new NetworkPlayer()); });
					Read(peer, reader, run);
				}) { IsBackground = true, Name = "Network peer" }.Start();
			}
		}

		/// <summary>
		/// Unity's one-string Connect joins by GUID through NAT punchthrough. This one always fails
		/// and queues OnFailedToConnect.
		/// </summary>
		public static NetworkConnectionError Connect(string ip)
		{
			// Without a port there is nothing to join.
			inbox.Enqueue(() => Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed));
			return NetworkConnectionError.ConnectionFailed;
		}
		public static NetworkConnectionError Connect(string ip, int port) { return Join(ip, port, ""); }
		public static NetworkConnectionError Connect(HostData host) { return Join(host.ip, host.port, ""); }
		public static NetworkConnectionError Connect(HostData host, string password) { return Join(host.ip, host.port, password); }

		static NetworkConnectionError Join(string ip, int port, string password)
		{
			if (type != NetworkPeerType.Disconnected || connecting) return NetworkConnectionError.ConnectionFailed;
			connecting = true;
			int run = generation;
			new Thread(() =>
			{
				try
				{
					TcpClient socket = new TcpClient();
					socket.Connect(ip, port);
					Peer peer = Open(socket);
					peer.Send("HELLO\t" + password);
					StreamReader reader = new StreamReader(socket.GetStream(), Encoding.UTF8);
					string answer = reader.ReadLine();
					if (answer != "WELCOME")
					{
						peer.Close();
						NetworkConnectionError error = answer != null && answer.StartsWith("DENIED\t") ? (NetworkConnectionError)Enum.Parse(typeof(NetworkConnectionError), answer.Substring(7)) : NetworkConnectionError.ConnectionFailed;
						inbox.Enqueue(() => { if (run == generation) { connecting = false; Broadcast("OnFailedToConnect", error); } });
						return;
					}
					lock (gate) peers.Add(peer);
					inbox.Enqueue(() =>
					{
						if (run != generation) return;
						connecting = false;
						type = NetworkPeerType.Client;
						Broadcast("OnConnectedToServer");
					});
					Read(peer, reader, run);
				}
				catch (Exception)
				{
					inbox.Enqueue(() => { if (run == generation) { connecting = false; Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed); } });
				}
			}) { IsBackground = true, Name = "Network client" }.Start();
			return NetworkConnectionError.NoError;
		}

		static Peer Open(TcpClient socket)
		{
			socket.NoDelay = true;
			return new Peer { socket = socket, writer = new StreamWriter(socket.GetStream(), new UTF8Encoding(false)) };
		}

		/// <summary>Reads a peer's lines until it goes; its RPCs and its leaving are handed to the main thread.</summary>
		static void Read(Peer peer, StreamReader reader, int run)
		{
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line == "BYE") { peer.saidBye = true; break; }
					string[] parts = line.Split('\t');
					if (parts[0] == "RPC") inbox.Enqueue(() => { if (run == generation) Deliver(parts[1], parts[2], parts.Skip(3).Select(Decode).ToArray()); });
				}
			}
			catch (Exception) { }
			peer.Close();
			inbox.Enqueue(() =>
			{
				if (run != generation) return;
				bool wasPeer;
				lock (gate) wasPeer = peers.Remove(peer);
				if (!wasPeer) return;
				if (type == NetworkPeerType.Server) { MasterServer.Players(peers.Count + 1); Broadcast("OnPlayerDisconnected", new NetworkPlayer()); }
				else if (type == NetworkPeerType.Client)
				{
					type = NetworkPeerType.Disconnected;
					Broadcast("OnDisconnectedFromServer", peer.saidBye ? NetworkDisconnection.Disconnected : NetworkDisconnection.LostConnection);
				}
			});
		}

		public static void Disconnect() { Disconnect(200); }
		/// <summary>
		/// The timeout is ignored here: every peer gets BYE and is closed at once.
		/// </summary>
		public static void Disconnect(int timeout)
		{
			if (type == NetworkPeerType.Disconnected && !connecting) return;
			bool wasConnected = type != NetworkPeerType.Disconnected;
			Close();
			if (wasConnected) inbox.Enqueue(() => Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected));
		}

		/// <summary>Says goodbye to every peer, stops listening and forgets what is still on its way.</summary>
		static void Close()
		{
			List<Peer> all;
			lock (gate) { all = peers.ToList(); peers.Clear(); generation++; }
			foreach (Peer p in all) { p.Send("BYE"); p.Close(); }
			if (listener != null) { listener.Stop(); listener = null; }
			MasterServer.UnregisterHost();
			type = NetworkPeerType.Disconnected;
			connecting = false;
			listenPort = 0;
		}

		internal static void Reset()
		{
			Close();
			while (inbox.TryDequeue(out _)) { }
		}

		/// <summary>Runs on the main thread at the start of each frame.</summary>
		internal static void Poll()
		{
			while (inbox.TryDequeue(out Action action)) action();
		}

		internal static void Send(GameObject from, string method, RPCMode mode, object[] args)
		{
			string path = Path(from.transform);
			if (mode == RPCMode.All || (mode == RPCMode.Server && isServer)) Deliver(path, method, args ?? new object[0]);
			if (mode == RPCMode.Server && isServer) return;
			string line = "RPC\t" + path + "\t" + method + (args == null ? "" : string.Concat(args.Select(a => "\t" + Encode(a))));
			List<Peer> all;
			lock (gate) all = peers.ToList();
			foreach (Peer p in all) p.Send(line);
		}

		static string Path(Transform t) { return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name; }

		static void Deliver(string path, string method, object[] args)
		{
			GameObject target = Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && Path(g.transform) == path);
			if (target == null) { Debug.LogError("Network: RPC " + method + " for " + path + ", which this scene does not hold"); return; }
			Engine.Send(target, method, args);
		}

		/// <summary>A network callback, sent to every active object of the scene.</summary>
		internal static void Broadcast(string message, params object[] args)
		{
			foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy).ToList()) Engine.Send(go, message, args);
		}

		/// <summary>
		/// Only null, string, byte[], int, float and bool can travel. Unity RPCs can also carry
		/// Vector3, Quaternion, NetworkPlayer and NetworkViewID, which throw here.
		/// </summary>
		static string Encode(object a)
		{
			if (a == null) return "n:";
			if (a is string s) return "s:" + Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
			if (a is byte[] b) return "b:" + Convert.ToBase64String(b);
			if (a is int i) return "i:" + i.ToString(CultureInfo.InvariantCulture);
			if (a is float f) return "f:" + f.ToString("R", CultureInfo.InvariantCulture);
			if (a is bool flag) return "o:" + flag;
			throw new ArgumentException("an RPC cannot carry a " + a.GetType().Name);
		}

		static object Decode(string field)
		{
			string v = field.Substring(2);
			switch (field[0])
			{
				case 's': return Encoding.UTF8.GetString(Convert.FromBase64String(v));
				case 'b': return Convert.FromBase64String(v);
				case 'i': return int.Parse(v, CultureInfo.InvariantCulture);
				case 'f': return float.Parse(v, CultureInfo.InvariantCulture);
				case 'o': return bool.Parse(v);
				default: return null;
			}
		}
	}

	public static class MasterServer
	{
		public static string ipAddress = "127.0.0.1";
		public static int port = 23466;
		static TcpClient registration;
		static StreamWriter registrationWriter;
		static HostData[] lastList = new HostData[0];

		public static void RegisterHost(string gameTypeName, string gameName) { RegisterHost(gameTypeName, gameName, ""); }
		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			if (!Network.isServer) { Debug.LogError("MasterServer: only a server can register"); return; }
			UnregisterHost();
			try
			{
				registration = new TcpClient(ipAddress, port);
				registrationWriter = new StreamWriter(registration.GetStream(), new UTF8Encoding(false));
				Line(registrationWriter, "REGISTER", gameTypeName, gameName, comment, Network.ListenPort.ToString(CultureInfo.InvariantCulture), "1");
			}
			catch (Exception) { registration = null; Failed(); }
		}

		/// <summary>Tells the master server how many players the registered host holds now.</summary>
		internal static void Players(int count)
		{
			if (registration == null) return;
			try { Line(registrationWriter, "PLAYERS", count.ToString(CultureInfo.InvariantCulture)); } catch (Exception) { }
		}

		public static void UnregisterHost()
		{
			if (registration == null) return;
			try { registration.Close(); } catch (Exception) { }
			registration = null;
		}

		/// <summary>Asks the master server for the hosts of that game type; PollHostList gives the answer.</summary>
		public static void RequestHostList(string gameTypeName)
		{
			try
			{
				// Unlike Unity, where the request runs in the background, this blocks the calling
				// thread until the master server sends END or closes the connection.
				using (TcpClient client = new TcpClient(ipAddress, port))
				{
					NetworkStream stream = client.GetStream();
					Line(new StreamWriter(stream, new UTF8Encoding(false)), "LIST", gameTypeName);
					StreamReader reader = new StreamReader(stream, Encoding.UTF8);
					List<HostData> hosts = new List<HostData>();
					string line;
					while ((line = reader.ReadLine()) != null && line != "END")
					{
						string[] f = line.Split('\t');
						hosts.Add(new HostData { gameName = f[1], comment = f[2], ip = f[3], port = int.Parse(f[4], CultureInfo.InvariantCulture), connectedPlayers = int.Parse(f[5], CultureInfo.InvariantCulture) });
					}
					lastList = hosts.ToArray();
				}
			}
			catch (Exception) { Failed(); }
		}

		public static HostData[] PollHostList() { return lastList; }
		public static void ClearHostList() { lastList = new HostData[0]; }

		static void Line(StreamWriter writer, params string[] fields)
		{
			writer.WriteLine(string.Join("\t", fields.Select(f => (f ?? "").Replace('\t', ' ').Replace('\n', ' '))));
			writer.Flush();
		}

		static void Failed() { Network.Broadcast("OnFailedToConnectToMasterServer", NetworkConnectionError.ConnectionFailed); }
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) { Network.Send(gameObject, name, mode, args); }
	}
}

namespace UnityEngine.Networking
{
	/// <summary>The namespace exists in the engine; nothing of it is called.</summary>
	internal static class NamespaceMarker { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The namespace exists in the engine; nothing of it is called.</summary>
	internal static class NamespaceMarker { }
}
