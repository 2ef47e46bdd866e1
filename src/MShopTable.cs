/*
 * Loads the shop table once into a static dictionary keyed by product_id and serves the same
 * dictionary on every later Get.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// ショップマスタテーブル
/// </summary>
public class MShopTable : BaseTable
{
	/// <summary>
	/// Static, so the cache is shared by every MShopTable instance and is never refreshed once
	/// filled.
	/// </summary>
	private static Dictionary<string, MShopTable.Value> map;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MShopTable(SqliteDatabase db)
		: base(db, "m_shops")
	{
	}
	
	public Dictionary<string, MShopTable.Value> Get()
	{
		// The table is read only on the first Get, and rows added later do not appear.
		if (map == null)
		{
			map = new Dictionary<string, MShopTable.Value>();
			List<DataRow> l = Select();
			
			foreach (DataRow row in l)
			{
				MShopTable.Value value = new MShopTable.Value(row);
				// Dictionary.Add throws on a duplicate product_id or a null one, so product_id
				// must be unique and present.
				map.Add(value.product_id, value);
			}
		}
		
		return map;
	}
	
	/// <summary>
	/// レコードの値
	/// </summary>
	public class Value
	{
		public Value(DataRow msg)
		{
			product_id = msg.GetString("product_id", null);
			item_type= msg.GetString("item_type", null);
			// Only the value 1 counts as consumable; 0, 2 or a missing column give false.
			consumable = msg.GetInt("consumable", 0) == 1;
			price = msg.GetInt("price", 0);
			title = msg.GetLocalizedString("title");
			extra = msg.GetString("extra", null);
		}
		
		public string product_id { get; private set; }
		public string item_type { get; private set; }
		public bool consumable { get; private set; }
		public int price { get; private set; }
		public string title { get; private set; }
		public string extra { get; private set; }
		
		public override string ToString()
		{
			return string.Format("[Value: product_id={0}, item_type={1}, consumable={2}, price={3}, title={4}, extra={5}]", product_id, item_type, consumable, price, title, extra);
		}
	}
}
