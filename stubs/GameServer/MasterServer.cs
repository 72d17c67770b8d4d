// Stand-in for the game's master server, on 127.0.0.1 only: it lists the hosts that registered. A
// host registers over a connection it keeps open (REGISTER type name comment port players, then
// PLAYERS n when that changes); when the connection closes the host is gone. A client asks with
// LIST type and gets one HOST line per host of that type (name, comment, address, port, players),
// then END.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public sealed class MasterServer : IDisposable
	{
		class Host { public string Type, Name, Comment, Address; public int Port, Players; }

		readonly TcpListener listener;
		readonly List<Host> hosts = new List<Host>();

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		MasterServer(int port) { listener = new TcpListener(IPAddress.Loopback, port); }

		/// <summary>Starts the master server on 127.0.0.1 (port 0: a free one).</summary>
		public static MasterServer Start(int port = 0)
		{
			MasterServer server = new MasterServer(port);
			server.listener.Start();
			new Thread(server.Serve) { IsBackground = true, Name = "MasterServer" }.Start();
			return server;
		}

		void Serve()
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
				new Thread(() => Answer(client)) { IsBackground = true }.Start();
			}
		}

		void Answer(TcpClient client)
		{
			Host registered = null;
			try
			{
				using (client)
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.UTF8);
					StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						string[] f = line.Split('\t');
						if (f[0] == "REGISTER" && f.Length >= 6 && registered == null)
						{
							registered = new Host { Type = f[1], Name = f[2], Comment = f[3], Port = int.Parse(f[4]), Players = int.Parse(f[5]),
								Address = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString() };
							lock (hosts) hosts.Add(registered);
						}
						else if (f[0] == "PLAYERS" && registered != null)
							lock (hosts) registered.Players = int.Parse(f[1]);
						else if (f[0] == "LIST" && f.Length >= 2)
						{
							lock (hosts)
								foreach (Host h in hosts.Where(h => h.Type == f[1]))
									writer.WriteLine(string.Join("\t", "HOST", h.Name, h.Comment, h.Address, h.Port.ToString(), h.Players.ToString()));
							writer.WriteLine("END");
							writer.Flush();
							return;
						}
					}
				}
			}
			catch (Exception) { }
			finally { if (registered != null) lock (hosts) hosts.Remove(registered); }
		}

		public void Dispose() { listener.Stop(); }
	}
}
