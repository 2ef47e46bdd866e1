/*
 * Records which combine_ids have been seen, adding each at most once through InsertStatus.
 */
using System.Collections.Generic;

/// <summary>
/// 図鑑状態テーブル
/// </summary>
public class UDictionaryTable : BaseTable
{/// <summary>
	/// コンストラクタ
	/// </summary>
	public UDictionaryTable(SqliteDatabase db)
		: base(db, "u_dictionaries")
	{
	}
	
	/// <summary>
	/// All取得
	/// </summary>
	public HashSet<int> Get()
	{
		List<DataRow> l = Select();
		
		HashSet<int> dest = new HashSet<int>();
		
		foreach (DataRow row in l)
		{
			// Rows that share a combine_id collapse into one set entry, and a missing column adds
			// 0.
			dest.Add (row.GetInt("combine_id", 0));
		}
		
		return dest;
	}
	
	/// <summary>
	/// combine存在チェック
	/// </summary>
	public bool IsExists(int combine_id)
	{
		// Runs a fresh query on each call, with no caching.
		List<DataRow> l = Select(string.Format("combine_id = {0}", combine_id));

		return l.Count > 0;
	}

	/// <summary>
	/// ステータス登録
	/// </summary>
	public void InsertStatus(int combine_id)
	{
		if (IsExists(combine_id))
		{
			return;
		}

		// The existence check above keeps this from writing a second row for the same combine_id.
		Insert(string.Format("(combine_id) VALUES ('{0}')", combine_id));
	}

	public class Value
	{
		public int id;
		public int combine_id;
		
		public Value(DataRow msg)
		{
			id = msg.GetInt("id", 0);
			combine_id = msg.GetInt("combine_id", 0);
		}
	}
}
