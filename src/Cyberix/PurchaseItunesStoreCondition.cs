/*
 * Builds the iTunes Store purchase request from the user UUID, identifier and receipt data; unlike
 * the Google Play request, no signature is sent. The reply is parsed into the identifier and the
 * new gem total, and the base gets "purchase/itunes_store" and true.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// iTunes Store購入.
	/// </summary>
	public class PurchaseItunesStoreCondition : AbstractCondition {
		public PurchaseItunesStoreCondition(string user_uuid, string identifier, string receipt_data) : base("purchase/itunes_store", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("identifier", identifier);
			AppendParam("receipt_data", receipt_data);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// 公開キー識別子.
			/// </summary>
			public string identifier;
			/// <summary>
			/// 合計ジェム枚数.
			/// </summary>
			public int total_gem;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse(JsonReader o) {
				identifier = o.GetString("identifier");
				total_gem = o.GetInt("total_gem");
			}
		}
	}
}
