/*
 * Fetches the history of other users' cultivation for one user. Each element of the reply's "list"
 * array becomes a HistoryInfo with that user's UUID, name and introduction. The base gets
 * "story/other_cultivation_history" and false.
 */
using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// 栽培履歴.
	/// </summary>
	public class StoryOtherCultivationHistoryCondition : AbstractCondition {
		/// <summary>
		/// 履歴情報.
		/// </summary>
		public class HistoryInfo {
			/// <summary>
			/// ユーザーのUUID.
			/// </summary>
			public string user_uuid;
			/// <summary>
			/// ユーザー名.
			/// </summary>
			public string name;
			/// <summary>
			/// 紹介文.
			/// </summary>
			public string introduction;

			public HistoryInfo(JsonReader o) {
				user_uuid = o.GetString("user_uuid");
				name = o.GetString("name");
				introduction = o.GetString("introduction");
			}
		}
		/// <summary>
		/// 返却値.
		/// </summary>
		public class Result : AbstractResult {
			public List<HistoryInfo> historyList = new List<HistoryInfo>();

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// Each element is cast to a dictionary and wrapped in a new reader. Entries whose
			/// user_uuid reads as null are dropped, so three entries with a null UUID in the second
			/// give a historyList of two, in reply order.
			/// </summary>
			public override void OnParse (JsonReader o) {
				List<object> data = o.GetList("list");
				for (int i = 0; i < data.Count; ++i) {
					HistoryInfo info = new HistoryInfo(new JsonReader(data[i] as Dictionary<string, object>));
					if (info.user_uuid != null) {
						historyList.Add(info);
					}
				}
			}
		}

		public StoryOtherCultivationHistoryCondition(string user_uuid) : base("story/other_cultivation_history", false) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}
	}
}
