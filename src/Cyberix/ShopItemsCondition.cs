using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ショップ情報.
	/// </summary>
	public class ShopItemsCondition : AbstractCondition {
		/// <summary>
		/// アイテムタイプ.
		/// </summary>
		public string item_type;
		/// <summary>
		/// アイテム情報.
		/// </summary>
		public class ItemInfo {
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
			/// ジェム数.
			/// </summary>
			public int price;
			/// <summary>
			/// アイテムwidth.
			/// </summary>
			public int w;
			/// <summary>
			/// アイテムlength.
			/// </summary>
			public int l;
			/// <summary>
			/// アイテムheight.
			/// </summary>
			public int h;
			/// <summary>
			/// 抽選等のイベント種類.
			/// </summary>
			public string event_type;
			/// <summary>
			/// マーケットで扱われている課金ID.
			/// </summary>
			public string market_id;
			/// <summary>
			/// 追加情報.
			/// </summary>
			public JsonReader extra;

			/// <summary>
			/// title falls back to "Title", price to 0, and w, l and h to 1. An entry that is
			/// missing them becomes a 1x1x1 item with a placeholder name.
			/// </summary>
			public ItemInfo(JsonReader o) {
				product_id = o.GetString("product_id");
				item_type = o.GetString("item_type");
				title = o.GetString("title", "Title");
				price = o.GetInt("price", 0);
				w = o.GetInt("w", 1);
				l = o.GetInt("l", 1);
				h = o.GetInt("h", 1);
				event_type = o.GetString("event_type");
				market_id = o.GetString("market_id");
				extra = o.GetField("extra");
			}
		}
		/// <summary>
		/// 返却値.
		/// </summary>
		public class Result : AbstractResult {
			public List<ItemInfo> itemList = new List<ItemInfo>();

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
				List<object> data = o.GetList("list");
				for (int i = 0; i < data.Count; ++i) {
					ItemInfo info = new ItemInfo(new JsonReader(data[i] as Dictionary<string, object>));
					// Entries without a product_id are dropped, so itemList can be shorter than
					// the server's list.
					if (info.product_id != null) {
						itemList.Add(info);
					}
				}
			}
		}

		public ShopItemsCondition(string item_type) : base("shop/items", false) {
			// item_type is kept on the condition as well as sent, so it can be read back when the
			// result arrives.
			this.item_type = item_type;
			AppendParam("item_type", item_type);
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}
	}
}
