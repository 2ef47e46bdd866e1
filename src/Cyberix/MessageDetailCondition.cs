using UnityEngine;
using Cyberix.Libs;

namespace Cyberix
{
	/// <summary>
	/// Message detail condition.
	/// </summary>
	public class MessageDetailCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.MessageDetailCondition"/> class.
		/// </summary>
		/// <param name='message_uuid'>message id</param>
		/// <param name='received'>get the last message or the next message</param>
		public MessageDetailCondition (string message_uuid, bool received) : base ("message/detail", false) 
		{
			AppendParam ("message_uuid", message_uuid);
			// The flag is sent only when true. Leaving it out, rather than sending "0", is how
			// false is expressed.
			if(received)
			{
				AppendParam ("received", "1");
			}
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
			public string message_uuid = null;
			public string user_uuid = null;
			public string message = null;

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Each field is null when the server returns no message.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				message_uuid = o.GetString ("message_uuid", null);
				user_uuid = o.GetString ("user_uuid", null);
				message = o.GetString ("message", null);
			}
		}
	}
}
