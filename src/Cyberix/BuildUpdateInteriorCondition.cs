using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Build update interior condition.
	/// </summary>
	public class BuildUpdateInteriorCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.BuildUpdateInteriorCondition"/> class.
		/// </summary>
		/// <param name='inventory_uuid'>inventory id</param>
		/// <param name='x'>x.</param>
		/// <param name='y'>y.</param>
		/// <param name='z'>z.</param>
		/// <param name='angle'>angle.</param>
		public BuildUpdateInteriorCondition (string inventory_uuid, int x, int y, int z, int angle) : base ("build/update_interior") 
		{
			// Moves or rotates an existing placed item. All four values are sent even when only
			// one changed.
			AppendParam ("inventory_uuid", inventory_uuid);
			AppendParam ("x", x);
			AppendParam ("y", y);
			AppendParam ("z", z);
			AppendParam ("angle", angle);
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
			/// No payload is read. Success is judged by the base result alone.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
			}
		}
	}
}
