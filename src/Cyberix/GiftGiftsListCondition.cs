using UnityEngine;
using Cyberix.Libs;
using System.Collections.Generic;

namespace Cyberix
{
	/// <summary>
	/// Gift gifts list condition.
	/// </summary>
	public class GiftGiftsListCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.GiftGiftsListCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id</param>
		public GiftGiftsListCondition (string user_uuid) : base ("gift/gifts_list", false) 
		{
			AppendParam ("user_uuid", user_uuid);
		}
		
		/// <summary>
		/// Invoked when api calling was completed
		/// </summary>
		/// <returns>invoked,true:process next abstract condition, false:not process.</returns>
		/// <param name="www">Www.</param>
		protected override AbstractResult OnResult (WWW www)
		{
			return new Result(www);
		}

		/// <summary>
		/// Represents the gift info.
		/// </summary>
		public class GiftInfo
		{
			public int gift_id = 0;
			public string type = null;
			public string title = null;
			
			public GiftInfo(JsonReader o)
			{
				gift_id = o.GetInt ("gift_id", 0);
				type = o.GetString ("type", null);
				title = o.GetString ("title", null);
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<GiftInfo> giftList = new List<GiftInfo>();
			
			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Gift id 0 doubles as "missing", so entries with id 0 or no id are dropped.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					GiftInfo giftInfo = new GiftInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(giftInfo.gift_id != 0)
					{
						giftList.Add(giftInfo);
					}
				}
			}
		}
	}
}
