using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for a test: engine, data folder with the given prefs lines, and the host's scenes and prefabs.
/// </summary>
public static class TestEnv
{
	public static string Fresh(params string[] prefs)
	{
		Engine.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllLines(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
		Application.persistentDataPath = dir;
		ClearTableCaches();
		Unibiller.AnswerPaid = false;
		Scenes.Register();
		return dir;
	}

	/// <summary>The table caches are static in the game's own code; a new data folder (or a fresh read) needs them empty.</summary>
	public static void ClearTableCaches()
	{
		foreach (Type t in new[] { typeof(UClotehsTable), typeof(MShopTable) })
		{
			t.GetField("map", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
	}

	/// <summary>Starts at the title as the host does and runs until Home is up (prefs should hold PP_TUTORIAL).</summary>
	public static void StartHome(params string[] prefs)
	{
		Fresh(prefs);
		Engine.LoadScene((int)SceneType.Title);
		Engine.Run(2f);
	}

	/// <summary>The active object with this name.</summary>
	public static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	/// <summary>Taps an object as the host does, then runs a frame.</summary>
	public static void Tap(GameObject go)
	{
		go.SendMessage("OnClick");
		Engine.Frame();
	}
}
