/*
 * Buys lockers for a user, sending the amount as an int parameter, and reads back the gems left
 * and the new locker capacity.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ロッカー購入.
	/// </summary>
	public class ShopBuyLockerCondition : AbstractCondition {
		public ShopBuyLockerCondition(string user_uuid, int amount) : base("shop/buy_locker", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("amount", amount);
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
			/// インベントリの現在のロッカー数.
			/// </summary>
			public int inventory_max;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				rest_gem = o.GetInt("rest_gem");
				// 200 is passed as the default argument for inventory_max, while rest_gem is read
				// with none.
				inventory_max = o.GetInt("inventory_max", 200);
			}
		}
	}
}
