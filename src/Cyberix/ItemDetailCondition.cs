using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Item detail condition.
	/// </summary>
	public class ItemDetailCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.ItemDetailCondition"/> class.
		/// </summary>
		/// <param name='product_id'>Product identifier.</param>
		public ItemDetailCondition (string product_id) : base ("item/detail", false) 
		{
			// Looks up catalogue data by product id. No user id is needed.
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
			public string product_id = null;
			public string item_type = null;
			public string title;
			public int price = 0;
			public int w;
			public int l;
			public int h;
			public string event_type = null;
			public string market_id = null;
			public JsonReader extra = null;

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Price defaults to 0 and sizes default to 1 when absent.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				product_id = o.GetString ("product_id", null);
				item_type = o.GetString ("item_type", null);
				title = o.GetString ("title", "Title");
				price = o.GetInt ("price");
				w = o.GetInt ("w", 1);
				l = o.GetInt ("l", 1);
				h = o.GetInt ("h", 1);
				event_type = o.GetString ("event_type", null);
				market_id = o.GetString ("market_id", null);
				extra = o.GetField ("extra");
			}
		}
	}
}
