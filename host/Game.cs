// The start: Unity's part. Sets the settings, registers the scene builders, loads scene 0 and runs the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Game
	{
		// Frames run after each command so that its effects happen (a deferred LoadLevel, then the new scene's Start).
		public static int FramesPerCommand = 3;

		public static Servers.GameServer gameServer;
		static Servers.DustServer dustServer;
		static Servers.Billing billing;
		static Servers.FacebookGraph graph;

		public static void Main(string[] args)
		{
			Start();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (!Command(line)) break;
			}
		}

		// Starts the stand-in servers the settings leave out, registers both scenes and loads the given scene (Awake);
		// its first frame runs with the first command.
		public static void Start(int scene = 0)
		{
			Settings();
			Engine.RegisterScene(0, () => new Scene(Tables.Intro).Build());
			Engine.RegisterScene(1, () => new Scene(Tables.Game).Build());
			Engine.LoadScene(scene);
		}

		static void Settings()
		{
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")))
			{
				gameServer = new Servers.GameServer();
				gameServer.Start();
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", gameServer.Url);
			}
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_HOSTS")))
			{
				dustServer = new Servers.DustServer();
				billing = new Servers.Billing();
				graph = new Servers.FacebookGraph();
				dustServer.Start();
				billing.Start();
				graph.Start();
				Environment.SetEnvironmentVariable("GAME_HOSTS", Servers.Hosts.For(dustServer, billing, graph));
			}
		}

		// Runs one command line; false when the run should end.
		public static bool Command(string line)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			GameObject go = null;
			if (w[0] == "send" || w[0] == "click" || w[0] == "type")
			{
				go = w.Length > 1 ? Engine.FindByPath(w[1]) : null;
				if (go == null)
				{
					Console.WriteLine("no object: " + (w.Length > 1 ? w[1] : ""));
					return true;
				}
			}
			switch (w[0])
			{
			case "send":
				if (w.Length < 3)
				{
					Console.WriteLine("no method: " + w[1]);
					return true;
				}
				Send(go, w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				break;
			case "click":
				// A tap reaches an active object whose collider, if it has one, is enabled (NGUI's raycast)
				Collider hit = go.GetComponent<Collider>();
				if (!go.activeInHierarchy || (hit != null && !hit.enabled))
				{
					Console.WriteLine("not tappable: " + w[1]);
					return true;
				}
				go.SendMessage("OnClick");
				break;
			case "type":
				go.GetComponent<UIInput>().value = string.Join(" ", w.Skip(2));
				break;
			case "back":
				Input.PressBack();
				break;
			case "gui":
				GUILayout.Press(string.Join(" ", w.Skip(1)));
				break;
			case "wait":
				float seconds;
				if (w.Length < 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("no seconds: " + line.Trim());
					return true;
				}
				Engine.RunSeconds(seconds);
				break;
			case "echo":
				UILabel.Echo = w.Length > 1 && w[1] == "on";
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				return true;
			}
			Engine.RunFrames(FramesPerCommand);
			return !Engine.QuitRequested;
		}

		// SendMessage with the argument converted to the type the receiving method takes.
		static void Send(GameObject go, string method, string arg)
		{
			if (arg == null)
			{
				go.SendMessage(method);
				return;
			}
			object value = arg;
			foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && m.GetParameters().Length == 1)
				{
					Type t = m.GetParameters()[0].ParameterType;
					value = t.IsEnum ? Enum.Parse(t, arg) : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
					break;
				}
			}
			go.SendMessage(method, value);
		}
	}
}
