/*
 * Fetches a user's clothes, building one ClothesInfo per element of the reply's "clothes" array.
 * It also reads two suffix strings, for spray and eyes, from the top level of the reply. The base
 * gets "user/clothes" and false.
 */
using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザーの衣装一覧.
	/// </summary>
	public class UserClothesClothes : AbstractCondition {
		/// <summary>
		/// 衣装情報.
		/// </summary>
		public class ClothesInfo {
			/// <summary>
			/// インベントリUUID.
			/// </summary>
			public string inventory_uuid;
			/// <summary>
			/// 商品区分.
			/// </summary>
			public string product_id;
			/// <summary>
			/// アイテム種別.
			/// </summary>
			public string item_type;
			/// <summary>
			/// 名称.
			/// </summary>
			public string title;
			/// <summary>
			/// 追加情報.
			/// </summary>
			public JsonReader extra;

			public ClothesInfo(JsonReader o) {
				inventory_uuid = o.GetString("inventory_uuid");
				product_id = o.GetString("product_id");
				item_type = o.GetString("item_type");
				title = o.GetString("title");
				// extra is kept as a JsonReader rather than unpacked, so its fields are read later
				// by whoever uses the item.
				extra = o.GetField("extra");
			}
		}
		/// <summary>
		/// 返却値.
		/// </summary>
		public class Result : AbstractResult {
			public List<ClothesInfo> clothesList = new List<ClothesInfo>();
			/// <summary>
			/// スプレーのサフィックス.
			/// </summary>
			public string spray_suffix;
			/// <summary>
			/// 目のサフィックス.
			/// </summary>
			public string eyes_suffix;

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				// The array key here is "clothes", not "list" as in the other list requests.
				List<object> data = o.GetList("clothes");
				for (int i = 0; i < data.Count; ++i) {
					ClothesInfo info = new ClothesInfo(new JsonReader(data[i] as Dictionary<string, object>));
					// Items whose inventory_uuid reads as null are skipped.
					if (info.inventory_uuid != null) {
						clothesList.Add(info);
					}
				}
				// Both suffixes default to an empty string rather than null.
				spray_suffix = o.GetString("spray_suffix", string.Empty);
				eyes_suffix = o.GetString("eyes_suffix", string.Empty);
			}
		}

		public UserClothesClothes(string user_uuid) : base("user/clothes", false) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}
	}
}
