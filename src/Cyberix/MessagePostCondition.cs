using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Message post condition.
	/// </summary>
	public class MessagePostCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.MessagePostCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id</param>
		/// <param name='friend_uuid'>friend id</param>
		/// <param name='message'>message</param>
		public MessagePostCondition (string user_uuid, string friend_uuid, string message) : base ("message/post") 
		{
			// The message text is sent as given, with no length or empty check.
			AppendParam ("user_uuid", user_uuid);
			AppendParam ("friend_uuid", friend_uuid);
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
