using UnityEngine;
using Cyberix.Libs;
using System.Collections.Generic;


namespace Cyberix
{
	/// <summary>
	/// Message sent messages list condition.
	/// </summary>
	public class MessageSentMessagesListCondition : AbstractCondition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.MessageSentMessagesListCondition"/> class.
		/// </summary>
		/// <param name='user_uuid'>user id</param>
		public MessageSentMessagesListCondition (string user_uuid) : base ("message/sent_messages_list", false) 
		{
			// Fetches messages sent by this user. Unlike the received list, there is no read flag.
			AppendParam ("user_uuid", user_uuid);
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
		/// Message info.
		/// </summary>
		public class MessageInfo 
		{
			public string message_uuid = null;
			public string user_uuid = null;
			public string user_name = null;
			public string message = null;
			public string created_at = null;
			
			/// <summary>
			/// created_at is kept as the raw server string and is not parsed.
			/// </summary>
			public MessageInfo(JsonReader o)
			{
				message_uuid = o.GetString ("message_uuid", null);
				user_uuid = o.GetString ("user_uuid", null);
				user_name = o.GetString ("user_name", null);
				message = o.GetString ("message", null);
				created_at = o.GetString ("created_at", null);
			}
		}
		
		/// <summary>
		/// Returns result
		/// </summary>
		public class Result : AbstractResult
		{
			public List<MessageInfo> messageList = new List<MessageInfo>();

			public Result (WWW www) : base(www)
			{
				
			}
		
			/// <summary>
			/// Entries without a message_uuid are dropped. A missing "list" key throws.
			/// </summary>
			public override void OnParse (JsonReader o)
			{
				List<object> list = o.GetList("list");
				for (int i = 0; i < list.Count; i++) 
				{
					MessageInfo messageInfo = new MessageInfo(new JsonReader(list[i] as Dictionary<string, object>));
					if(messageInfo.message_uuid != null)
					{
						messageList.Add(messageInfo);
					}
				}
			}
		}
	}
}
