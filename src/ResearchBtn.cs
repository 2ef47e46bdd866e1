/*
 * Shows one research upgrade as a button and reports clicks. Set stores the research key and
 * target level, fills the localized title and cost text, and keeps the callback. SetMax shows the
 * maximum-level text and drops the callback, so later clicks only play the sound. OnClick passes
 * the stored key and level to the callback.
 */
using UnityEngine;

/// <summary>
/// Research button class.
/// </summary>
public class ResearchBtn : MonoBehaviour {
    public delegate void ClickHandler(string reserchKey, int level);
    private string reserchKey;
    private int nextLevel;
    private ClickHandler callback;

    public UILabel title;
    public UILabel description;

    public void Set(string aReserchKey, int aNextLevel, int point, ClickHandler aCallback) {
        reserchKey = aReserchKey;
        nextLevel = aNextLevel;

        title.text = Localization.Localize(reserchKey);
        // The localized format gets {0} = next level and {1} = point cost.
        description.text = string.Format(
            Localization.Localize("ResearchButton"), nextLevel, point
        );
        callback = aCallback;
    }

    public void SetMax() {
        title.text = Localization.Localize("ResearchMax");
        description.text = Localization.Localize("ResearchMaxDesc");
        // With the callback cleared, OnClick skips the call, so the button cannot start another
        // upgrade.
        callback = null;
    }

    //EVENT:
    private void OnClick() {
        // Guards against a maxed button or one that Set has not filled.
        if (callback != null) {
            callback(reserchKey, nextLevel);
        }
        Sound.Instance.PlaySE(ResPath.SE_BTN, Vector3.zero);
    }
}
