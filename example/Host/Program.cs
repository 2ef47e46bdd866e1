// Host example: does the engine's part for the game (scenes, prefabs, frames of 0.1 virtual seconds,
// taps) from commands read on standard input, one a line: wait SECONDS, show, tap N, gui TEXT.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Objects listed by the most recent show, in printed order; tap N picks entry N-1, so tap
	/// numbers refer to that listing even after the scene has changed.
	/// </summary>
	static List<GameObject> shown = new List<GameObject>();

	public static int Main(string[] args)
	{
		// The --data flag may appear anywhere in args; the directory after it becomes
		// persistentDataPath, where DB opens its database files.
		int i = Array.IndexOf(args, "--data");
		if (i < 0 || i + 1 >= args.Length)
		{
			Console.Error.WriteLine("usage: Host --data DIR");
			return 2;
		}
		Application.persistentDataPath = System.IO.Path.GetFullPath(args[i + 1]);
		Scenes.Register();
		// Scenes must be registered before this load, or no builder exists for Title.
		Engine.LoadScene((int)SceneType.Title);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splitting into at most two parts keeps everything after the first space as one
			// argument, so "gui TEXT" keeps the spaces in TEXT; a blank line gives an empty
			// command, which the empty case ignores.
			string[] parts = line.Trim().Split(' ', 2);
			string arg = parts.Length > 1 ? parts[1] : "";
			Console.WriteLine("> " + line.Trim());
			switch (parts[0])
			{
				case "wait":
					// The invariant culture makes "wait 1.5" parse with a dot as the decimal
					// separator whatever the machine's locale.
					Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
					break;
				case "show":
					Show();
					break;
				case "tap":
					int n = int.Parse(arg);
					if (n < 1 || n > shown.Count)
					{
						Console.WriteLine("no object " + n + " in the last show");
						break;
					}
					shown[n - 1].SendMessage("OnClick");
					// One frame after the tap lets the effects of OnClick happen before the next
					// command is read.
					Engine.Frame();
					break;
				case "gui":
					Engine.PressGui(arg);
					Engine.Frame();
					break;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + parts[0]);
					break;
			}
		}
		return 0;
	}

	/// <summary>
	/// Prints the active objects numbered and indented, with their labels, sprites and textures.
	/// </summary>
	static void Show()
	{
		shown.Clear();
		foreach (GameObject go in Engine.Objects)
		{
			// Only root objects start a walk; children are printed by the recursive overload
			// beneath their parent.
			if (go.transform.parent == null) Show(go, 0);
		}
	}

	static void Show(GameObject go, int depth)
	{
		// An inactive object hides its whole subtree, and the numbering stays contiguous because
		// nothing skipped is added to shown.
		if (!go.activeSelf) return;
		shown.Add(go);
		// For example, the fourth object at depth 1 prints as "  4.   Name": the number is padded
		// to width 3, then two spaces for each level of depth.
		string text = string.Format("{0,3}. {1}{2}", shown.Count, new string(' ', depth * 2), go.name);
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) text += " \"" + label.text + "\"";
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled) text += " [sprite " + sprite.spriteName + (sprite.color.Equals(Color.white) ? "" : " " + sprite.color) + "]";
		UITexture texture = go.GetComponent<UITexture>();
		if (texture != null && texture.mainTexture != null) text += " [texture " + texture.mainTexture.width + "x" + texture.mainTexture.height + "]";
		Console.WriteLine(text);
		for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
	}
}
