using System.Collections.Generic;
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Friend bookmark list condition.
	/// </summary>
	public class FriendBookmarkListCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.FriendBookmarkListCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id</param>
		public FriendBookmarkListCondition (string user_uuid) : base ("friend/bookmark_list", false) 
		{
			// This request passes false to the base constructor, like the other list and read
			// requests.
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
		/// Bookmark info.
		/// </summary>
		public class BookmarkInfo 
		{
			public string bookmark_uuid = null;
			public string user_uuid = null;
			public string name = null;
			public string introduction = null;
			
			/// <summary>
			/// Each field falls back to null when missing.
			/// </summary>
			public BookmarkInfo(JsonReader o)
			{
				bookmark_uuid = o.GetString ("bookmark_uuid", null);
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
			public List<BookmarkInfo> bookmarkList = new List<BookmarkInfo>();
			
			
			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Entries without a bookmark_uuid are dropped, because removal needs that id. A
			/// missing "list" key throws.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					BookmarkInfo bookmarkInfo = new BookmarkInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(bookmarkInfo.bookmark_uuid != null)
					{
						bookmarkList.Add(bookmarkInfo);
					}
				}
			}
		}
	}
}
