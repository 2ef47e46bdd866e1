/*
 * Updates a user's name and self-introduction. The reply has no fields, so OnParse is empty and
 * the outcome shows only through the base result. The base gets "user/update_information" and
 * true.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザー情報更新.
	/// </summary>
	public class UserUpdateInformationCondition : AbstractCondition {
		public UserUpdateInformationCondition(string user_uuid, string name, string introduction) : base("user/update_information", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("name", name);
			AppendParam("introduction", introduction);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
			}
		}
	}
}
