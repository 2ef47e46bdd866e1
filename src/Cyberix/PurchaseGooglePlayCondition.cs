/*
 * Builds the Google Play purchase request from the user UUID, public key identifier, signature and
 * receipt data. It parses the reply into the echoed identifier and the user's new gem total. The
 * base constructor gets the route "purchase/google_play" and true.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// Google Play購入.
	/// </summary>
	public class PurchaseGooglePlayCondition : AbstractCondition {
		public PurchaseGooglePlayCondition(string user_uuid, string identifier, string signature, string receipt_data) : base("purchase/google_play", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("identifier", identifier);
			AppendParam("signature", signature);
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

			/// <summary>
			/// Both fields are read without a default argument.
			/// </summary>
			public override void OnParse(JsonReader o) {
				identifier = o.GetString("identifier");
				total_gem = o.GetInt("total_gem");
			}
		}
	}
}
