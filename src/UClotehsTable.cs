/*
 * Keeps the owned-clothes table and a static dictionary cache of it keyed by product_id. Reads
 * fill the cache from the table on first use, and each write method runs its SQL first and then
 * makes the same change in the cache. Add and Remove depend on IsExists having loaded the cache.
 */
using System.Collections.Generic;
using System.Text;

public class UClotehsTable : BaseTable
{
	/// <summary>
	/// The static cache must be kept in step with the table by Add, Remove, UpdateClothes and
	/// DetachClothes; direct SQL writes elsewhere will not show up here.
	/// </summary>
	private static Dictionary<string, Value> map;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public UClotehsTable(SqliteDatabase db)
		: base(db, "u_clothes")
	{
	}
	
	/// <summary>
	/// All取得
	/// </summary>
	public Dictionary<string, Value> Get()
	{
		// Once filled, the cache is returned as is, and the table is not read again.
		if (map != null)
		{
			return map;
		}
		
		var l = Select();

		map = new Dictionary<string, Value>();
		foreach (DataRow row in l)
		{
			UClotehsTable.Value r = new UClotehsTable.Value();
			r.product_id = row.GetString("product_id", null);
			r.item_type = row.GetString("item_type", null);
			r.consumable =  row.GetInt("consumable", 0) == 1;
			r.use = row.GetInt("use", 0);

			map.Add(r.product_id, r);
		}

		return map;
	}

	/// <summary>
	/// get by category
	/// </summary>
	public List<Value> GetByItemType(string item_type)
	{
		if (map == null)
		{
			Get();
		}

		List<Value> list = new List<Value>();
		foreach (Value value in map.Values)
		{
			// The comparison uses string equality, so a null item_type matches only rows whose
			// item_type is null.
			if (value.item_type != item_type)
			{
				continue;
			}
			list.Add(value);
		}

		return list;
	}
	
	/// <summary>
	/// 存在チェック
	/// </summary>
	public bool IsExists(string productId)
	{
		// Null or empty ids are reported as absent, without a lookup.
		if (string.IsNullOrEmpty(productId))
		{
			return false;
		}
		
		if (map == null)
		{
			Get();
		}
		
		if (map.ContainsKey(productId))
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// アイテム追加
	/// </summary>
	public void Add(string itemType, string productID, bool consumable)
	{
		if (string.IsNullOrEmpty(productID))
		{
			return;
		}
		
		// IsExists loads the cache as a side effect, which makes the map.Add below valid.
		if (IsExists(productID))
		{
			return;
		}
		
		// consumable is written as '1' or '0', and use is not set in the SQL, while the cache
		// entry gets use 0.
		Insert(string.Format("(product_id, item_type, consumable) VALUES ('{0}', '{1}', '{2}')", Escape(productID), Escape(itemType), consumable ? 1 : 0));

		UClotehsTable.Value value = new UClotehsTable.Value ();
		value.product_id = productID;
		value.item_type = itemType;
		value.consumable = consumable;
		value.use = 0;

		map.Add(productID , value);
	}

	/// <summary>
	/// Update付属装備
	/// </summary>
	public void UpdateClothes(string itemType, string productID)
	{
		// 同カテゴリを外す
		Update("use = 0", string.Format("item_type = '{0}'",  Escape(itemType)));
		// 対象productを付属
		Update("use = 1", string.Format("product_id = '{0}'", Escape(productID)));
		// The order matters: the category is cleared first and then the product is set, so running
		// them the other way round would clear the just-equipped item. The cache loop applies the
		// same outcome, with the product at 1 and others of the type at 0.
		foreach (Value v in Get().Values)
		{
			if (v.product_id == productID)
			{
				v.use = 1;
			}
			else if (v.item_type == itemType)
			{
				v.use = 0;
			}
		}
	}

	/// <summary>
	/// 同カテゴリを外す
	/// </summary>
	public void DetachClothes(string itemType)
	{
		Update("use = 0", string.Format("item_type = '{0}'",  Escape(itemType)));
		foreach (Value v in Get().Values)
		{
			if (v.item_type == itemType)
			{
				v.use = 0;
			}
		}
	}

	
	/// <summary>
	/// アイテム削除
	/// </summary>
	public void Remove(string productID)
	{
		// Unknown or empty ids return without touching the table.
		if (!IsExists(productID))
		{
			return;
		}
		
		Delete(string.Format("product_id = '{0}'", Escape(productID)));
		
		map.Remove(productID);
	}
	
	/// <summary>
	/// Value
	/// </summary>
	public class Value
	{
		public string product_id;
		public string item_type;
		public bool consumable;
		public int use;
	}
}
