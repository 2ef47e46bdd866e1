/*
 * Lists the stories open to a user, building one StoryInfo with key and title per element of the
 * reply's "list" array. The base gets "story/stories_list" and false.
 */
using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ストーリーリスト.
	/// </summary>
	public class StoryStoriesListCondition : AbstractCondition {
		/// <summary>
		/// ストーリー情報.
		/// </summary>
		public class StoryInfo {
			/// <summary>
			/// ストーリー識別コード.
			/// </summary>
			public string story_key;
			/// <summary>
			/// ストーリータイトル.
			/// </summary>
			public string title;

			public StoryInfo(JsonReader o) {
				story_key = o.GetString("story_key");
				title = o.GetString("title");
			}
		}
		/// <summary>
		/// 返却値.
		/// </summary>
		public class Result : AbstractResult {
			public List<StoryInfo> storyList = new List<StoryInfo>();

			public Result(WWW www) : base(www) {
				// None
			}

			/// <summary>
			/// Elements whose story_key reads as null are skipped, so every StoryInfo in storyList
			/// has a key, and the kept ones stay in reply order.
			/// </summary>
			public override void OnParse (JsonReader o) {
				List<object> data = o.GetList("list");
				for (int i = 0; i < data.Count; ++i) {
					StoryInfo info = new StoryInfo(new JsonReader(data[i] as Dictionary<string, object>));
					if (info.story_key != null) {
						storyList.Add(info);
					}
				}
			}
		}

		public StoryStoriesListCondition(string user_uuid) : base("story/stories_list", false) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}
	}
}
