// Stand-in for the geo-lookup web service and the country-branding file server, on 127.0.0.1 only.
// The host uses it as its HTTP proxy for other hosts, so the lookup URL in the game stays as it is:
// a request for "/xml/<ip>" (or "/xml" for the caller's own address) on any host is answered from the
// ips.txt table of its data folder; a request to the stand-in itself is served from its countries/
// folder, with "{server}" in a text file replaced by its own address. Any other host is refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public sealed class GeoLookup : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly Dictionary<string, string> countries = new Dictionary<string, string>();
		string folder;

		/// <summary>The address of the stand-in, as a proxy and as the country files' server (no final slash).</summary>
		public string Address { get; private set; }

		public static GeoLookup Start(string dataFolder)
		{
			GeoLookup geo = new GeoLookup { folder = Path.Combine(dataFolder, "countries") };
			foreach (string[] row in WebService.Rows(Path.Combine(dataFolder, "ips.txt"))) geo.countries[row[0]] = row[1];
			geo.listener.Start();
			geo.Address = "http://127.0.0.1:" + ((IPEndPoint)geo.listener.LocalEndpoint).Port;
			new Thread(geo.Serve) { IsBackground = true, Name = "GeoLookup" }.Start();
			return geo;
		}

		void Serve()
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(client));
			}
		}

		void Answer(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				string host = null, line;
				while (!string.IsNullOrEmpty(line = reader.ReadLine()))
					if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
				if (request.Length < 2) return;
				Uri target = request[1].StartsWith("/") ? new Uri("http://" + host + request[1]) : new Uri(request[1]);
				byte[] body;
				int status = Handle(target, ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString(), out body);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") +
					"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		}

		int Handle(Uri target, string caller, out byte[] body)
		{
			string path = Uri.UnescapeDataString(target.AbsolutePath);
			if (path == "/xml" || path.StartsWith("/xml/"))
			{
				string ip = path.Length > 5 ? path.Substring(5) : caller, country;
				body = Encoding.UTF8.GetBytes(countries.TryGetValue(ip, out country)
					? "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<query>\n<status><![CDATA[success]]></status>\n<country><![CDATA[" + country + "]]></country>\n<query><![CDATA[" + ip + "]]></query>\n</query>"
					: "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<query>\n<status><![CDATA[fail]]></status>\n<message><![CDATA[unknown address]]></message>\n<query><![CDATA[" + ip + "]]></query>\n</query>");
				return 200;
			}
			string file = Path.GetFullPath(Path.Combine(folder, path.TrimStart('/')));
			if (Address.EndsWith(":" + target.Port) && IPAddress.TryParse(target.Host, out IPAddress local) && IPAddress.IsLoopback(local)
				&& file.StartsWith(Path.GetFullPath(folder)) && File.Exists(file))
			{
				body = File.ReadAllBytes(file);
				if (file.EndsWith(".txt")) body = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).Replace("{server}", Address));
				return 200;
			}
			body = Encoding.UTF8.GetBytes("not found: " + target);
			return 404;
		}

		public void Dispose() { listener.Stop(); }
	}
}
