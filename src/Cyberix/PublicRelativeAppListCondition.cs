/*
 * Requests the related app list, sending no parameters, and parses each "list" entry of the
 * response into an AppInfo, keeping only entries whose icon is present.
 */
using UnityEngine;
using Cyberix.Libs;
using System.Collections.Generic;

namespace Cyberix
{
	/// <summary>
	/// Public relative app list condition.
	/// </summary>
	public class PublicRelativeAppListCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PublicRelativeAppListCondition"/> class.
		/// </summary>
		public PublicRelativeAppListCondition () : base ("public/relative_app_list", false)
		{
		}
		
		protected override AbstractResult OnResult (WWW www)
		{
			return new Result(www);
		}

		public class AppInfo
		{
			public string icon = null;
			public string url = null;
			public string title = null;
			
			public AppInfo(JsonReader o)
			{
				icon = o.GetString ("icon", null);
				url = o.GetString ("url", null);
				title = o.GetString ("title", null);
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<AppInfo> appInfoList = new List<AppInfo>();

			public Result (WWW www) : base(www)
			{
				
			}
		
			public override void OnParse (JsonReader o)
			{
				// GetList indexes the map directly, so a response without a "list" key throws
				// instead of giving an empty list.
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					AppInfo appInfo = new AppInfo(new JsonReader(list[i] as Dictionary<string, object>));
					// Entries without an icon are dropped, even when their url and title are set.
					if(appInfo.icon != null)
					{
						appInfoList.Add(appInfo);
					}
				}
			}
		}
	}
}
