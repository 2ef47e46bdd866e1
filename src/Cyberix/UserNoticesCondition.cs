/*
 * Fetches a user's notice counts for gifts, messages and cultivation history entries, each read as
 * an int.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// お知らせ.
	/// </summary>
	public class UserNoticesCondition : AbstractCondition {
		public UserNoticesCondition(string user_uuid) : base("user/notices", false) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// ギフト.
			/// </summary>
			public int gifts;
			/// <summary>
			/// メッセージ.
			/// </summary>
			public int messages;
			/// <summary>
			/// 栽培履歴.
			/// </summary>
			public int cultivations;

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// All three are read without a default argument, and they hold counts only, not the
			/// items.
			/// </summary>
			public override void OnParse (JsonReader o) {
				gifts = o.GetInt("gifts");
				messages = o.GetInt("messages");
				cultivations = o.GetInt("cultivations");
			}
		}
	}
}
