/*
 * Drives the info panel, which shows the first-launch date and total play time, total points,
 * dictionary progress and the social login state. Start reads the first-launch ticks saved in
 * PlayerPrefs and the master item total, then hides the panel. While the panel is active, Update
 * rewrites every label each frame. The owned-entry count is refreshed only when the panel is
 * shown, and ChangeModeType shows it only in Info mode.
 */
using System;
using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;
using UnityEngine;
using Social = UnityEngine.Social;

/// <summary>
/// In game information manager class.
/// </summary>
public class InfoMng : BaseMng {
    private DateTime startDate;
    private UDictionaryTable uDictionary;
    private int itemMax;
    private int itemNum;

    public GameObject rootGO;
    public UILabel dateLabel;
    public UILabel totalSellLabel;
    public UILabel dictLabel;
    public UILabel socialLabel;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {
        BaseAwake();
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start() {
        // The ticks string is the one TitleCtrl writes on first launch; if the key is missing, "0"
        // yields year-1 DateTime, and a non-numeric string makes long.Parse throw.
        long ticks = long.Parse(PlayerPrefs.GetString(C.PP_FIRST_DATE, "0"));
        startDate = new DateTime(ticks);

        MCombineTable mCombine = new MCombineTable(DB.Instance[C.DB_MASTER]);
        // The total from the master combine table is the denominator of the dictionary label.
        itemMax = mCombine.Count(null);

        uDictionary = new UDictionaryTable(DB.Instance[C.DB_USER]);

        // Start runs after Awake, so the panel stays hidden until a mode change calls
        // SetActive(true).
        SetActive(false);
    }

    void Update() {
        // Skips all label work while the panel is hidden.
        if (!rootGO.activeSelf) {
            return;
        }

        GameModel model = Game.Instance.Model;

        TimeSpan span = DateTime.Now - startDate;
        string date = startDate.ToString("yyyy/MM/dd HH:mm:ss");
        // Hours come from TotalHours, so they go past 24: a span of 1 day 2:03:04 shows
        // "26:03:04".
        string playTime = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes,     span.Seconds);
        dateLabel.text = string.Format("{0} ({1})", date, playTime);
        totalSellLabel.text = string.Format("{0}G", model.TotalPoint);
        dictLabel.text = string.Format("{0} / {1}", itemNum, itemMax);
        if (Social.localUser.authenticated) {
            socialLabel.text = Localization.Localize("InfoConnected");
        } else {
            socialLabel.text = Localization.Localize("InfoNotConnected");
        }
    }

    /// <summary>
    /// Sets the active.
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void SetActive(bool value) {
        if (value) {
            // Entries gained while the panel is open are counted only the next time it is shown.
            itemNum = uDictionary.Count(null);
        }
        rootGO.SetActive(value);
    }

    /// <summary>
    /// Changes the type of the mode.
    /// </summary>
    /// <param name="newMode">New mode.</param>
    public override void ChangeModeType(ModeType newMode) {
        SetActive(newMode == ModeType.Info);
    }
}
