/*
 * Reads and updates the research level of each type stored in the u_researches table. Get turns
 * each selected row into a Value, passing null and 0 as the defaults to the row getters.
 * UpdateLevel sets one type's level with a prepared statement and bound parameters.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 開発状態テーブル
/// </summary>
public class UResearchTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public UResearchTable(SqliteDatabase db)
		: base(db, "u_researches")
	{
	}

	/// <summary>
	/// All取得
	/// </summary>
	public List<UResearchTable.Value> Get()
	{
		List<DataRow> l = Select();

		List<UResearchTable.Value> dest = new List<UResearchTable.Value>();

		foreach (DataRow row in l)
		{
			UResearchTable.Value tmp = new UResearchTable.Value();
			tmp.research_type = row.GetString("research_type", null);
			tmp.level = row.GetInt("level", 0);
			dest.Add(tmp);
		}

		return dest;
	}

	/// <summary>
	/// レベルを更新する
	/// </summary>
	public void UpdateLevel(string researchType, int level)
	{
		// An UPDATE whose research_type matches no row changes nothing and reports nothing.
		IntPtr stmt = Prepare(string.Format("UPDATE {0} SET level = ? where research_type = ?;", TableName));
		BindInt(stmt, 1, level);
		BindString(stmt, 2, researchType);
		Step(stmt);
		Finalize(stmt);
	}

	public class Value
	{
		public string research_type;
		public int level;
	}
}
