/*
 * Fetches a user's public profile by UUID: the UUID, name and self-introduction. It does not read
 * the gem, point or inventory counts that the private detail request reads.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザー詳細情報.
	/// </summary>
	public class UserDetailCondition : AbstractCondition {
		public UserDetailCondition(string user_uuid) : base("user/detail", false) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// ユーザーのUUID.
			/// </summary>
			public string user_uuid;
			/// <summary>
			/// ユーザー名.
			/// </summary>
			public string name;
			/// <summary>
			/// 自己紹介文.
			/// </summary>
			public string introduction;

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// None of the three strings has a default argument.
			/// </summary>
			public override void OnParse (JsonReader o) {
				user_uuid = o.GetString("user_uuid");
				name = o.GetString("name");
				introduction = o.GetString("introduction");
			}
		}
	}
}
