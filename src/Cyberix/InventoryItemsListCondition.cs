using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Inventory items list condition.
	/// </summary>
	public class InventoryItemsListCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.InventoryItemsListCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id.</param>
		public InventoryItemsListCondition (string user_uuid) : base ("inventory/items_list", false)
		{
			// Sends only the user id. No filter by item type is applied.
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
		/// Represents the item info.
		/// </summary>
		public class ItemInfo 
		{
			public string inventory_uuid = null;
			public string product_id = null;
			public string item_type = null;
			public bool use;
			
			/// <summary>
			/// The "use" flag defaults to true, so an entry without it is treated as in use.
			/// </summary>
			public ItemInfo(JsonReader o)
			{
				inventory_uuid = o.GetString ("inventory_uuid", null);
				product_id = o.GetString ("product_id", null);
				item_type = o.GetString ("item_type", null);
				use = o.GetBool ("use", true);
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
			/// Items without an inventory_uuid are dropped. A missing "list" key throws.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					ItemInfo itemInfo = new ItemInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(itemInfo.inventory_uuid != null)
					{
						itemList.Add(itemInfo);
					}
				}
			}
		}
	}
}
