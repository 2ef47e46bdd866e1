/*
 * Spends gems to refill a user's energy. It reads back the remaining gems and the energy after the
 * refill, which the field comment names as the maximum.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ジェムによるエネルギー全回復.
	/// </summary>
	public class StoryFullPowersByGemsCondition : AbstractCondition {
		public StoryFullPowersByGemsCondition(string user_uuid) : base("story/full_powers_by_gems", true) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// 残りジェム数.
			/// </summary>
			public int rest_gem;
			/// <summary>
			/// 残りエネルギー値（最大値）.
			/// </summary>
			public int rest_powers;

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// Both values are read with 0 as their default argument.
			/// </summary>
			public override void OnParse (JsonReader o) {
				rest_gem = o.GetInt("rest_gem", 0);
				rest_powers = o.GetInt("rest_powers", 0);
			}
		}
	}
}
