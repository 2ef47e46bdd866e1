/*
 * A Unity component that sends request conditions to the server. Request raises OnStart and starts
 * a coroutine. The coroutine adds platform, language, "v" and, when authentication is set, a
 * token, then sends a POST form or GET URL. When the response arrives, the condition parses it,
 * and either OnError or OnFinished fires, depending on the result's Error. Settings are loaded in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cyberix.Utils;
using Cyberix.Libs;

/// <summary>
/// Request class.
/// </summary>
[AddComponentMenu("Cyberix/CyberixApi")]
public class CyberixApi : MonoBehaviour {
	public delegate void ApiEventHandler(AbstractCondition condition);
	public delegate void ApiEventErrorHandler(AbstractCondition condition);
	/// <summary>
	/// イベントリスナーを登録します.
	/// </summary>
	public event ApiEventHandler OnStart = null;
	public event ApiEventHandler OnFinished = null;
	public event ApiEventErrorHandler OnError = null;
	/// <summary>
	/// App uuid.
	/// </summary>
	public string AppUuid {
		get {
			return apiSetting.appUuid;
		}
	}
	/// <summary>
	/// Current Api Settings.
	/// </summary>
	private CyberixApiSetting apiSetting;

	/// <summary>
	/// Load Current Settings.
	/// </summary>
	private void Awake() {
		LoadCurrentSettings();
	}

	/// <summary>
	/// 通信リクエスト送信.
	/// </summary>
	/// <param name="condition">抽象クラスのリクエスト条件.</param>
	public void Request(AbstractCondition condition) {
		if (OnStart != null) {
			OnStart(condition);
		}
		// OnStart fires synchronously, before anything is sent; OnFinished or OnError fires only
		// after the coroutine resumes in a later frame.
		StartCoroutine(StartRequest(condition));
	}

	/// <summary>
	/// 通信開始をします.
	/// </summary>
	/// <param name="condition">抽象クラスのリクエスト条件.</param>
	/// <returns>何らかの型を返却</returns>
	private IEnumerator StartRequest(AbstractCondition condition) {
		// パラメータを補充
		condition.AppendParam("platform", Application.platform.ToString());
		condition.AppendParam("lang", GetLang());
		condition.AppendParam("v", Cyberix.Utils.DT.UnixTime());

		if (condition.authentication) {
			condition.Param.Add("token", CreateToken(apiSetting.appUuid, apiSetting.appSecret));
		}

		WWW www = null;

		// POSTリクエスト
		if (condition.Post) {
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> post_arg in condition.Param) {
				form.AddField(post_arg.Key, post_arg.Value);
			}
			if (condition.HasAttachedFile) {
				// The attached file is only added to the POST form; the GET branch does not send
				// it.
				form.AddBinaryData("file", condition.AttachedFile, condition.AttachedFileName, condition.AttachedFileMimeType);
			}
			www = new WWW(condition.GetUrl(), form);
		}
		// GET通信リクエスト
		else {
			www = new WWW(condition.GetUrlWithParam());
		}

		// 通信終了待ち
		yield return www;

		// サーバーから返却されたデータをパース
		condition.ParseResult(www);
		// ParseResult reads the response before Dispose releases the WWW, so these two lines must
		// stay in this order.
		www.Dispose();

		// 通信エラー発生時
		if (condition.GetResult<AbstractResult>().Error != ServerErrorCode.None) {
			if (OnError != null) {
				OnError(condition);
			}
		}
		// 正常時
		else if (OnFinished != null) {
			OnFinished(condition);
		}
	}

	/// <summary>
	/// Load Current Settings.
	/// </summary>
	private void LoadCurrentSettings() {
		Object[] settings = Resources.LoadAll(CyberixApiSetting.NAME, typeof(CyberixApiSetting));
		if (settings != null && settings.Length > 0) {
			apiSetting = settings[0] as CyberixApiSetting;
			if (apiSetting == null) {
				Debug.Log("CyberixApiSetting is null");
			}
		}
	}

	/// <summary>
	/// サーバーと通信するための言語コード.
	/// </summary>
	/// <returns>language code.</returns>
	public static string GetLang() {
		switch (Application.systemLanguage) {
		case SystemLanguage.Japanese :
			return "jp";
		}
		// Every language except Japanese maps to "en": Japanese gives "jp", French gives "en".
		return "en";
	}

	private static string CreateToken(string app_uuid, string app_secret) {
		string token = Crypto.Md5(app_uuid + app_secret);
		// For app UUID "abc", the token is "abc$" followed by the 32 hex digits of the MD5 of
		// "abc" joined with the secret.
		return app_uuid + "$" + token;
	}
}
