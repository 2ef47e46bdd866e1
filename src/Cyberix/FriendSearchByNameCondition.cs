using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Friend search by name condition.
	/// </summary>
	public class FriendSearchByNameCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.FriendSearchByNameCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>User identifier.</param>
		/// <param name='search_name'>Search name.</param>
		public FriendSearchByNameCondition (string user_uuid, string search_name) : base ("friend/search_by_name") 
		{
			// The search text is sent as given. No trimming or empty check is done here.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("search_name", search_name);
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
		/// Friend info.
		/// </summary>
		public class FriendInfo 
		{
			public string user_uuid = null;
			public string name = null;
			public string introduction = null;
			
			/// <summary>
			/// Each field falls back to null when missing.
			/// </summary>
			public FriendInfo(JsonReader o)
			{
				user_uuid = o.GetString ("user_uuid", null);
				name = o.GetString ("name", null);
				introduction = o.GetString ("introduction", null);
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<FriendInfo> friendList = new List<FriendInfo>();
			
			
			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Entries without a user_uuid are skipped, so every kept friend can be addressed. A
			/// missing "list" key throws.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					FriendInfo friendInfo = new FriendInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(friendInfo.user_uuid != null)
					{
						friendList.Add(friendInfo);
					}
				}
			}
		}
	}
}
