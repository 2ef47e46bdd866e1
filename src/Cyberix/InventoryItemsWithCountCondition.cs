using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Inventory items with count condition.
	/// </summary>
	public class InventoryItemsWithCountCondition : AbstractCondition
	{
		/// <summary>
		/// Kept on the request so the caller can tell which type a reply belongs to when several
		/// are pending.
		/// </summary>
		public string item_type = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.InventoryItemsWithCountCondition"/> class.
		/// </summary>
		/// <param name='item_type'>item type.</param>
		/// <param name='user_uuid'>user id.</param>
		public InventoryItemsWithCountCondition (string item_type, string user_uuid) : base ("inventory/items_with_count", false)
		{
			this.item_type = item_type;
			AppendParam ("item_type", item_type);
			AppendParam ("user_uuid", user_uuid);
		}
		
		/// <summary>
		/// Invoked when api calling was completed
		/// </summary>
		/// <returns>invoked,true:process next abstract condition, false:not process.</returns>
		/// <param name="www">Www.</param>
		protected override AbstractResult OnResult (WWW www)
		{
			return new Result (www);
		}
		
		/// <summary>
		/// Represents the product info.
		/// </summary>
		public class ItemInfo 
		{
			public string product_id = null;
			public string title = null;
			public string item_type = null;
			public bool consumable = false;
			public int price = 0;
			public string market_id = null;
			public JsonReader extra = null;
			public int available = 0;
			public int count = 0;
			
			/// <summary>
			/// The title falls back to "Title". Numbers fall back to 0 and extra falls back to an
			/// empty reader.
			/// </summary>
			public ItemInfo(JsonReader o)
			{
				product_id = o.GetString ("product_id", null);
				title = o.GetString ("title", "Title");
				item_type = o.GetString ("item_type", null);
				consumable = o.GetBool ("consumable", false);
				price = o.GetInt ("price", 0);
				market_id = o.GetString ("market_id", null);
				available = o.GetInt ("available", 0);
				count = o.GetInt ("count", 0);
				extra = o.GetField ("extra");
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<ItemInfo> itemList = new List<ItemInfo>();

			public Result (WWW www) : base (www)
			{
				
			}
		
			/// <summary>
			/// This list is keyed by product, not inventory instance, so entries without a
			/// product_id are dropped.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					ItemInfo itemInfo = new ItemInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(itemInfo.product_id != null)
					{
						itemList.Add(itemInfo);
					}
				}
			}
		}
	}
}
