using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Public app settings condition.
	/// </summary>
	public class PublicAppSettingsCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PublicAppSettingsCondition"/> class.
		/// </summary>
		public PublicAppSettingsCondition () : base ("public/app_settings", false)
		{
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
			public float sell_rate;
			public int locker_cost;
			public int locker_increase;
			public int max_locker;
			public int max_bookmark;
			public int lot_paid_cost;
			public int lot_free_cost;
			public int story_max_powers;
			public int story_full_power_cost;
			public int story_increase_power_seconds;
			public int online_max_user;
			public int online_max_user_per_room;

			public Result (WWW www) : base (www)
			{
				
			}
		
			/// <summary>
			/// Each default applies only when the key is missing or null, so client behaviour stays
			/// defined without server settings. For example, the power seconds default is 600,
			/// which is ten minutes per step.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				// Parsing depends on the current culture. A value like "0.1" can fail on locales
				// that use a comma.
				sell_rate = o.GetFloat ("sell_rate", 0.1f);
				locker_cost = o.GetInt ("locker_cost", 1);
				locker_increase = o.GetInt ("locker_increase", 5);
				max_locker = o.GetInt ("max_locker", 200);
				max_bookmark = o.GetInt ("max_bookmark", 100);
				lot_paid_cost = o.GetInt ("lot_paid_cost", 5);
				lot_free_cost = o.GetInt ("lot_free_cost", 100);
				story_max_powers = o.GetInt ("story_max_powers", 5);
				story_full_power_cost = o.GetInt ("story_full_power_cost", 1);
				story_increase_power_seconds = o.GetInt ("story_increase_power_seconds", 600);
				online_max_user = o.GetInt ("online_max_user", 100);
				online_max_user_per_room = o.GetInt ("online_max_user_per_room", 5);
			}
		}
	}
}
