/*
 * Drives the title and home scenes through Engine. On first start, the title writes PP_FIRST_START
 * and a tick-count PP_FIRST_DATE to the prefs file. It then moves on after about 1.5 seconds, to
 * Tutorial or, once PP_TUTORIAL is set, to Home, keeping the same Game. Each menu button shows its
 * own panel and hides the rest.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestEnv;

public class HomeTests
{
	[Fact]
	public void TitleRecordsFirstStartAndRoutesByTutorialFlag()
	{
		string dir = Fresh();
		string prefs = Path.Combine(dir, "PlayerPrefs.txt");
		Engine.LoadScene((int)SceneType.Title);
		Engine.Frame();
		string[] lines = File.ReadAllLines(prefs);
		Assert.Contains("PP_FIRST_START=0", lines);
		string date = lines.Single(l => l.StartsWith("PP_FIRST_DATE="));
		// The date is stored as DateTime ticks after the 14-character key, and must fall within
		// the minute before now.
		Assert.InRange(DateTime.Now - new DateTime(long.Parse(date.Substring(14))), TimeSpan.Zero, TimeSpan.FromMinutes(1));
		Game game = Game.Instance;

		// The title is still loaded at 1.3 s and has moved on by 1.5 s.
		Engine.Run(1.3f);
		Assert.Equal((int)SceneType.Title, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal((int)SceneType.Tutorial, Application.loadedLevel);
		Assert.Null(Find("Title"));
		Assert.True(game == Game.Instance && game != null);

		File.AppendAllLines(prefs, new[] { "PP_TUTORIAL=1" });
		Restart();
		Assert.Equal((int)SceneType.Home, Application.loadedLevel);
		Assert.NotNull(Find("UI Root"));
		// A restart keeps the first date rather than writing a new one.
		Assert.Contains(date, File.ReadAllLines(prefs));
	}

	[Fact]
	public void MenuButtonShowsOnlyItsPanel()
	{
		StartHome("PP_TUTORIAL=1");
		var panels = new[] { ("Research", "ResearchGrid"), ("Library", "LibraryGrid"), ("Shop", "ShopGrid"), ("Gem", "GemGrid"), ("Info", "Info"), ("Menu", "MenuGrid") };
		Assert.All(panels, p => Assert.Null(Find(p.Item2)));
		// Appending the first pair taps Research again after Menu, so switching back must also
		// hide the Menu panel.
		foreach (var (mode, panel) in panels.Append(panels[0]))
		{
			Tap(Find(mode + "Button"));
			Assert.Equal(new[] { panel }, panels.Select(p => p.Item2).Where(p => Find(p) != null));
		}
	}
}
