// Stand-in for the Unity engine (UnityEngine): the legacy networking API (Network, MasterServer,
// NetworkView, HostData, NetworkPlayer). Members only for now: no peer is ever reached, so a server
// does not start, a connection fails and the master server lists no host.
using System;

namespace UnityEngine
{
	public enum NetworkConnectionError { NoError = 0, CreateSocketOrThreadFailure = -1, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2 }
	public enum RPCMode { Server = 0, Others = 1, All = 2 }

	public struct NetworkPlayer
	{
		public string ipAddress { get { return "127.0.0.1"; } }
		public string externalIP { get { return "127.0.0.1"; } }
		public int port { get { return 0; } }
	}

	public sealed class HostData
	{
		public string gameName = "";
		public string comment = "";
		public int connectedPlayers;
	}

	public static class Network
	{
		public static string natFacilitatorIP = "127.0.0.1";
		public static int natFacilitatorPort = 50005;
		public static string incomingPassword = "";
		public static NetworkPeerType peerType { get { return NetworkPeerType.Disconnected; } }
		public static bool isServer { get { return false; } }
		public static bool isClient { get { return false; } }
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
		public static bool HavePublicAddress() { return false; }
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) { return NetworkConnectionError.CreateSocketOrThreadFailure; }
		public static NetworkConnectionError Connect(string ip) { return NetworkConnectionError.ConnectionFailed; }
		public static NetworkConnectionError Connect(string ip, int port) { return NetworkConnectionError.ConnectionFailed; }
		public static NetworkConnectionError Connect(HostData host) { return NetworkConnectionError.ConnectionFailed; }
		public static NetworkConnectionError Connect(HostData host, string password) { return NetworkConnectionError.ConnectionFailed; }
		public static void Disconnect() { }
		public static void Disconnect(int timeout) { }
	}

	public static class MasterServer
	{
		public static string ipAddress = "127.0.0.1";
		public static int port = 23466;
		public static void RegisterHost(string gameTypeName, string gameName) { }
		public static void RegisterHost(string gameTypeName, string gameName, string comment) { }
		public static void UnregisterHost() { }
		public static void RequestHostList(string gameTypeName) { }
		public static HostData[] PollHostList() { return new HostData[0]; }
		public static void ClearHostList() { }
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) { }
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
