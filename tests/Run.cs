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
		DataDir = Path.Combine(Path.GetTempPath(), "garlelor-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Again(scene);
	}

	// A next launch on the same data folder.
	public static void Again(int scene = 0)
	{
		Engine.Reset();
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
}
