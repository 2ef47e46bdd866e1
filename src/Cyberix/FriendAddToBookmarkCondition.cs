using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Friend add to bookmark condition.
	/// </summary>
	public class FriendAddToBookmarkCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.FriendAddToBookmarkCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id</param>
		/// <param name='friend_uuid'>friend id</param>
		public FriendAddToBookmarkCondition (string user_uuid, string friend_uuid) : base ("friend/add_to_bookmark") 
		{
			// Both ids are required by the endpoint. The friend id names the user being
			// bookmarked.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("friend_uuid", friend_uuid);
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
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// The reply body is ignored. Callers look only at the base result.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
			}
		}
	}
}
