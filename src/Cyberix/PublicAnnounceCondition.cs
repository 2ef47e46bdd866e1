using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Public announce condition.
	/// </summary>
	public class PublicAnnounceCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PublicAnnounceCondition"/> class.
		/// </summary>
		public PublicAnnounceCondition () : base ("public/announce", false)
		{
		}
		
		protected override AbstractResult OnResult (WWW www)
		{
			return new Result(www);
		}
		
		public class Result : AbstractResult
		{
			public string url = null;

			public Result (WWW www) : base (www)
			{
				
			}
		
			/// <summary>
			/// url is null when there is no announcement.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				url = o.GetString ("url", null);
			}
		}
	}
}
