/*
 * Wraps Unity's Social API on top of Google Play Games. It keeps a singleton and a table from game
 * keys to platform-specific IDs. Start activates the platform and logs in if the game model allows
 * social use, and a successful login turns that flag on. Score and progress reports are dropped
 * when the user is not logged in or the key was never registered. The show methods only start a
 * login when needed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Socialメソッドの管理
/// </summary>
public class SocialMng : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so the last SocialMng to wake is the one reachable here.
	/// </summary>
	public static SocialMng Instance {get; private set;}

	private Dictionary<string, MappingInfo> map = new Dictionary<string, MappingInfo>();

	/// <summary>
	/// Awake関数
	/// </summary>
	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Start関数
	/// </summary>
	private void Start()
	{
		// Activation happens on every start, whether or not social use is enabled.
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = Debug.isDebugBuild;
		GooglePlayGames.PlayGamesPlatform.Activate();

		// 使用する設定になっている場合はソーシャルをアクティベートする
		if (Game.Instance.Model.UsingSocial)
		{
			// ソーシャルにログイン
			// 未ログイン時はAchievement、Leaderboardの呼び出し時に行う
			Social.localUser.Authenticate(OnLogin);
		}
	}

	/// <summary>
	/// キーと対応情報の追加
	/// </summary>
	public void AddMappingID(string key, string googleID, string appleID)
	{
		// Registering the same key twice throws.
		map.Add (key, new MappingInfo(key, googleID, appleID));
	}

	/// <summary>
	/// Achievement情報表示
	/// </summary>
	public void ShowAchievementsUI()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			// If the user is not logged in, this only starts a login, and the UI is not shown
			// until the next call.
			Social.localUser.Authenticate(OnLogin);
		}
	}

	/// <summary>
	/// Leaderboard情報表示
	/// </summary>
	public void ShowLeaderboardUI()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			Social.localUser.Authenticate(OnLogin);
		}
	}

	/// <summary>
	/// Leaderboard スコア送信
	/// </summary>
	public void ReportScore(string key, long score)
	{
		// The report is skipped, without a callback, if the user is logged out or the key is
		// unknown.
		if (!CheckAuthenticatedAndMappingKey(key))
		{
			return;
		}

		// The key is turned into the platform's ID, which was chosen when the key was added.
		Social.ReportScore(score, map[key].SocialID, (bool success) =>
			{
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
	}

	/// <summary>
	/// Achievement 進捗送信
	/// </summary>
	public void ReportProgress(string key, double progress)
	{
		if (!CheckAuthenticatedAndMappingKey(key))
		{
			return;
		}

		Social.ReportProgress(map[key].SocialID, progress, (bool success) 
			=> {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
	}

	/// <summary>
	/// ソーシャルにログインしてるかとキーの存在をチェックする
	/// </summary>
	private bool CheckAuthenticatedAndMappingKey(string key)
	{
		if (!Social.localUser.authenticated)
		{
			return false;
		}

		if (!map.ContainsKey(key))
		{
			// Only an unknown key logs; being logged out returns false without a message.
			Debug.LogWarning("This key is not exists.");
			return false;
		}

		return true;
	}

	/// <summary>
	/// ソーシャルログイン時の処理
	/// </summary>
	private void OnLogin(bool success)
	{
		if (success)
		{
			// A failed login leaves the flag as it was.
			Game.Instance.Model.UsingSocial = true;
		}
	}

	/// <summary>
	/// マッピング情報
	/// </summary>
	private class MappingInfo
	{
		public string Key {get; private set;}
		public string SocialID {get; private set;}

		public MappingInfo(string key, string googleID, string appleID)
		{
			Key = key;

			// Android takes the Google ID, and every other platform takes the Apple ID.
			if (Application.platform == RuntimePlatform.Android)
			{
				SocialID = googleID;
			}
			else
			{
				SocialID = appleID;
			}
		}

	}
}
