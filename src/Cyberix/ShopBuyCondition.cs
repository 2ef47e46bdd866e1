/*
 * Sends a shop purchase of one product for a user and reads back the gem and point balances left
 * after it. The base gets "shop/buy" and true.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ショップ購入.
	/// </summary>
	public class ShopBuyCondition : AbstractCondition {
		public ShopBuyCondition(string user_uuid, string product_id) : base("shop/buy", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("product_id", product_id);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// 残りジェム数.
			/// </summary>
			public int rest_gem;
			/// <summary>
			/// 残りポイント数.
			/// </summary>
			public int rest_point;

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// Both balances are read without a default argument.
			/// </summary>
			public override void OnParse (JsonReader o) {
				rest_gem = o.GetInt("rest_gem");
				rest_point = o.GetInt("rest_point");
			}
		}
	}
}
