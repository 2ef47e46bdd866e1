using UnityEngine;

/// <summary>
/// Setting of CyberixApi.
/// </summary>
public class CyberixApiSetting : ScriptableObject {
	/// <summary>
	/// Name of Data Class.
	/// </summary>
	public const string NAME = "CyberixSetting";
	/// <summary>
	/// Application UUID.
	/// </summary>
	public string appUuid;
	/// <summary>
	/// Application Secret.
	/// </summary>
	public string appSecret;
}
