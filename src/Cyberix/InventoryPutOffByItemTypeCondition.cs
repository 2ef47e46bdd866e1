using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Inventory put off by item type condition.
	/// </summary>
	public class InventoryPutOffByItemTypeCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.InventoryPutOffByItemTypeCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id.</param>
		/// <param name='item_type'>item type.</param>
		public InventoryPutOffByItemTypeCondition(string user_uuid, string item_type) : base ("inventory/put_off_by_item_type") 
		{
			// Takes off every worn item of the given type for the user in one call.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("item_type", item_type);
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
