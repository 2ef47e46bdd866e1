/*
 * Logs in with an email and password and reads back the matching user's UUID. Unlike most requests
 * here, no user UUID is sent; it comes back in the reply.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// メールログイン.
	/// </summary>
	public class UserLoginCondition : AbstractCondition {
		public UserLoginCondition(string email, string password) : base("user/login", true) {
			AppendParam("email", email);
			AppendParam("password", password);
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
