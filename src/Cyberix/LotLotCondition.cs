using UnityEngine;
using Cyberix.Libs;
using System.Collections.Generic;


namespace Cyberix
{
	/// <summary>
	/// Lot lot condition.
	/// </summary>
	public class LotLotCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.LotLotCondition"/> class.
		/// </summary>
		/// <param name='lot_type'>lot_type, should be LotType.Paid or LotType.Free</param>
		/// <param name='user_uuid'>user id</param>
		public LotLotCondition (int lot_type, string user_uuid) : base ("lot/lot") 
		{
			// Pass one of the LotType constants. The value is sent unchecked.
			AppendParam ("lot_type", lot_type);
			AppendParam ("user_uuid", user_uuid);
		}
		
		/// <summary>
		/// Invoked when api calling was completed
		/// </summary>
		/// <returns>invoked,true:process next abstract condition, false:not process.</returns>
		/// <param name="www">Www.</param>
		protected override AbstractResult OnResult (WWW www)
		{
			return new Result(www);
		}
		
		/// <summary>
		/// Lot type.
		/// </summary>
		public class LotType
		{
			/// <summary>
			/// Values sent as lot_type. They must match what the server expects.
			/// </summary>
			public const int Paid = 1;
			public const int Free = 2;
		}
		
		public class ItemInfo
		{
			public string product_id = null;
			public string title = null;
			
			public ItemInfo(JsonReader o)
			{
				product_id = o.GetString ("product_id", null);
				title = o.GetString ("title", null);
			}
		}

		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public int rank = 0;
			public int rest_gem = 0;
			public int rest_point = 0;
			public List<ItemInfo> itemList = new List<ItemInfo>();

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// The item array here is keyed "items", not "list", and it must be present or the call
			/// throws. Won entries without a product_id are skipped.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("items");
				for (int i = 0; i < list.Count; i++) 
				{
					ItemInfo itemInfo = new ItemInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(itemInfo.product_id != null)
					{
						itemList.Add(itemInfo);
					}
				}
				// Read after the list, so a missing "items" throws before these are set.
				rank = o.GetInt ("rank", 0);
				rest_gem = o.GetInt ("rest_gem", 0);
				rest_point = o.GetInt ("rest_point", 0);
			}
		}
	}
}
