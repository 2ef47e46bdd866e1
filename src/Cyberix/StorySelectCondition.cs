/*
 * Selects a story stage for the user by its stage key. The reply has no fields, so success or
 * failure shows only through the base result.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ステージ選択.
	/// </summary>
	public class StorySelectCondition : AbstractCondition {
		public StorySelectCondition(string user_uuid, string stage_key) : base("story/select", true) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("stage_key", stage_key);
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
