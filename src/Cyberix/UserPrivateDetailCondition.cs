using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザー詳細情報.
	/// </summary>
	public class UserPrivateDetailCondition : AbstractCondition {
		public UserPrivateDetailCondition(string user_uuid) : base("user/private_detail", false) {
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
			/// 紐付けが行われていない場合のみ返却されます。お問い合わせ時などの確認用にお使いください.
			/// </summary>
			public string game_id;
			/// <summary>
			/// 保有ジェム数.
			/// </summary>
			public int gem;
			/// <summary>
			/// 保有ポイント数.
			/// </summary>
			public int point;
			/// <summary>
			/// ユーザー名.
			/// </summary>
			public string name;
			/// <summary>
			/// 自己紹介文.
			/// </summary>
			public string introduction;
			/// <summary>
			/// 所持インベントリ数.
			/// </summary>
			public int inventory_num;
			/// <summary>
			/// 所持可能最大インベントリ数.
			/// </summary>
			public int inventory_max;
			/// <summary>
			/// プレイヤーのランク.
			/// </summary>
			public int story_level;
			/// <summary>
			/// 選択しているステージの識別キー.
			/// </summary>
			public string select_stage_key;
			/// <summary>
			/// 最大値に回復するための値.
			/// </summary>
			public int story_full_power_cost;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				user_uuid = o.GetString("user_uuid");
				game_id = o.GetString("game_id");
				gem = o.GetInt("gem");
				point = o.GetInt("point");
				name = o.GetString("name");
				introduction = o.GetString("introduction");
				inventory_num = o.GetInt("inventory_num");
				inventory_max = o.GetInt("inventory_max");
				// story_level falls back to 1 and story_full_power_cost falls back to 0. The other
				// counts, including gem, point and inventory_max, have no fallback values.
				story_level = o.GetInt("story_level", 1);
				select_stage_key = o.GetString("select_stage_key");
				// This is the cost of the full energy refill done by
				// StoryFullPowersByGemsCondition.
				story_full_power_cost = o.GetInt("story_full_power_cost", 0);
			}
		}
	}
}
