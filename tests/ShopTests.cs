/*
 * Buys clothes on the Home shop panel and gem packs on the Gem panel. A confirmed clothes purchase
 * debits points, adds the product to u_clothes, says so in a dialog, and drops the item from the
 * list, also after a restart. Short points, a cancel, or a balance that falls after the dialog
 * opens buy nothing. A gem pack is credited only when Unibiller answers paid.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestEnv;

public class ShopTests
{
	static string[] Titles(string grid)
	{
		return Children(Find(grid)).Select(o => Text(o, "Title")).ToArray();
	}

	static GameObject Item(string title)
	{
		return Children(Find("ShopGrid")).Single(o => Text(o, "Title") == title);
	}

	static string[] Owned()
	{
		// Reads u_clothes straight from the user database, bypassing the table class and its
		// cache.
		return DB.Instance[C.DB_USER].ExecuteQuery("SELECT product_id FROM u_clothes").Rows.Select(r => r.GetString("product_id", null)).ToArray();
	}

	[Fact]
	public void BuyingAnItemDebitsOwnsAndDropsItFromTheList()
	{
		StartHome("PP_TUTORIAL=1", "UNIBILL_point=1000");
		Tap(Find("ShopButton"));
		Assert.Equal(new[] { "Plain T-shirt", "Work Pants", "Knit Cap", "Boots" }, Titles("ShopGrid"));
		GameObject cap = Item("Knit Cap");
		Assert.Equal("300P", Text(cap, "Price"));
		// The item sprite is named by the product id that Owned reports after the purchase.
		Assert.Equal("clothes_acc_head_01_1", Children(cap).Single(o => o.name == "Item").GetComponent<UISprite>().spriteName);

		Tap(cap);
		Assert.Equal("Buy Knit Cap?", Text(Find("Dialog(Clone)"), "Message"));
		Tap(Find("PositiveButton"));
		// The 300P price, taken from 1000, leaves 700.
		Assert.Equal(700, Game.Instance.Model.Point);
		Assert.Equal(new[] { "clothes_acc_head_01_1" }, Owned());
		Assert.Equal("You bought Knit Cap.", Text(Find("Dialog(Clone)"), "Message"));
		Assert.Equal(new[] { "Plain T-shirt", "Work Pants", "Boots" }, Titles("ShopGrid"));

		// Restart keeps the data folder, so the bought item stays off the list.
		Restart();
		Tap(Find("ShopButton"));
		Assert.Equal(new[] { "Plain T-shirt", "Work Pants", "Boots" }, Titles("ShopGrid"));
	}

	[Fact]
	public void ShortPointsCancelAndRefusedDebitBuyNothing()
	{
		StartHome("PP_TUTORIAL=1", "UNIBILL_point=300");
		Tap(Find("ShopButton"));
		Tap(Item("Boots"));
		// Boots cost more than the 300 points held, so only cancel is offered.
		Assert.Equal("Not enough points to buy Boots.", Text(Find("Dialog(Clone)"), "Message"));
		Assert.Null(Find("PositiveButton"));
		Tap(Find("NegativeButton"));

		Tap(Item("Knit Cap"));
		Tap(Find("NegativeButton"));
		Tap(Item("Knit Cap"));
		// The balance drops to 200 after the dialog for the 300P cap opened, so Yes must buy
		// nothing.
		PlayerPrefs.SetString("UNIBILL_point", "200");
		Tap(Find("PositiveButton"));

		Assert.Null(Find("Dialog(Clone)"));
		Assert.Equal(200, Game.Instance.Model.Point);
		Assert.Empty(Owned());
		// All four items are still listed.
		Assert.Equal(4, Titles("ShopGrid").Length);
	}

	[Fact]
	public void GemPackIsCreditedOnlyWhenPaid()
	{
		StartHome("PP_TUTORIAL=1");
		Tap(Find("GemButton"));
		Assert.Equal(new[] { "Small Gem Pack", "Medium Gem Pack", "Large Gem Pack" }, Titles("GemGrid"));
		GameObject small = Children(Find("GemGrid"))[0];
		Assert.Equal("$0.99", Text(small, "Price"));
		Assert.Equal("gem", Children(small).Single(o => o.name == "Item").GetComponent<UISprite>().spriteName);

		// AnswerPaid starts false on every fresh run, so the first tap is reported unpaid and
		// credits nothing.
		Assert.Contains("purchase of gem_pack_small was not paid", Output(() => Tap(small)));
		Assert.Equal(0m, Unibiller.GetCurrencyBalance(C.UNIBILL_GEM));
		Assert.Null(Find("Dialog(Clone)"));

		Unibiller.AnswerPaid = true;
		Tap(small);
		// Once paid, the small pack credits 100 gems to the C.UNIBILL_GEM balance.
		Assert.Equal(100m, Unibiller.GetCurrencyBalance(C.UNIBILL_GEM));
		Assert.Equal("Thank you! Your gems have been added.", Text(Find("Dialog(Clone)"), "Message"));
	}
}
