using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Public version condition.
	/// </summary>
	public class PublicVersionCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PublicVersionCondition"/> class.
		/// </summary>
		public PublicVersionCondition (string app_uuid) : base ("public/version", false)
		{
			AppendParam ("app_uuid", app_uuid);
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
			public int client;
			public int content;
			public int date = 0;

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// client and content default to 1 and date defaults to 0. date is read with GetInt, so
			/// a value beyond int range throws.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				client = o.GetInt ("client", 1);
				content = o.GetInt ("content", 1);
				date = o.GetInt ("date", 0);
			}
		}
	}
}
