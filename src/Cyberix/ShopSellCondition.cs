/*
 * Sells one inventory item for a user and reads back the points left. The constructor takes
 * inventory_uuid first and user_uuid second, so callers must keep that order, since both are plain
 * strings.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ショップ売るリクエスト.
	/// </summary>
	public class ShopSellCondition : AbstractCondition {
		/// <summary>
		/// ショップ売るリクエストのコンストラクタ.
		/// </summary>
		/// <param name="inventory_uuid">売却するインベントリのUUID.</param>
		/// <param name="user_uuid">ユーザーのUUID.</param>
		public ShopSellCondition(string inventory_uuid, string user_uuid) : base("shop/sell", true) {
			AppendParam("inventory_uuid", inventory_uuid);
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// 残りポイント数.
			/// </summary>
			public int rest_point;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				// Only the point balance is read; this reply gives no gem count.
				rest_point = o.GetInt("rest_point");
			}
		}
	}
}
