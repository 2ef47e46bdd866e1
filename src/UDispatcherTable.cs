/*
 * Reads dispatcher rows, counts those with status 1, and updates one row's status by id.
 */
using System.Collections.Generic;

/// <summary>
/// 発送状態テーブル
/// </summary>
public class UDispatcherTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public UDispatcherTable(SqliteDatabase db)
		: base(db, "u_dispatchers")
	{
	}

	/// <summary>
	/// 情報取得
	/// </summary>
	public List<UDispatcherTable.Value> Get()
	{
		List<DataRow> l = Select();
		
		List<UDispatcherTable.Value> dest = new List<UDispatcherTable.Value>();
		
		foreach (DataRow row in l)
		{
			UDispatcherTable.Value tmp = new UDispatcherTable.Value();
			// Absent columns read as 0.
			tmp.id = row.GetInt("id", 0);
			tmp.status = row.GetInt("status", 0);
			tmp.end_time = row.GetLong("end_time", 0);
			tmp.dispatch_id = row.GetInt("dispatch_id", 0);
			dest.Add(tmp);
		}
		
		return dest;
	}

	/// <summary>
	/// 空いている発送を数える
	/// </summary>
	public int GetFreeDispatcherNum()
	{
		// Counts rows whose status is exactly 1 by selecting them all.
		List<DataRow> l = Select("status = 1");

		return l.Count;
	}

	/// <summary>
	/// 状態を更新する
	/// </summary>
	public void UpdateStatus(int status, long end_time, int dispatch_id, int id)
	{
		// Status, end time and dispatch_id are set together on the row with this primary id.
		Update(string.Format("status = {0}, end_time = {1}, dispatch_id = {2}", status, end_time, dispatch_id),
		       string.Format("id = {0}", id));
	}
	
	public class Value
	{
		public int id;
		public int status;
		public long end_time;
		public int dispatch_id;
	}
}
