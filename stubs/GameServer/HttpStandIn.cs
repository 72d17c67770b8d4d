// Stand-in for the game's servers: a small HTTP server on 127.0.0.1 that answers each request with
// a handler of its own, on a port of its own.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public abstract class HttpStandIn : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public int Port { get; private set; }
		public string Address { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary>Listens on the given port, or on a free one when it is 0.</summary>
		protected void Listen(int port)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			listener.Prefixes.Add(Address);
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = GetType().Name }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); } catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		void Answer(HttpListenerContext context)
		{
			try
			{
				string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				byte[] reply;
				string type;
				int status = Handle(context.Request.Url.AbsolutePath, body, out reply, out type);
				context.Response.StatusCode = status;
				context.Response.ContentType = type;
				context.Response.OutputStream.Write(reply, 0, reply.Length);
			}
			catch (Exception e)
			{
				context.Response.StatusCode = 500;
				byte[] text = Encoding.UTF8.GetBytes(e.Message);
				context.Response.OutputStream.Write(text, 0, text.Length);
			}
			context.Response.Close();
		}

		/// <summary>Answers one request: the status, the reply's bytes and its content type.</summary>
		protected abstract int Handle(string path, string body, out byte[] reply, out string contentType);

		public void Dispose() { listener.Close(); }
	}
}
