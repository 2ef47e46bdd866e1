using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Build put interior condition.
	/// </summary>
	public class BuildPutInteriorCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.BuildPutInteriorCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id</param>
		/// <param name='product_id'>product id</param>
		public BuildPutInteriorCondition (string user_uuid, string product_id) : base ("build/put_interior") 
		{
			// Asks the server to place a product owned by this user. The reply describes the new
			// placed instance.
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
			public string item_type = null;
			public string title;
			public int x = 0;
			public int y = 0;
			public int z = 0;
			public int angle = 0;
			public int w;
			public int h;
			public int l;
			public JsonReader extra = null;

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Size fields default to 1 and position and angle default to 0, so a sparse reply
			/// still gives a 1x1x1 item at the origin.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				inventory_uuid = o.GetString ("inventory_uuid", null);
				product_id = o.GetString ("product_id", null);
				item_type = o.GetString ("item_type", null);
				// The fallback title here is lowercase "title". Other results use "Title".
				title = o.GetString ("title", "title");
				x = o.GetInt ("x");
				y = o.GetInt ("y");
				z = o.GetInt ("z");
				angle = o.GetInt ("angle");
				w = o.GetInt ("w", 1);
				h = o.GetInt ("h", 1);
				l = o.GetInt ("l", 1);
				// Never null. A missing "extra" gives an empty reader.
				extra = o.GetField ("extra");
			}
		}
	}
}
