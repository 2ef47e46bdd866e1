/*
 * Links an email and password to a user, sending the password and its confirmation as separate
 * fields, and reads back the user's UUID. The base gets "user/link_email" and true.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// メールアドレス紐付け.
	/// </summary>
	public class UserLinkEmailCondition : AbstractCondition {
		public UserLinkEmailCondition(string user_uuid, string email, string password, string password_confirmation) : base("user/link_email", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("email", email);
			AppendParam("password", password);
			AppendParam("password_confirmation", password_confirmation);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// ユーザーのUUID.
			/// </summary>
			public string user_uuid;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				user_uuid = o.GetString("user_uuid");
			}
		}
	}
}
