using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Build remove interior condition.
	/// </summary>
	public class BuildRemoveInteriorCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.BuildRemoveInteriorCondition"/> class.
		/// </summary>
		/// <param name='inventory_uuid'>inventory id</param>
		public BuildRemoveInteriorCondition (string inventory_uuid) : base ("build/remove_interior") 
		{
			// Removes a placed item, found by its inventory id rather than its product id.
			AppendParam ("inventory_uuid", inventory_uuid);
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
			/// The reply carries no data. Only the base result state matters to callers.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
			}
		}
	}
}
