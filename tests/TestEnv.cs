using System;
using System.Collections.Generic;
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
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllLines(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
		Reset(dir);
		return dir;
	}

	static void Reset(string dir)
	{
		Engine.Reset();
		Application.persistentDataPath = dir;
		ClearTableCaches();
		// The purchase event is static; a new run starts without its handlers.
		typeof(Unibiller).GetField("onPurchaseComplete", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Unibiller.AnswerPaid = false;
		Scenes.Register();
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

	/// <summary>Starts the game again on the same data folder, as a later run of the host does.</summary>
	public static void Restart()
	{
		Reset(Application.persistentDataPath);
		Engine.LoadScene((int)SceneType.Title);
		Engine.Run(2f);
	}

	/// <summary>The active object with this name.</summary>
	public static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	/// <summary>The active children of go.</summary>
	public static List<GameObject> Children(GameObject go)
	{
		Transform tr = go.transform;
		return Enumerable.Range(0, tr.childCount).Select(i => tr.GetChild(i).gameObject).Where(o => o.activeSelf).ToList();
	}

	/// <summary>The text of the label on the child of go with this name.</summary>
	public static string Text(GameObject go, string child)
	{
		return Children(go).First(o => o.name == child).GetComponent<UILabel>().text;
	}

	/// <summary>What the action prints to the console.</summary>
	public static string Output(Action action)
	{
		TextWriter old = Console.Out;
		var sw = new StringWriter();
		Console.SetOut(sw);
		try { action(); } finally { Console.SetOut(old); }
		return sw.ToString();
	}

	/// <summary>Taps an object as the host does, then runs a frame.</summary>
	public static void Tap(GameObject go)
	{
		go.SendMessage("OnClick");
		Engine.Frame();
	}
}
