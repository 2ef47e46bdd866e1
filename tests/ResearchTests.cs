/*
 * Buys research levels on the Home research panel. It checks the points debited, the level stored
 * in u_researches, the button text and the facility sprites. The shop level follows the lowest
 * level among the non-dispatcher researches. A rise reports an achievement and shows a level-up
 * effect that hides the grid for about three seconds. Short points, a cancel, a debit refused
 * after the dialog opened, and a research at its top level change nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestEnv;

public class ResearchTests
{
	/// <summary>
	/// Indexes of the four research buttons within ResearchGrid.
	/// </summary>
	const int Oven = 0, Stick = 1, Flame = 2, Dispatcher = 3;

	static GameModel Model { get { return Game.Instance.Model; } }

	static GameObject Button(int i)
	{
		return Children(Find("ResearchGrid"))[i];
	}

	static void Open(int points)
	{
		// Points are read from the prefs string UNIBILL_point.
		StartHome("PP_TUTORIAL=1", "PP_USING_SOCIAL=1", "UNIBILL_point=" + points);
		Tap(Find("ResearchButton"));
	}

	static void Buy(int i)
	{
		Tap(Button(i));
		Tap(Find("PositiveButton"));
	}

	static int Level(string type)
	{
		return new UResearchTable(DB.Instance[C.DB_USER]).Get().Single(v => v.research_type == type).level;
	}

	static string Sprite(string name)
	{
		return Find(name).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void YesDebitsAndRaisesLevelButtonAndFacility()
	{
		Open(1000);
		Tap(Button(Oven));
		// The first raise costs 100P; after it, the button offers Lv.3 for 300P.
		Assert.Equal("Research the next level for 100P?", Text(Find("Dialog(Clone)"), "Message"));
		Tap(Find("PositiveButton"));
		Assert.Equal(900, Model.Point);
		Assert.Equal(2, Level(ResearchType.ResearchOven));
		Assert.Equal("Lv.3 / 300P", Text(Button(Oven), "Description"));
		Assert.Equal("ResearchOven-lv2", Sprite("Oven"));
		Assert.Equal("ResearchStick-lv1", Sprite("Stick"));
		Assert.Null(Find("Dialog(Clone)"));

		Buy(Dispatcher);
		// A dispatcher raise also lifts the model's DispatchLevel.
		Assert.Equal(2, Model.DispatchLevel);
		Assert.Equal("ResearchDispatcher-lv2", Sprite("Dispatcher"));
	}

	[Fact]
	public void ShopLevelIsLowestNonDispatcherLevelAndReportsOnChange()
	{
		Open(1000);
		// With oven and stick at 2 but flame still at 1, the lowest level stays 1, so nothing is
		// reported.
		string before = Output(() => { Buy(Oven); Buy(Stick); });
		Assert.Equal(1, Model.ShopLevel);
		Assert.DoesNotContain("achievement", before);
		Assert.Null(Find("LvUpEffect(Clone)"));

		string output = Output(() => Buy(Flame));
		Assert.Equal(2, Model.ShopLevel);
		Assert.Contains("PlayGames: achievement YOUR_APPLE_AC_SHOPLV2 100", output);
		Assert.NotNull(Find("LvUpEffect(Clone)"));
		Assert.Null(Find("ResearchGrid"));
		// The effect lasts between 2.7 and 3 seconds, and the research grid returns only when it
		// is gone.
		Engine.Run(2.7f);
		Assert.NotNull(Find("LvUpEffect(Clone)"));
		Assert.Null(Find("ResearchGrid"));
		Engine.Run(0.3f);
		Assert.Null(Find("LvUpEffect(Clone)"));
		Assert.NotNull(Find("ResearchGrid"));

		// The dispatcher, still at 1, is left out; raises that leave the lowest level as it is report nothing.
		string after = Output(() => { Buy(Dispatcher); Buy(Oven); });
		Assert.Equal(3, Level(ResearchType.ResearchOven));
		Assert.Equal(2, Model.ShopLevel);
		Assert.DoesNotContain("achievement", after);
		Assert.Null(Find("LvUpEffect(Clone)"));
	}

	[Fact]
	public void ShortPointsCancelAndRefusedDebitChangeNothing()
	{
		Open(50);
		Tap(Button(Oven));
		// With 50 points against the 100P cost, only the cancel button is offered.
		Assert.Equal("Not enough points. Sell more, then try again.", Text(Find("Dialog(Clone)"), "Message"));
		Assert.Null(Find("PositiveButton"));
		Tap(Find("NegativeButton"));

		PlayerPrefs.SetString("UNIBILL_point", "100");
		Tap(Button(Oven));
		Tap(Find("NegativeButton"));
		Tap(Button(Oven));
		// The balance falls below the cost after the dialog opened. Yes must therefore refuse: the
		// dialog closes and the level, button and sprite stay at 1.
		PlayerPrefs.SetString("UNIBILL_point", "60");
		Tap(Find("PositiveButton"));

		Assert.Null(Find("Dialog(Clone)"));
		Assert.Equal(60, Model.Point);
		Assert.Equal(1, Level(ResearchType.ResearchOven));
		Assert.Equal("Lv.2 / 100P", Text(Button(Oven), "Description"));
		Assert.Equal("ResearchOven-lv1", Sprite("Oven"));
	}

	[Fact]
	public void MaxLevelButtonOnlyPlaysTheSound()
	{
		Open(1000);
		// Starting from 1000, the first two raises cost 100 and 300, so the third must take the
		// remaining 600 for the balance to end at 0.
		Buy(Oven); Buy(Oven); Buy(Oven);
		Assert.Equal(4, Level(ResearchType.ResearchOven));
		Assert.Equal("Max level", Text(Button(Oven), "Title"));
		Assert.Equal("This research is at its highest level.", Text(Button(Oven), "Description"));

		// At the top level, a tap only plays se-btn: there is no dialog and no debit.
		string output = Output(() => Tap(Button(Oven)));
		Assert.Contains("Sound: se-btn", output);
		Assert.Null(Find("Dialog(Clone)"));
		Assert.Equal(0, Model.Point);
	}
}
