/*
 * Harvests the user's story crop and reads back the product ID and title of the grown plant. The
 * base gets "story/harvest" and true.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ストーリーの収穫.
	/// </summary>
	public class StoryHarvestCondition : AbstractCondition {
		public StoryHarvestCondition(string user_uuid) : base("story/harvest", true) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// 栽培した植物の商品ID.
			/// </summary>
			public string product_id;
			/// <summary>
			/// 栽培した植物の名前.
			/// </summary>
			public string title;

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// Neither string has a default argument.
			/// </summary>
			public override void OnParse (JsonReader o) {
				product_id = o.GetString("product_id");
				title = o.GetString("title");
			}
		}
	}
}
