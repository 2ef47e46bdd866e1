using UnityEngine;
using Cyberix.Libs;
using System.Collections.Generic;

namespace Cyberix
{
	/// <summary>
	/// Public demo clothes.
	/// </summary>
	public class PublicDemoClothes : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PublicDemoClothes"/> class.
		/// </summary>
		public PublicDemoClothes () : base ("public/demo_clothes", false)
		{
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
		
		public class ClothesInfo
		{
			public string inventory_uuid = null;
			public string product_id = null;
			public int item_type = 0;
			public string title = null;
			public JsonReader extra = null;
			
			/// <summary>
			/// Here item_type is parsed as an int. In the inventory results it is a string, so a
			/// non-numeric value throws.
			/// </summary>
			public ClothesInfo(JsonReader o)
			{
				inventory_uuid = o.GetString ("inventory_uuid", null);
				product_id = o.GetString ("product_id", null);
				item_type = o.GetInt ("item_type", 0);
				title = o.GetString ("title", null);
				extra = o.GetField ("extra");
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<ClothesInfo> clothesList = new List<ClothesInfo>();

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Entries without an inventory_uuid are dropped. A missing "list" key throws.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					ClothesInfo clothesInfo = new ClothesInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(clothesInfo.inventory_uuid != null)
					{
						clothesList.Add(clothesInfo);
					}
				}
			}
		}
	}
}
