/*
 * Reads product fields from the first row of the item table into a mutable Value.
 */
using System.Collections.Generic;
using System.Text;


/// <summary>
/// 課金テーブル
/// </summary>
public class MItemTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MItemTable(SqliteDatabase db)
		: base(db, "m_items")
	{
	}

	public MItemTable.Value Get()
	{
		// All rows are fetched, but the loop breaks after the first one.
		List<DataRow> l = Select();
		MItemTable.Value dest = new MItemTable.Value();
		// With an empty table the loop never runs, and the returned Value is non-null with all
		// four fields null.
		foreach (DataRow row in l)
		{
			dest.product_id = row.GetString("product_id", null);
			dest.item_type = row.GetString("item_type", null);
			dest.title= row.GetString("title", null);
			dest.title_jp= row.GetString("title_jp", null);
			break;
		}

		return dest;
	}
	
	public class Value
	{
		public string product_id;
		public string item_type;
		public string title;
		public string title_jp;
	}
}
