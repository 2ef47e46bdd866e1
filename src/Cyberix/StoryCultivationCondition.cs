/*
 * Records a cultivation step in the user's story and reads back the energy left, the total
 * experience, the total experience rate and this step's rate.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザーのストーリー栽培記録.
	/// </summary>
	public class StoryCultivationCondition : AbstractCondition {
		public StoryCultivationCondition(string user_uuid) : base("story/cultivation", true) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// 残りエネルギー値.
			/// </summary>
			public int rest_powers;
			/// <summary>
			/// 経験値合計.
			/// </summary>
			public int total_exp;
			/// <summary>
			/// トータル経験倍率.
			/// </summary>
			public float total_exp_rate;
			/// <summary>
			/// 今回の経験倍率.
			/// </summary>
			public float exp_rate;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				// All four reads pass a default argument: 0 for the counts and the total rate, but
				// 1.0 for exp_rate below. A reply without exp_rate therefore reads as a rate of
				// 1.0 rather than 0.
				rest_powers = o.GetInt("rest_powers", 0);
				total_exp = o.GetInt("total_exp", 0);
				total_exp_rate = o.GetFloat("total_exp_rate", 0.0f);
				exp_rate = o.GetFloat("exp_rate", 1.0f);
			}
		}
	}
}
