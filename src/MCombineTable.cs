/*
 * Wraps the combine master table, turning its rows into read-only Value objects. Choice holds the
 * filtering rule, and Get is Choice with fixed bounds. GetItem reads a single record by
 * combine_id.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 合成マスタテーブル
/// </summary>
public class MCombineTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MCombineTable(SqliteDatabase db)
		: base(db, "m_combines")
	{
	}

	public List<MCombineTable.Value> Get()
	{
		// Calls Choice with fixed bounds of 1000 for the shop level and each material, and 10000
		// for the total, so only rows with every requirement within those bounds are returned.
		return Choice(1000,1000,1000,1000,10000);
	}

	public MCombineTable.Value GetItem(int combine_id)
	{
		// Returns the first matching row as a Value, or null when no row has this combine_id.
		List<DataRow> l = Select(string.Format("combine_id = {0}",combine_id));

		foreach (DataRow row in l)
		{
			return new MCombineTable.Value(row);
		}

		return null;
	}

	/// <summary>
	/// 生成候補から抽出する
	/// </summary>
	public List<MCombineTable.Value> Choice(int shop_level, int mat_a, int mat_b, int mat_c, int mat_total)
	{
		// A row is kept only when all five minimums are at or under the given amounts. For
		// example, with mat_a 5, a row whose mat_a_min is 6 is left out even if every other
		// condition holds.
		List<DataRow> l = Select(string.Format("shop_level <= {0} and mat_a_min <= {1} and mat_b_min <= {2} and mat_c_min <= {3} and mat_total_min <= {4}",
		                                       shop_level, mat_a, mat_b, mat_c, mat_total));

		List<MCombineTable.Value> dest = new List<MCombineTable.Value>();

		foreach (DataRow row in l)
		{
			dest.Add(new MCombineTable.Value(row));
		}

		return dest;
	}

	/// <summary>
	/// レコードの値
	/// </summary>
	public class Value
	{
		public Value(DataRow msg)
		{
			// A missing integer column reads as 0, while title and desc come from
			// GetLocalizedString.
			combine_id = msg.GetInt("combine_id", 0);
			title = msg.GetLocalizedString("title");
			desc = msg.GetLocalizedString("desc");
			time = msg.GetInt("time", 0);
			shop_level = msg.GetInt("shop_level", 0);
			mat_a_min = msg.GetInt("mat_a_min", 0);
			mat_b_min = msg.GetInt("mat_b_min", 0);
			mat_c_min = msg.GetInt("mat_c_min", 0);
			mat_total_min = msg.GetInt("mat_total_min", 0);
			sell = msg.GetInt("sell", 0);
			// The top, bottom and acc_ columns read as null when absent.
			top = msg.GetString("top", null);
			bottom = msg.GetString("bottom", null);
			acc_head = msg.GetString("acc_head", null);
			acc_face = msg.GetString("acc_face", null);
			acc_top = msg.GetString("acc_top", null);
			acc_arm = msg.GetString("acc_arm", null);
			acc_hip = msg.GetString("acc_hip", null);
			acc_foot = msg.GetString("acc_foot", null);
		}

		public int combine_id {get;private set;}
		public string title{ get;private set; }
		public string desc{ get;private set; }
		public int time {get;private set;}
		public int shop_level {get;private set;}
		public int mat_a_min {get;private set;}
		public int mat_b_min {get;private set;}
		public int mat_c_min {get;private set;}
		public int mat_total_min {get;private set;}
		public int sell {get;private set;}
		public string top {get;private set;}
		public string bottom {get;private set;}
		public string acc_head {get;private set;}
		public string acc_face {get;private set;}
		public string acc_top {get;private set;}
		public string acc_arm {get;private set;}
		public string acc_hip {get;private set;}
		public string acc_foot {get;private set;}

		public override string ToString()
		{
			// The text leaves out title and desc.
			return string.Format("[Value: combine_id={0}, time={1}, shop_level={2}, mat_a_min={3}, mat_b_min={4}, mat_c_min={5}, mat_total_min={6}, sell={7}, top={8}, bottom={9}, acc_head={10}, acc_face={11}, acc_top={12}, acc_arm={13}, acc_hip={14}, acc_foot={15}]", combine_id, time, shop_level, mat_a_min, mat_b_min, mat_c_min, mat_total_min, sell, top, bottom, acc_head, acc_face, acc_top, acc_arm, acc_hip, acc_foot);
		}
	}
}
