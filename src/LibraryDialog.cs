using UnityEngine;

/// <summary>
/// Library dialog class.
/// </summary>
public class LibraryDialog : Dialog {
    public UISprite sprite;
    public UILabel titleLabel;
    public UILabel descLabel;

    /// <summary>
    /// Show dialog
    /// </summary>
    public static LibraryDialog Show(int index, string title, string desc) {
        GameObject dialogObj = UI.Instance.Create(ResPath.LibraryDialog);
        LibraryDialog dialog = dialogObj.GetComponent<LibraryDialog>();
        dialog.Set(null, Localization.Localize("Close"), null, null);
        dialog.Init(index, title, desc);
        return dialog;
    }

    /// <summary>
    /// Init the specified index, title and desc.
    /// </summary>
    public void Init(int index, string title, string desc) {
        // Sprites are named from one, so index 0 shows "no-01".
        sprite.spriteName = string.Format("no-{0:D2}", index+1);
        titleLabel.text = title;
        descLabel.text = desc;
    }
}
