// Stand-in base for the outside HTTP servers: a plain HttpListener on 127.0.0.1, on a free port chosen at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Servers
{
	public abstract class LocalServer
	{
		HttpListener _listener;

		public int Port { get; private set; }

		// "127.0.0.1:port", what GAME_HOSTS maps a host name to
		public string Address { get { return "127.0.0.1:" + Port; } }

		// base URL without a trailing slash
		public string Url { get { return "http://" + Address; } }

		public void Start()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			_listener = new HttpListener();
			_listener.Prefixes.Add(Url + "/");
			_listener.Start();
			new Thread(Loop) { IsBackground = true }.Start();
		}

		// Answers one request: path segments (unescaped, empties kept) and the form fields; returns the body.
		protected abstract string Answer(string method, string[] path, Dictionary<string, string> form);

		void Loop()
		{
			while (true)
			{
				HttpListenerContext c;
				try
				{
					c = _listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string body = new StreamReader(c.Request.InputStream).ReadToEnd();
				string[] path = c.Request.Url.AbsolutePath.TrimStart('/').Split('/');
				for (int i = 0; i < path.Length; i++)
				{
					path[i] = Uri.UnescapeDataString(path[i].Replace('+', ' '));
				}
				string answer;
				try
				{
					lock (this)
					{
						answer = Answer(c.Request.HttpMethod, path, ReadForm(c.Request.ContentType, body));
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("[" + GetType().Name + "] " + c.Request.Url.AbsolutePath + ": " + e.Message);
					c.Response.StatusCode = 500;
					answer = e.Message;
				}
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				c.Response.ContentType = "application/json; charset=utf-8";
				c.Response.ContentLength64 = bytes.Length;
				try
				{
					c.Response.OutputStream.Write(bytes, 0, bytes.Length);
					c.Response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		// Url-encoded body (WWWForm) or multipart form.
		static Dictionary<string, string> ReadForm(string type, string body)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			if (type != null && type.StartsWith("multipart/form-data"))
			{
				string boundary = "--" + type.Substring(type.IndexOf("boundary=") + 9).Trim('"');
				foreach (string part in body.Split(boundary))
				{
					int n = part.IndexOf("name=");
					int head = part.IndexOf("\r\n\r\n");
					if (n < 0 || head < 0)
					{
						continue;
					}
					string name = part.Substring(n + 5, part.IndexOfAny(new[] { ';', '\r' }, n) - n - 5).Trim('"');
					string value = part.Substring(head + 4);
					form[name] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
				}
				return form;
			}
			foreach (string pair in body.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq >= 0)
				{
					form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
				}
			}
			return form;
		}

		protected static string Json(object value)
		{
			return JsonSerializer.Serialize(value);
		}

		// A data file beside these sources (stubs/Servers).
		protected static string Beside(string name, [CallerFilePath] string me = "")
		{
			return File.ReadAllText(Path.Combine(Path.GetDirectoryName(me), name));
		}
	}
}
