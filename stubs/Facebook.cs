// Stand-in for the Facebook SDK, a plain stand-in (sign-in and sharing are not rebuilt): init and login succeed,
// and a photo post writes the posted image to persistentDataPath/Facebook/photo-<n>.png.
using System;
using System.IO;
using UnityEngine;

namespace Facebook
{
	/// <summary>
	/// Method of a Graph API call.
	/// </summary>
	public enum HttpMethod { GET, POST }
}

/// <summary>
/// Answer of a call: Text on success, Error on failure.
/// </summary>
public class FBResult
{
	/// <summary>Body of the answer.</summary>
	public string Text;
	/// <summary>Error message, null on success.</summary>
	public string Error;
}

/// <summary>
/// Init, login and the photo post.
/// </summary>
public static class FB
{
	/// <summary>True after Init.</summary>
	public static bool IsInitialized { get; private set; }
	/// <summary>True after Login.</summary>
	public static bool IsLoggedIn { get; private set; }

	/// <summary>
	/// Initialises the SDK and calls back.
	/// </summary>
	public static void Init(Action onInitComplete)
	{
		IsInitialized = true;
		onInitComplete();
	}

	/// <summary>
	/// Logs in and answers {"logged_in":true}.
	/// </summary>
	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		callback(new FBResult { Text = "{\"logged_in\":true}" });
	}

	/// <summary>
	/// Posts the form's file as a photo (the game's only call, "me/photos" by POST): writes it to
	/// persistentDataPath/Facebook/photo-n.png and answers {"id":"n"}; answers Error when not logged in.
	/// </summary>
	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm formData)
	{
		if (!IsLoggedIn)
		{
			callback(new FBResult { Error = "not logged in" });
			return;
		}
		string dir = Path.Combine(Application.persistentDataPath, "Facebook");
		Directory.CreateDirectory(dir);
		int n = Directory.GetFiles(dir, "photo-*.png").Length + 1;
		string file = Path.Combine(dir, "photo-" + n + ".png");
		File.WriteAllBytes(file, formData.files[0].Item2);
		Console.WriteLine("Facebook: photo written to " + file);
		callback(new FBResult { Text = "{\"id\":\"" + n + "\"}" });
	}
}
