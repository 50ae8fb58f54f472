// Stand-in for Unity's WWW and WWWForm: real HTTP in the background, only to this machine (GAME_HOSTS maps hard-coded hosts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		/// <summary>
		/// Requests here give up after 10 seconds and report the exception message as error,
		/// whereas Unity's WWW sets no timeout of its own.
		/// </summary>
		static HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };
		Task task;
		string err;
		byte[] body = new byte[0];
		Dictionary<string, string> headers = new Dictionary<string, string>();
		Texture2D tex;

		public WWW(string url) { Send(url, null); }
		public WWW(string url, WWWForm form) { Send(url, form.Content()); }

		// Sent as a form, like Unity
		public WWW(string url, byte[] postData)
		{
			ByteArrayContent content = new ByteArrayContent(postData);
			content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
			Send(url, content);
		}

		void Send(string url, HttpContent content)
		{
			task = Task.Run(async () =>
			{
				try
				{
					Uri uri = Map(new Uri(url));
					if (!uri.IsLoopback) throw new HttpRequestException("Cannot resolve destination host");
					HttpRequestMessage request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, uri) { Content = content };
					using (HttpResponseMessage response = await client.SendAsync(request))
					{
						body = await response.Content.ReadAsByteArrayAsync();
						Dictionary<string, string> h = new Dictionary<string, string>();
						h["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
						foreach (KeyValuePair<string, IEnumerable<string>> kv in response.Headers.Concat(response.Content.Headers))
							h[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
						headers = h;
						if (!response.IsSuccessStatusCode) err = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception ex)
				{
					err = ex.Message;
				}
			});
		}

		// GAME_HOSTS "name=127.0.0.1:port,...": a named host goes to that address over plain http
		static Uri Map(Uri uri)
		{
			foreach (string entry in (Environment.GetEnvironmentVariable("GAME_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pair = entry.Split('=');
				if (pair.Length != 2 || !string.Equals(pair[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
				string[] target = pair[1].Trim().Split(':');
				UriBuilder b = new UriBuilder(uri) { Scheme = "http", Host = target[0] };
				b.Port = target.Length > 1 ? int.Parse(target[1]) : 80;
				return b.Uri;
			}
			return uri;
		}

		// Waits for the answer (up to a while), so a run does not depend on timing
		public bool isDone { get { return task.Wait(TimeSpan.FromSeconds(15)); } }

		/// <summary>
		/// Reading isDone blocks for up to 15 seconds, unlike Unity's isDone, which returns at
		/// once, so error, text and responseHeaders wait too.
		/// </summary>
		public string error { get { return isDone ? err : null; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(body) : ""; } }
		public Dictionary<string, string> responseHeaders { get { return isDone ? headers : new Dictionary<string, string>(); } }

		// The size of a PNG answer, blank pixels
		public Texture2D texture
		{
			get
			{
				if (tex == null && isDone)
				{
					tex = new Texture2D(8, 8, TextureFormat.RGBA32, false);
					tex.LoadImage(body);
				}
				return tex;
			}
		}

		/// <summary>
		/// Does nothing here, so a request still in flight keeps running in the background; Unity's
		/// Dispose aborts an unfinished download.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public class WWWForm
	{
		List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		List<Tuple<string, byte[], string>> files = new List<Tuple<string, byte[], string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files.Add(Tuple.Create(fieldName, contents, fileName)); }

		// The url-encoded fields
		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)))); }
		}

		// Multipart when a file is added, else url-encoded
		internal HttpContent Content()
		{
			if (files.Count == 0)
			{
				ByteArrayContent content = new ByteArrayContent(data);
				content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
				return content;
			}
			MultipartFormDataContent multi = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields) multi.Add(new StringContent(f.Value ?? ""), f.Key);
			foreach (Tuple<string, byte[], string> f in files) multi.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
			return multi;
		}
	}
}
