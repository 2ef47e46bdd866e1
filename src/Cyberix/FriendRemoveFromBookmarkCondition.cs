using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Friend remove from bookmark condition.
	/// </summary>
	public class FriendRemoveFromBookmarkCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.FriendRemoveFromBookmarkCondition"/> class.
		/// </summary>
		/// <param name='bookmark_uuid'>bookmark id</param>
		public FriendRemoveFromBookmarkCondition (string bookmark_uuid) : base ("friend/remove_from_bookmark") 
		{
			AppendParam ("bookmark_uuid", bookmark_uuid);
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
		
			public override void OnParse (JsonReader o)
			{
			}
		}
	}
}
