using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Inventory put on clothes condition.
	/// </summary>
	public class InventoryPutOnClothesCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.InventoryPutOnClothesCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id.</param>
		/// <param name='product_id'>product id.</param>
		public InventoryPutOnClothesCondition (string user_uuid, string product_id) : base ("inventory/put_on_clothes") 
		{
			// The reply describes the inventory instance that was put on.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("product_id", product_id);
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
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public string inventory_uuid = null; 
			public string product_id = null;
			public string title;
			public string item_type = null;
			public JsonReader extra = null;

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Uses the "Title" fallback. Extra is never null.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				inventory_uuid = o.GetString ("inventory_uuid", null);
				product_id = o.GetString ("product_id", null);
				title = o.GetString ("title", "Title");
				item_type = o.GetString ("item_type", null);
				extra = o.GetField ("extra");
			}
		}
	}
}
