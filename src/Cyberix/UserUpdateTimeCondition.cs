/*
 * Asks the server to update a user's time data. It reads back the server time, whether the date
 * has moved from yesterday to today in JST, the energy held, and two energy recovery times.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザーの時間情報更新.
	/// </summary>
	public class UserUpdateTimeCondition : AbstractCondition {
		public UserUpdateTimeCondition(string user_uuid) : base("user/update_time", true) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {
			/// <summary>
			/// サーバー上の現在時刻.
			/// </summary>
			public int server_time;
			/// <summary>
			/// JST昨日からJST今日に時間が進んだかどうか.
			/// </summary>
			public bool change_date;
			/// <summary>
			/// エネルギー保有数.
			/// </summary>
			public int story_powers;
			/// <summary>
			/// 回復開始時間.
			/// </summary>
			public int story_power_used_time;
			/// <summary>
			/// 次回回復時間.
			/// </summary>
			public int next_increase_power_time;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				// All four times and counts are read as int with no default argument, as is
				// change_date as a bool.
				server_time = o.GetInt("server_time");
				change_date = o.GetBool("change_date"); 
				story_powers = o.GetInt("story_powers");
				story_power_used_time = o.GetInt("story_power_used_time");
				next_increase_power_time = o.GetInt("next_increase_power_time");
			}
		}
	}
}
