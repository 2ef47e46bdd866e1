/*
 * Creates a new user and reads back its UUID; no parameters of its own are sent. The base gets
 * "user/create_user" and false.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザー作成.
	/// </summary>
	public class UserCreateUserCondition : AbstractCondition {
		public UserCreateUserCondition() : base("user/create_user", false) {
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
