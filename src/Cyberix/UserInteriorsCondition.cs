using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// インベントリアイテム.
	/// </summary>
	public class UserInteriorsCondition : AbstractCondition {
		/// <summary>
		/// UVアニメーション情報.
		/// </summary>
		public class UVAnimationInfo {
			/// <summary>
			/// UVアニメーション名.
			/// </summary>
			public string name;
			/// <summary>
			/// アニメーションフレーム数.
			/// </summary>
			public int frame;
			/// <summary>
			/// アニメーションレート値.
			/// </summary>
			public int rate;
		}
		/// <summary>
		/// インテリア情報.
		/// </summary>
		public class InteriorInfo {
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
			/// x座標.
			/// </summary>
			public int x;
			/// <summary>
			/// y座標.
			/// </summary>
			public int y;
			/// <summary>
			/// z座標.
			/// </summary>
			public int z;
			/// <summary>
			/// 角度.
			/// </summary>
			public int angle;
			/// <summary>
			/// アイテムwidth.
			/// </summary>
			public int w;
			/// <summary>
			/// アイテムheight.
			/// </summary>
			public int h;
			/// <summary>
			/// アイテムlength.
			/// </summary>
			public int l;
			/// <summary>
			/// 抽選種類.
			/// </summary>
			public string event_type;
			/// <summary>
			/// アイテム幅オフセット.
			/// </summary>
			public float ow;
			/// <summary>
			/// アイテム高さオフセット.
			/// </summary>
			public float oh;
			/// <summary>
			/// アイテム長さオフセット.
			/// </summary>
			public float ol;
			/// <summary>
			/// アイテムのアニメーション情報.
			/// </summary>
			public List<UVAnimationInfo> uv_animes = new List<UVAnimationInfo>();

			/// <summary>
			/// Missing coordinates and angle fall back to 0, and missing w, l and h fall back to 1.
			/// An incomplete entry therefore becomes a 1x1x1 item at the origin with no rotation.
			/// </summary>
			public InteriorInfo(JsonReader o) {
				inventory_uuid = o.GetString("inventory_uuid");
				product_id = o.GetString("product_id");
				item_type = o.GetString("item_type");
				title = o.GetString("title");
				x = o.GetInt("x", 0);
				y = o.GetInt("y", 0);
				z = o.GetInt("z", 0);
				angle = o.GetInt("angle", 0);
				w = o.GetInt("w", 1);
				l = o.GetInt("l", 1);
				h = o.GetInt("h", 1);
				event_type = o.GetString("event_type");
				// Without an "extra" object, ow, oh and ol keep their default of 0 and uv_animes
				// stays empty.
				if (o.HasField("extra")) {
					JsonReader extra = o.GetField("extra");
					ow = extra.GetFloat("ow", 0.0f);
					ol = extra.GetFloat("ol", 0.0f);
					oh = extra.GetFloat("oh", 0.0f);
					if (extra.HasField("uv_animes")) {
						List<object> anime_list = extra.GetList("uv_animes");
						foreach (object dt_o in anime_list) {
							JsonReader uv_anime_reader = new JsonReader(dt_o as Dictionary<string, object>);
							UVAnimationInfo info = new UVAnimationInfo();
							info.name = uv_anime_reader.GetString("name");
							// frame and rate fall back to 1, so an animation entry without them
							// still has one frame and a rate of 1.
							info.frame = uv_anime_reader.GetInt("frame", 1);
							info.rate = uv_anime_reader.GetInt("rate", 1);
							uv_animes.Add(info);
						}
					}
				}
			}
		}
		/// <summary>
		/// 返却値.
		/// </summary>
		public class Result : AbstractResult {
			public List<InteriorInfo> mInteriorList = new List<InteriorInfo>();

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				List<object> data = o.GetList("interiors");
				for (int i = 0; i < data.Count; ++i) {
					InteriorInfo info = new InteriorInfo(new JsonReader(data[i] as Dictionary<string, object>));
					// The list is read from "interiors". Entries without an inventory_uuid are
					// dropped, so mInteriorList can be shorter than the server's list.
					if (info.inventory_uuid != null) {
						mInteriorList.Add(info);
					}
				}
			}
		}

		public UserInteriorsCondition(string user_uuid) : base("user/interior", false) {
			AppendParam("user_uuid", user_uuid);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}
	}
}
