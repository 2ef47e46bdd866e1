/*
 * Cultivates for another user, sending the acting user's UUID and the friend's UUID. The reply has
 * no fields, so callers learn the outcome only through the base result's Error.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// 他ユーザーの栽培.
	/// </summary>
	public class StoryOtherCultivationCondition : AbstractCondition {
		public StoryOtherCultivationCondition(string user_uuid, string friend_uuid) : base("story/other_cultivation", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("friend_uuid", friend_uuid);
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
