/*
 * Initialises Facebook on wake and posts a screenshot of the whole screen as a PNG to the user's
 * photos. PostPhoto captures the pixels first, then either posts at once or logs in with
 * publish_actions and posts only when the user is logged in afterwards. OnPosted logs either the
 * error or the answer text.
 */
using UnityEngine;

/// <summary>
/// Facebook manager.
/// </summary>
public class FBMng : MonoBehaviour {
    public static FBMng Instance { get; private set; }

    void Awake() {
        Instance = this;
        FB.Init(OnInitComplete);
    }

    /// <summary>
    /// Takes a picture of the screen and posts it as PNG, logging in first when needed.
    /// </summary>
    public void PostPhoto() {
        Texture2D tex = new Texture2D(Screen.width, Screen.height);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        byte[] png = tex.EncodeToPNG();

        if (FB.IsLoggedIn) {
            Post(png);
        } else {
            FB.Login("publish_actions", (FBResult result) => {
                // A login that fails or is cancelled drops the captured image without posting it.
                if (FB.IsLoggedIn) {
                    Post(png);
                }
            });
        }
    }

    private void Post(byte[] png) {
        WWWForm form = new WWWForm();
        form.AddBinaryData("image", png, "Screenshot.png", "image/png");
        FB.API("me/photos", Facebook.HttpMethod.POST, OnPosted, form);
    }

    //EVENT:
    private void OnInitComplete() {
        Debug.Log("FB initialized");
    }

    private void OnPosted(FBResult result) {
        Debug.Log(result.Error != null ? "Photo post failed: " + result.Error : "Photo posted: " + result.Text);
    }
}
