using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Purchase failed condition.
	/// </summary>
	public class PurchaseFailedCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.PurchaseFailedCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id.</param>
		/// <param name='receipt_data'>receipt data.</param>
		/// <param name='message'>message.</param>
		public PurchaseFailedCondition (string user_uuid, string receipt_data, string message) : base ("purchase/failed") 
		{
			// Reports a failed purchase with its raw receipt and the failure message, both sent
			// unchanged.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("receipt_data", receipt_data);
			AppendParam ("message", message);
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
