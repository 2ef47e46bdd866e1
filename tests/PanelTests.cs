/*
 * Checks the Info and Library panels on Home against recipes marked as collected through
 * UDictionaryTable. Info shows the first start date with the elapsed hours, total sales, the
 * collected count out of eight and the sign-in state. Library lays recipes out six to a page,
 * tints uncollected ones black, and opens a detail dialog only for collected ones. Page buttons
 * stop at both ends.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestEnv;

public class PanelTests
{
	static void Collect(params int[] combineIds)
	{
		var table = new UDictionaryTable(DB.Instance[C.DB_USER]);
		// Each InsertStatus marks one recipe as collected; both panels read these rows.
		foreach (int id in combineIds) table.InsertStatus(id);
	}

	[Fact]
	public void InfoShowsStartDatePlayTimeSalesCollectionAndSignIn()
	{
		// The date is set 26 hours 5 minutes back, so the elapsed time reads 26:05. The seconds
		// start with 0 as long as the label is read within ten seconds.
		DateTime first = DateTime.Now.AddHours(-26).AddMinutes(-5);
		// UNIBILL_total-point is shown as the total sales, with a G suffix.
		StartHome("PP_TUTORIAL=1", "PP_FIRST_START=0", "PP_FIRST_DATE=" + first.Ticks, "UNIBILL_total-point=2500");
		Collect(2, 7);
		Tap(Find("InfoButton"));
		Assert.StartsWith(first.ToString("yyyy/MM/dd HH:mm:ss") + " (26:05:0", Find("Date").GetComponent<UILabel>().text);
		Assert.Equal("2500G", Find("TotalSell").GetComponent<UILabel>().text);
		Assert.Equal("2 / 8", Find("Dictionary").GetComponent<UILabel>().text);
		Assert.Equal("Not connected", Find("Social").GetComponent<UILabel>().text);

		// Collected is read when the panel opens; signing in from the menu shows as connected.
		Collect(3);
		Engine.Frame();
		Assert.Equal("2 / 8", Find("Dictionary").GetComponent<UILabel>().text);
		Tap(Find("MenuButton"));
		Tap(Find("Achievements"));
		Tap(Find("InfoButton"));
		Assert.Equal("3 / 8", Find("Dictionary").GetComponent<UILabel>().text);
		Assert.Equal("Connected", Find("Social").GetComponent<UILabel>().text);
	}

	[Fact]
	public void LibraryShowsLockedAndUnlockedAndOpensOnlyUnlocked()
	{
		StartHome("PP_TUTORIAL=1");
		Collect(2);
		Tap(Find("LibraryButton"));
		var items = Children(Find("LibraryGrid"));
		Assert.Equal(6, items.Count);
		for (int i = 0; i < 6; i++)
		{
			UISprite sprite = Children(items[i])[0].GetComponent<UISprite>();
			Assert.Equal(string.Format("No. {0:D2}", i + 1), Text(items[i], "Label"));
			Assert.Equal(string.Format("no-{0:D2}", i + 1), sprite.spriteName);
			// Only recipe 2, the one collected, is white; every other slot is black.
			Assert.Equal(i == 1 ? Color.white : Color.black, sprite.color);
		}

		// Tapping a locked entry opens no dialog.
		Tap(items[0]);
		Assert.Null(Find("LibraryDialog(Clone)"));
		Tap(items[1]);
		GameObject dialog = Find("LibraryDialog(Clone)");
		Assert.Equal("no-02", Children(dialog).Single(o => o.name == "Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Work Pants", Text(dialog, "Title"));
		Assert.Equal("Sturdy pants for the workshop.", Text(dialog, "Desc"));
		// The detail dialog offers only the close button.
		Assert.Null(Find("PositiveButton"));
		Tap(Find("NegativeButton"));
		Assert.Null(Find("LibraryDialog(Clone)"));
	}

	[Fact]
	public void LibraryPagesStopAtBothEndsAndHideUnusedSlots()
	{
		StartHome("PP_TUTORIAL=1");
		Collect(7);
		Tap(Find("LibraryButton"));
		// labels reads the Label text of each active slot on the page being shown.
		Func<string[]> labels = () => Children(Find("LibraryGrid")).Select(o => Text(o, "Label")).ToArray();
		string[] first = labels();
		Tap(Find("Prev"));
		// Prev on the first page leaves the page as it is.
		Assert.Equal(first, labels());
		Tap(Find("Next"));
		Assert.Equal(new[] { "No. 07", "No. 08" }, labels());
		// The grid still holds six children; Children skips the four unused ones because they are
		// inactive.
		Assert.Equal(6, Find("LibraryGrid").transform.childCount);
		Tap(Find("Next"));
		Assert.Equal(new[] { "No. 07", "No. 08" }, labels());
		// The first slot on page two is recipe 7, which was collected, so its dialog opens.
		Tap(Children(Find("LibraryGrid"))[0]);
		Assert.Equal("Leather Belt", Text(Find("LibraryDialog(Clone)"), "Title"));
		Tap(Find("NegativeButton"));
		Tap(Find("Prev"));
		Assert.Equal(first, labels());
	}
}
