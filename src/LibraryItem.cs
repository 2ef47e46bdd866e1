using System;
using UnityEngine;

/// <summary>
/// Library item class.
/// </summary>
public class LibraryItem : MonoBehaviour {
    public delegate void ClickHandler(LibraryItem sender);

    private bool open;
    private ClickHandler callback;
    public UISprite sprite;
    public UILabel label;

    /// <summary>
    /// Gets the index.
    /// </summary>
    /// <value>The index.</value>
    public int Index {
        get;
        private set;
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="LibraryItem"/> is open.
    /// </summary>
    /// <value><c>true</c> if open; otherwise, <c>false</c>.</value>
    public bool Open {
        get; 
        private set;
    }

    /// <summary>
    /// Gets the combine.
    /// </summary>
    /// <value>The combine.</value>
    public int CombineID {
        get; 
        private set;
    }

    /// <summary>
    /// Set the specified index, open, combineID and aCallback.
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="open">If set to <c>true</c> open.</param>
    /// <param name="combineID">Combine.</param>
    /// <param name="aCallback">A callback.</param>
    public void Set(
        int index, 
        bool open, 
        int combineID,
        ClickHandler aCallback
    ) {
        this.Index = index;
        this.Open = open;
        this.CombineID = combineID;
        this.callback = aCallback;

        // Locked items keep their sprite but are tinted black as a silhouette.
        sprite.color = (Open) ? Color.white : Color.black;
        sprite.spriteName = string.Format("no-{0:D2}", index + 1);
        // The label number matches the sprite number; index 4 shows "No. 05".
        label.text = string.Format("No. {0:D2}", index + 1);
    }

    //EVENT:
    private void OnClick() {
        // The callback is called without a null check, so Set must run before the item can be
        // clicked.
        callback(this);
        Sound.Instance.PlaySE(ResPath.SE_BTN, Vector3.zero);
    }
}
