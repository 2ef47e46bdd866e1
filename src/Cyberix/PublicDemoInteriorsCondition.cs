/*
 * Fetches the server's demo interior placements and turns the "list" array of the response into
 * InteriorInfo objects. OnResult wraps the finished WWW in a Result, whose OnParse builds one
 * InteriorInfo per list entry and keeps only those that carry an inventory_uuid.
 */
using UnityEngine;
using Cyberix.Libs;
using System.Collections.Generic;

namespace Cyberix
{
	/// <summary>
	/// Public demo interiors condition.
	/// </summary>
	public class PublicDemoInteriorsCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PublicDemoInteriorsCondition"/> class.
		/// </summary>
		public PublicDemoInteriorsCondition () : base ("public/demo_interiors", false)
		{
		}
		
		/// <summary>
		/// Raises the result event.
		/// </summary>
		/// <param name="www">Www.</param>
		protected override AbstractResult OnResult (WWW www)
		{
			return new Result(www);
		}

		public class InteriorInfo
		{
			public string inventory_uuid = null;
			public string product_id = null;
			public int item_type = 0;
			public string title = null;
			public int x = 0;
			public int y = 0;
			public int z = 0;
			public int angle = 0;
			public int w;
			public int l;
			public int h;
			public string event_type = null;
			public JsonReader extra = null;
			
			/// <summary>
			/// Absent or null fields fall back to defaults, 0 for position and angle and 1 for each
			/// size, so a bare entry becomes a 1x1x1 item at the origin with angle 0; present
			/// numbers go through int.Parse, so a value such as 2.5 throws.
			/// </summary>
			public InteriorInfo(JsonReader o)
			{
				inventory_uuid = o.GetString ("inventory_uuid", null);
				product_id = o.GetString ("product_id", null);
				item_type = o.GetInt ("item_type", 0);
				title = o.GetString ("title", null);
				x = o.GetInt ("x", 0);
				y = o.GetInt ("y", 0);
				z = o.GetInt ("z", 0);
				angle = o.GetInt ("angle", 0);
				w = o.GetInt ("w", 1);
				l = o.GetInt ("l", 1);
				h = o.GetInt ("h", 1);
				event_type = o.GetString ("event_type", null);
				extra = o.GetField ("extra");
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<InteriorInfo> interiorInfo = new List<InteriorInfo>();

			public Result (WWW www) : base(www)
			{
				
			}
		
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					InteriorInfo interiorInfo = new InteriorInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(interiorInfo.inventory_uuid != null)
					{
						// The this. prefix is needed because the local interiorInfo hides the list
						// field of the same name.
						this.interiorInfo.Add(interiorInfo);
					}
				}
			}
		}
	}
}
