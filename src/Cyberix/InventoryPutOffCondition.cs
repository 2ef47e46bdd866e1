using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Inventory put off condition.
	/// </summary>
	public class InventoryPutOffCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.InventoryPutOffCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id.</param>
		/// <param name='product_id'>product id.</param>
		public InventoryPutOffCondition (string user_uuid, string product_id) : base ("inventory/put_off") 
		{
			// Targets a single item by product id, unlike the by-type variant.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("product_id", product_id);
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
			/// No reply fields are read.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
			}
		}
	}
}
