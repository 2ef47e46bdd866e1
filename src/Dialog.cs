using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dialog class: a message with a negative and a positive button.
/// </summary>
public class Dialog : MonoBehaviour {
    public enum ButtonType { Negative, Positive }
    public delegate void ClickHandler(Dialog sender, ButtonType type);

    /// <summary>
    /// Values the caller carries to its handler.
    /// </summary>
    public Dictionary<string, object> opts = new Dictionary<string, object>();

    public UILabel messageLabel;
    public GameObject negativeButton;
    public UILabel negativeLabel;
    public GameObject positiveButton;
    public UILabel positiveLabel;

    private ClickHandler handler;

    /// <summary>
    /// Show dialog
    /// </summary>
    public static Dialog Show(string message, string negative, string positive, ClickHandler handler) {
        GameObject dialogObj = UI.Instance.Create(ResPath.Dialog);
        Dialog dialog = dialogObj.GetComponent<Dialog>();
        dialog.Set(message, negative, positive, handler);
        return dialog;
    }

    /// <summary>
    /// Show dialog with the localized texts of the keys; a null key stays null.
    /// </summary>
    public static Dialog ShowWithLocalize(string messageKey, string negativeKey, string positiveKey, ClickHandler handler) {
        return Show(Localize(messageKey), Localize(negativeKey), Localize(positiveKey), handler);
    }

    private static string Localize(string key) {
        return key == null ? null : Localization.Localize(key);
    }

    /// <summary>
    /// Sets the message and the button labels; a button whose text is null is hidden.
    /// </summary>
    public void Set(string message, string negative, string positive, ClickHandler aHandler) {
        messageLabel.text = message;
        negativeLabel.text = negative;
        negativeButton.SetActive(negative != null);
        positiveLabel.text = positive;
        positiveButton.SetActive(positive != null);
        handler = aHandler;
    }

    //EVENT:
    private void OnNegativeClick() {
        Close(ButtonType.Negative);
    }

    private void OnPositiveClick() {
        Close(ButtonType.Positive);
    }

    private void Close(ButtonType type) {
        if (handler != null) {
            handler(this, type);
        }
        Destroy(gameObject);
    }
}
