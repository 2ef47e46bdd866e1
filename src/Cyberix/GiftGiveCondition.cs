using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Gift give condition.
	/// </summary>
	public class GiftGiveCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.GiftGiveCondition"/> class.
		/// </summary>
		/// <param name='gift_id'>gift id</param>
		/// <param name='user_uuid'>user id</param>
		public GiftGiveCondition (int gift_id, string user_uuid) : base ("gift/give") 
		{
			// The gift id is sent as an int, matching the list result where 0 means absent.
			AppendParam ("gift_id", gift_id);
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
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public string gift_type = null;
			public string text = null;
			
			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Both fields are null when the reply omits them.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				gift_type = o.GetString ("gift_type", null);
				text = o.GetString ("text", null);
			}
		}
	}
}
