// Test helper: a fresh launch of the game on the host's scenes, with its own data folder.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
	public static string DataDir;

	// A first launch: a clean engine, game data and data folder; then the host loads the scene.
	public static void Fresh(int scene = 0)
	{
		// Each fresh run gets its own temp folder, handed to the game through GAME_DATA_DIR, so
		// one test's saves never reach another.
		DataDir = Path.Combine(Path.GetTempPath(), "garlelor-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Again(scene);
	}

	// A next launch on the same data folder.
	public static void Again(int scene = 0)
	{
		Engine.Reset();
		// The GameData singleton is cleared so the next launch builds a new one instead of keeping
		// the last run's state.
		typeof(GameData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Host.Game.Start(scene);
	}

	public static void Cmd(string line)
	{
		Host.Game.Command(line);
	}

	public static T Find<T>(string name) where T : Component
	{
		return Engine.FindByPath(name).GetComponent<T>();
	}

	// A first launch on a new device, up to the nickname popup.
	public static string Launch()
	{
		string device = "dev-" + Guid.NewGuid().ToString("N");
		Environment.SetEnvironmentVariable("GAME_DEVICE_ID", device);
		Fresh(1);
		Cmd("wait 1");
		return device;
	}

	public static void Register(string name)
	{
		Cmd("type _nameInput " + name);
		Cmd("send ServerMN SaveName");
		Cmd("wait 1");
	}

	// A player who registered and finished the tutorial (saved), launched again.
	public static string Returning(string name, long gold = 30000)
	{
		string device = Launch();
		Register(name);
		// The tutorial is marked done before saving, so the relaunch goes straight to play.
		GameData.Instance._isNowTutorial = false;
		GameData.Instance._playerData.gold = gold;
		GameData.Instance._playerData.maxGold = gold;
		GameData.Instance.SaveData();
		Again(1);
		Cmd("wait 2");
		return device;
	}

	public static string Unique(string prefix)
	{
		// The name is the prefix padded with hex to 7 characters: "K" gets 6 hex digits. A prefix
		// longer than 7 makes Substring throw.
		return prefix + Guid.NewGuid().ToString("N").Substring(0, 7 - prefix.Length);
	}
}
