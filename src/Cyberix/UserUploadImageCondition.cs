/*
 * Uploads PNG bytes as the user's image by passing the user UUID, the bytes and "image/png" to
 * AttachFile. The reply has no fields.
 */
using UnityEngine;
using Cyberix.Libs;

namespace Cyberix {
	/// <summary>
	/// ユーザー画像アップロード.
	/// </summary>
	public class UserUploadImageCondition : AbstractCondition {
		public UserUploadImageCondition(string user_uuid, byte[] png) : base("user/upload_image", true) {
			AppendParam("user_uuid", user_uuid);
			AttachFile(user_uuid, png, "image/png");
		}

		protected override AbstractResult OnResult(WWW www) {
			return new Result(www);
		}

		public class Result : AbstractResult {

			public Result(WWW www) : base(www) {
				// None
			}

			public override void OnParse (JsonReader o) {
			}
		}
	}
}
