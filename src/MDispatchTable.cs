/*
 * Wraps the dispatch master table. Each row becomes a read-only Value, filtered either by shop
 * level or by a single dispatch_id.
 */
using System.Collections.Generic;

/// <summary>
/// 発送マスタテーブル
/// </summary>
public class MDispatchTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MDispatchTable(SqliteDatabase db)
		: base(db, "m_dispatches")
	{
	}

	public List<MDispatchTable.Value> Get(int shop_level)
	{
		// Returns every row whose shop_level is at or below the given level, so a level-3 shop
		// gets rows for levels 1 to 3 and any at 0.
		List<DataRow> l = Select(string.Format("shop_level <= {0}",shop_level));

		List<MDispatchTable.Value> dest = new List<MDispatchTable.Value>();
		foreach (DataRow row in l)
		{
			dest.Add(new MDispatchTable.Value(row));
		}
		
		return dest;
	}
	
	public MDispatchTable.Value GetItem(int dispatch_id)
	{
		// Here the id is written inside quotes, unlike the integer comparisons elsewhere. The
		// result is the first matching row, or null.
		List<DataRow> l = Select(string.Format("dispatch_id = '{0}'", dispatch_id));
		
		foreach (DataRow row in l)
		{
			return new MDispatchTable.Value(row);
		}
		
		return null;
	}

	/// <summary>
	/// レコードの値
	/// </summary>
	public class Value
	{
		public Value(DataRow msg)
		{
			// Absent integer columns read as 0.
			dispatch_id = msg.GetInt("dispatch_id", 0);
			title = msg.GetLocalizedString("title");
			time = msg.GetInt("time", 0);
			shop_level = msg.GetInt("shop_level", 0);
			mat_a = msg.GetInt("mat_a", 0);
			mat_b = msg.GetInt("mat_b", 0);
			mat_c = msg.GetInt("mat_c", 0);
			mat_range = msg.GetInt("mat_range", 0);
		}
		
		public int dispatch_id{ get;private set; }
		public string title{ get;private set; }
		public int time{ get;private set; }
		public int shop_level{ get;private set; }
		public int mat_a{ get;private set; }
		public int mat_b{ get;private set; }
		public int mat_c{ get;private set; }
		public int mat_range{ get;private set; }
		
		public override string ToString()
		{
			// The text leaves out dispatch_id.
			return string.Format("[Value: title={0}, time={1}, shop_level={2}, mat_a={3}, mat_b={4}, mat_c={5}, mat_range={6}]", title, time, shop_level, mat_a, mat_b, mat_c, mat_range);
		}
	}
}
