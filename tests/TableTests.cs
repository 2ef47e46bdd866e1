/*
 * Exercises the table classes directly: combine slots and dispatchers with their status and end
 * times, dispatches by level, and the clothes table with its static cache. It also covers the item
 * master and the dictionary of collected recipes. AssertClothes reads through the cache and again
 * after clearing it, so a write that reaches only one of the two fails.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class TableTests
{
	[Fact]
	public void CombineSlotsTakeStatusEndTimeAndRecipe()
	{
		TestEnv.Fresh();
		var t = new UCombineTable(DB.Instance[C.DB_USER]);
		// A fresh user database has one combine slot, so GetItem on the next id returns null.
		int id = t.Get().Single().id;
		Assert.Null(t.GetItem(id + 1));
		// 5000000000 is above the 32-bit range, so it shows that end times are kept as 64-bit
		// values.
		t.UpdateStatus(2, 5000000000L, 4, id);
		var v = t.GetItem(id);
		Assert.Equal((2, 5000000000L, 4), (v.status, v.end_time, v.combine_id));
		// The three-argument overload leaves combine_id at the 4 set above.
		t.UpdateStatus(3, 6000000000L, id);
		v = t.GetItem(id);
		Assert.Equal((3, 6000000000L, 4), (v.status, v.end_time, v.combine_id));
	}

	[Fact]
	public void DispatchersAndDispatches()
	{
		TestEnv.Fresh();
		SqliteDatabase db = DB.Instance[C.DB_USER];
		db.ExecuteNonQuery("INSERT INTO u_dispatchers (status, end_time, dispatch_id) VALUES (1, 0, 0);");
		var u = new UDispatcherTable(db);
		// The seeded row plus the inserted one, both at status 1, count as two free. Setting one
		// to status 2 leaves one.
		Assert.Equal(2, u.GetFreeDispatcherNum());
		u.UpdateStatus(2, 5000000000L, 2, u.Get()[0].id);
		Assert.Equal("2/5000000000/2,1/0/0", string.Join(",", u.Get().Select(v => v.status + "/" + v.end_time + "/" + v.dispatch_id)));
		Assert.Equal(1, u.GetFreeDispatcherNum());
		var m = new MDispatchTable(DB.Instance[C.DB_MASTER]);
		// Level 1 yields dispatch 1; level 2 yields 1 and 2.
		Assert.Equal(new[] { 1 }, m.Get(1).Select(v => v.dispatch_id));
		Assert.Equal(new[] { 1, 2 }, m.Get(2).Select(v => v.dispatch_id));
		Assert.Equal("Mine", m.GetItem(2).title);
	}

	/// <summary>What GetByItemType reports from the cache, then from a fresh read of the table.</summary>
	static void AssertClothes(string expected)
	{
		var t = new UClotehsTable(DB.Instance[C.DB_USER]);
		System.Func<string> read = () => string.Join(",", new[] { ItemType.Top, ItemType.Bottom }.SelectMany(t.GetByItemType).Select(v => v.product_id + ":" + v.use + ":" + v.consumable));
		Assert.Equal(expected, read());
		TestEnv.ClearTableCaches();
		Assert.Equal(expected, read());
	}

	[Fact]
	public void ClothesTableAndItsCacheStayInStep()
	{
		TestEnv.Fresh();
		var t = new UClotehsTable(DB.Instance[C.DB_USER]);
		t.Add(ItemType.Top, "top_1", false);
		// Adding top_1 again keeps a single row, with the first call's consumable flag of false.
		t.Add(ItemType.Top, "top_1", true);
		t.Add(ItemType.Top, "top_2", true);
		t.Add(ItemType.Bottom, "bottom_1", false);
		Assert.Equal(1, t.Count("product_id = 'top_1'"));
		t.UpdateClothes(ItemType.Top, "top_2");
		t.UpdateClothes(ItemType.Bottom, "bottom_1");
		// Equipping top_1 takes top_2 of the same type out of use; bottom_1 stays in use.
		t.UpdateClothes(ItemType.Top, "top_1");
		AssertClothes("top_1:1:False,top_2:0:True,bottom_1:1:False");
		// DetachClothes clears use for the Bottom type, and Remove deletes the top_2 row.
		t.DetachClothes(ItemType.Bottom);
		t.Remove("top_2");
		AssertClothes("top_1:1:False,bottom_1:0:False");
		Assert.False(t.IsExists("top_2"));
		Assert.True(t.IsExists("top_1"));
	}

	[Fact]
	public void ItemMasterReadsTheFirstItem()
	{
		TestEnv.Fresh();
		SqliteDatabase db = DB.Instance[C.DB_MASTER];
		db.ExecuteNonQuery("INSERT INTO m_items (product_id) VALUES ('second');");
		var v = new MItemTable(db).Get();
		// Get returns the first row, the shipped spray item, not the one inserted after it.
		Assert.Equal(("item_spray_01_1", ItemType.Spray, "Color Spray", "カラースプレー"), (v.product_id, v.item_type, v.title, v.title_jp));
	}

	[Fact]
	public void DictionaryInsertsEachRecipeOnce()
	{
		TestEnv.Fresh();
		var t = new UDictionaryTable(DB.Instance[C.DB_USER]);
		t.InsertStatus(3);
		// A second insert of the same recipe adds no row.
		t.InsertStatus(3);
		t.InsertStatus(5);
		Assert.Equal(new HashSet<int> { 3, 5 }, t.Get());
		Assert.Equal(2, t.Count());
		Assert.True(t.IsExists(3));
		Assert.False(t.IsExists(4));
	}
}
