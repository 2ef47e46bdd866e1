/*
 * Lists the stages of one story for a user, sending both the user UUID and the story key. Each
 * element of the reply's "list" array becomes a StageInfo with key, clear flag and title.
 */
using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ステージのリスト.
	/// </summary>
	public class StoryStoryStagesListCondition : AbstractCondition {
		/// <summary>
		/// ステージ情報.
		/// </summary>
		public class StageInfo {
			/// <summary>
			/// ステージ識別キー.
			/// </summary>
			public string stage_key;
			/// <summary>
			/// クリア状態.
			/// </summary>
			public bool clear;
			/// <summary>
			/// ステージタイトル.
			/// </summary>
			public string title;

			public StageInfo(JsonReader o) {
				stage_key = o.GetString("stage_key");
				// clear is read with false as its default argument, unlike the two strings.
				clear = o.GetBool("clear", false);
				title = o.GetString("title");
			}
		}
		/// <summary>
		/// 返却値.
		/// </summary>
		public class Result : AbstractResult {
			public List<StageInfo> stageList = new List<StageInfo>();

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// Elements whose stage_key reads as null are dropped, so every entry in stageList has
			/// a key, and the rest keep the reply's order.
			/// </summary>
			public override void OnParse (JsonReader o) {
				List<object> data = o.GetList("list");
				for (int i = 0; i < data.Count; ++i) {
					StageInfo info = new StageInfo(new JsonReader(data[i] as Dictionary<string, object>));
					if (info.stage_key != null) {
						stageList.Add(info);
					}
				}
			}
		}

		public StoryStoryStagesListCondition(string user_uuid, string story_key) : base("story/story_stages_list", false) {
			AppendParam("user_uuid", user_uuid);
			AppendParam("story_key", story_key);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}
	}
}
