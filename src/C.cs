/*
 * Gathers the program's shared constants as const fields: 1/0 flags, PlayerPrefs and social key
 * strings, database file names with versions, currency names, costs and Twitter credentials. The
 * UNIBILL_USE symbol set here reaches only this file, since C# preprocessor symbols are
 * file-scoped.
 */
#define UNIBILL_USE
//
// 定数
// PP = PlayerPrefs keys
//
public class C {

	public const int TRUE = 1;
	public const int FALSE = 0;

	// PlayerPrefsKeys
	public const string PP_USING_SOCIAL = "PP_USING_SOCIAL";
	public const string PP_TUTORIAL = "PP_TUTORIAL";
	public const string PP_FIRST_START = "PP_FIRST_START";
	public const string PP_FIRST_DATE = "PP_FIRST_DATE";
	public const string SOCIAL_LB_SCORE = "SOCIAL_LB_SCORE";
	public const string SOCIAL_AC_SHOPLV2 = "SOCIAL_AC_SHOPLV2";
	public const string SOCIAL_AC_SHOPLV3 = "SOCIAL_AC_SHOPLV3";
	public const string SOCIAL_AC_SHOPLV4 = "SOCIAL_AC_SHOPLV4";
	public const string SOCIAL_AC_SHOPLV5 = "SOCIAL_AC_SHOPLV5";
	public const string SOCIAL_AC_SHOPLV6 = "SOCIAL_AC_SHOPLV6";
	public const string SOCIAL_AC_SHOPLV7 = "SOCIAL_AC_SHOPLV7";
	public const string SOCIAL_AC_SHOPLV8 = "SOCIAL_AC_SHOPLV8";
	public const string SOCIAL_AC_SHOPLV9 = "SOCIAL_AC_SHOPLV9";
	public const string SOCIAL_AC_SHOPLVMAX = "SOCIAL_AC_SHOPLVMAX";

	public const int EXPIRE_DAYS = 3;

	public const string UNITY_VERSION = "4.3";

	// 量産関連
	public const int COMBINE_COST = 1;

	// 錬金関連
	public const int DISPATCH_COST = 1;
	/// <summary>
	/// A fraction rather than a percent, so 0.1f means ten percent.
	/// </summary>
	public const float DISPATCH_UPGRADE_RATE = 0.1f;

	// システム
	public const string DB_MASTER = "db-m.db";
	/// <summary>
	/// Const values are compiled into each place that reads them, so code using these versions sees
	/// a new number only after it is rebuilt.
	/// </summary>
	public const int DB_MASTER_VERSION = 13; // 更新時に変更する
	public const string DB_USER = "db-u.db";
	public const int DB_USER_VERSION = 1; // 更新時に変更する
	public const string UNIBILL_GEM = "gem";
	public const string UNIBILL_POINT = "point";
	public const string UNIBILL_TOTAL_POINT = "total-point";

	// Twitter
	public const string TWITTER_CONSUMER_KEY = "YOUR_TWITTER_CONSUMER_KEY";
	public const string TWITTER_CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";
}
