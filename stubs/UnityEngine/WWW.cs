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

		static int inFlight;
		/// <summary>While a request is in flight the host paces its frames to real time.</summary>
		internal static bool Busy { get { return inFlight > 0; } }

		public WWW(string url) : this(url, null, null) { }

		/// <summary>A POST of postData with the given headers (a GET when postData is null).</summary>
		public WWW(string url, byte[] postData, System.Collections.Generic.Dictionary<string, string> headers)
		{
			System.Threading.Interlocked.Increment(ref inFlight);
			download = Task.Run(async () =>
			{
				try
				{
					var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (postData != null) request.Content = new ByteArrayContent(postData);
					if (headers != null)
						foreach (var h in headers)
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					HttpResponseMessage response = await client.SendAsync(request);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					return await response.Content.ReadAsByteArrayAsync();
				}
				catch (Exception e) { failure = e.Message; return new byte[0]; }
				finally { System.Threading.Interlocked.Decrement(ref inFlight); }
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
