// Stand-in for the Unity engine (UnityEngine): WWW, a real HTTP GET through HttpClient that completes in
// the background, as the engine's did.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task<byte[]> download;
		volatile string failure;
		byte[] bytes;

		public WWW(string url)
		{
			download = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage response = await client.GetAsync(url);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					return await response.Content.ReadAsByteArrayAsync();
				}
				catch (Exception e) { failure = e.Message; return new byte[0]; }
			});
		}

		public bool isDone { get { return download.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		byte[] Bytes { get { return bytes ?? (bytes = download.Result); } }
		public string text { get { return isDone ? System.Text.Encoding.UTF8.GetString(Bytes) : ""; } }
		/// <summary>The text of the answer (the engine's older name for text).</summary>
		public string data { get { return text; } }
		public byte[] bytesDownloaded { get { return isDone ? Bytes : new byte[0]; } }
		public Texture2D texture
		{
			get { Texture2D t = new Texture2D(2, 2); LoadImageIntoTexture(t); return t; }
		}
		public void LoadImageIntoTexture(Texture2D tex) { if (isDone) tex.LoadImage(Bytes); }
		public void Dispose() { }
	}
}
