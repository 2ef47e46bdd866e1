/*
 * Reads combine-status rows into Value objects and updates one row's status fields by its id.
 */
using System.Collections.Generic;

/// <summary>
/// 合成状態テーブル
/// </summary>
public class UCombineTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public UCombineTable(SqliteDatabase db)
		: base(db, "u_combines")
	{
	}

	/// <summary>
	/// All取得
	/// </summary>
	public List<UCombineTable.Value> Get()
	{
		List<DataRow> l = Select();

		List<UCombineTable.Value> dest = new List<UCombineTable.Value>();

		foreach (DataRow row in l)
		{
			dest.Add(new UCombineTable.Value(row));
		}
		
		return dest;
	}
	
	/// <summary>
	/// User取得
	/// </summary>
	public UCombineTable.Value GetItem(int id)
	{
		// Matches on the table's own id, not combine_id, and returns null when nothing matches.
		List<DataRow> l = Select(string.Format("id = {0}", id));
		
		foreach (DataRow row in l)
		{
			return new UCombineTable.Value(row);
		}
		
		return null;
	}

	/// <summary>
	/// 状態を更新する
	/// </summary>
	public void UpdateStatus(int status, long end_time, int id)
	{
		// Changes only the row with this id; combine_id is kept.
		Update(string.Format("status = {0}, end_time = {1}", status, end_time),
		       string.Format("id = {0}", id));
	}
	/// <summary>
	/// This overload also sets the row's combine_id.
	/// </summary>
	public void UpdateStatus(int status, long end_time, int combine_id, int id)
	{
		Update(string.Format("status = {0}, end_time = {1}, combine_id = {2}", status, end_time, combine_id),
		       string.Format("id = {0}", id));
	}

	public class Value
	{
		public int id;
		public int status;
		public long end_time;
		public int combine_id;

		public Value(DataRow msg)
		{
			id = msg.GetInt("id", 0);
			status = msg.GetInt("status", 0);
			// end_time is read as a long; missing columns read as 0.
			end_time = msg.GetLong("end_time", 0);
			combine_id = msg.GetInt("combine_id", 0);
		}
	}
}
