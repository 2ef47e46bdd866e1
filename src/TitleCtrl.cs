/*
 * Runs the title scene. On the first launch, or when either first-launch key is missing, it writes
 * the first-start flag and the current time. After 1.5 seconds it switches to Home if the tutorial
 * key exists and to Tutorial otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Title Logic.
/// </summary>
public class TitleCtrl : GameBehaviour { 
    /// <summary>
    /// PlayerPrefs stores ints, not bools, so flags are written as 1 and 0.
    /// </summary>
    private const int TRUE = 1;
    private const int FALSE = 0;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {
        BaseAwake();
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start() {
        // If either key is missing both are rewritten, so losing only the date also resets the
        // start flag and records a new first-launch time.
        if (!PlayerPrefs.HasKey(C.PP_FIRST_START) || !PlayerPrefs.HasKey(C.PP_FIRST_DATE)) {
            PlayerPrefs.SetInt(C.PP_FIRST_START, FALSE); 
            // PlayerPrefs has no long setter, so the ticks are saved as a string and parsed back
            // with long.Parse in InfoMng and TestCtrl.
            PlayerPrefs.SetString(C.PP_FIRST_DATE, DateTime.Now.Ticks.ToString());
            PlayerPrefs.Save();

            Debug.Log("First login");
        }

        // Invoke calls GameStart by name, so renaming that method stops the scene change.
        Invoke("GameStart", 1.5f);
    }

    /// <summary>
    /// Game the start.
    /// </summary>
    private void GameStart() {
        // Only the key's presence is checked, not its stored value.
        if (PlayerPrefs.HasKey(C.PP_TUTORIAL)) {
            Game.Instance.ChangeScene(SceneType.Home);
        } else {
            Game.Instance.ChangeScene(SceneType.Tutorial);
        }
    }
}
