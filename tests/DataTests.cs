/*
 * Checks how the game's SQLite files are opened and kept across reopenings. The master database is
 * rebuilt from the shipped SQL when the version stored in prefs is below C.DB_MASTER_VERSION, and
 * the user database survives a reopen with its edits. The tests also cover row counts with a where
 * clause, transactions, recipe choice by minimums, and quoting in UpdateLevel.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests
{
	/// <summary>Switches persistentDataPath away and back, so DB opens the file afresh.</summary>
	static SqliteDatabase Reopen(string name)
	{
		string dir = Application.persistentDataPath;
		Application.persistentDataPath = Path.Combine(dir, "away");
		_ = DB.Instance[C.DB_USER];
		Application.persistentDataPath = dir;
		return DB.Instance[name];
	}

	[Fact]
	public void MasterIsBuiltFromShippedSqlAndRebuiltWhenItsVersionIsBelow()
	{
		TestEnv.Fresh();
		SqliteDatabase db = DB.Instance[C.DB_MASTER];
		// The shipped master holds eight recipes.
		Assert.Equal(8, new MCombineTable(db).Get().Count);
		db.ExecuteNonQuery("UPDATE m_combines SET sell = 999 WHERE combine_id = 1;");
		// While the stored version is current, an edit to master survives a reopen.
		Assert.Equal(999, new MCombineTable(Reopen(C.DB_MASTER)).GetItem(1).sell);
		// A stored version one below C.DB_MASTER_VERSION makes the next open rebuild the file. So
		// sell returns to its shipped 10, and the stored version is raised to the current one.
		PlayerPrefs.SetInt("PP_DB_MASTER_VERSION", C.DB_MASTER_VERSION - 1);
		Assert.Equal(10, new MCombineTable(Reopen(C.DB_MASTER)).GetItem(1).sell);
		Assert.Equal(C.DB_MASTER_VERSION, PlayerPrefs.GetInt("PP_DB_MASTER_VERSION"));
	}

	[Fact]
	public void UserDbIsMadeWhenMissingAndKeptOtherwise()
	{
		TestEnv.Fresh();
		new UResearchTable(DB.Instance[C.DB_USER]).UpdateLevel("ResearchOven", 3);
		// The level 3 written before the reopen is kept. The other three research rows stay at
		// their seeded level 1, in insertion order.
		var levels = new UResearchTable(Reopen(C.DB_USER)).Get().Select(v => v.research_type + v.level);
		Assert.Equal(new[] { "ResearchOven3", "ResearchStick1", "ResearchFlame1", "ResearchDispatcher1" }, levels);
	}

	[Fact]
	public void CountAndTransactions()
	{
		string dir = TestEnv.Fresh();
		var t = new UResearchTable(DB.Instance[C.DB_USER]);
		Assert.Equal(4, t.Count());
		// Count takes a where clause as text. All four seeded rows start at level 1, so none
		// matches.
		Assert.Equal(0, t.Count("level > 1"));
		t.Begin();
		t.UpdateLevel("ResearchOven", 2);
		// Inside the open transaction, this connection already sees its own change.
		Assert.Equal(1, t.Count("level > 1"));
		t.RollBack();
		Assert.Equal(0, t.Count("level > 1"));
		t.Begin();
		t.UpdateLevel("ResearchOven", 2);
		t.Commit();
		// Another connection sees only committed data.
		Assert.Equal(1, new UResearchTable(new SqliteDatabase(Path.Combine(dir, C.DB_USER))).Count("level > 1"));
	}

	[Fact]
	public void ChoiceKeepsOnlyRecipesWhoseMinimumsAreMet()
	{
		TestEnv.Fresh();
		var m = new MCombineTable(DB.Instance[C.DB_MASTER]);
		// ids joins, with commas, the combine_id of each recipe Choice returns for the five
		// arguments.
		System.Func<int, int, int, int, int, string> ids = (s, a, b, c, t) => string.Join(",", m.Choice(s, a, b, c, t).Select(v => v.combine_id));
		// A recipe is dropped when a value passed is below its minimum. For example, a 0 in the
		// second argument leaves only recipes 2 and 4.
		Assert.Equal("1,2,3", ids(2, 1, 1, 0, 2));
		Assert.Equal("2,4", ids(9, 0, 9, 9, 99));
		Assert.Equal("1,5", ids(9, 9, 0, 9, 99));
		Assert.Equal("1,2,3,4", ids(9, 9, 9, 9, 2));
	}

	[Fact]
	public void UpdateLevelChangesOnlyTheNamedTypeQuotesIncluded()
	{
		TestEnv.Fresh();
		SqliteDatabase db = DB.Instance[C.DB_USER];
		// The doubled quote is SQL's escape for a literal quote, so the stored type is It's.
		db.ExecuteNonQuery("INSERT INTO u_researches (research_type, level) VALUES ('It''s', 1);");
		var t = new UResearchTable(db);
		// The type must match with its quote intact, and every other row must be left as it was.
		t.UpdateLevel("It's", 7);
		t.UpdateLevel("ResearchFlame", 2);
		// Rows come back in insertion order, with the inserted row last.
		Assert.Equal("ResearchOven1,ResearchStick1,ResearchFlame2,ResearchDispatcher1,It's7", string.Join(",", t.Get().Select(v => v.research_type + v.level)));
	}
}
