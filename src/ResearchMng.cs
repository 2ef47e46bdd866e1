/*
 * ResearchType holds the research keys as string constants, and ResearchMng runs the research
 * screen. Start makes one button per user research row, indexes the buttons by type, and reads the
 * dispatch level into the model. Shop level is the lowest level among all research types except
 * dispatch. CheckShopLevel saves that value and reports achievements when it changes. A purchase
 * goes from button click to point check, then a confirmation dialog carrying its data in opts,
 * then the debit, and finally the updates to the database, button, shop level, background and
 * dispatch level.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Research type.
/// </summary>
public class ResearchType {
    public const string ResearchOven = "ResearchOven";
    public const string ResearchStick = "ResearchStick";
    public const string ResearchFlame = "ResearchFlame";
    /// <summary>
    /// The value "ResearchDispatcher" differs from the constant's name; comparisons and the
    /// localized button title both use the value.
    /// </summary>
    public const string ResearchDispatch = "ResearchDispatcher";
}

/// <summary>
/// Research manager class.
/// </summary>
public class ResearchMng : BaseMng {
    private UResearchTable uResearch;
    private MResearchTable mResearch;

    public UnityEngine.Object lvupEffectPrefab;
    public UIGrid grid;
    private Dictionary<string, ResearchBtn> btnMap = new Dictionary<string, ResearchBtn>();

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
        // db.
        uResearch = new UResearchTable(DB.Instance[C.DB_USER]);
        mResearch = new MResearchTable(DB.Instance[C.DB_MASTER]);

        // data.
        GameModel model = Game.Instance.Model;

        // btn.
        UnityEngine.Object prefab = Resources.Load(ResPath.ResearchBtn);
        // Creates one button per user row; btnMap.Add throws if two rows share a research_type.
        foreach (UResearchTable.Value value in uResearch.Get()) {
            // Button.
            GameObject go = Instantiate(prefab) as GameObject;
            Transform tr = go.transform;
            tr.parent = grid.transform;
            tr.localPosition = Vector3.zero;
            tr.localScale = Vector3.one;

            // ResearchBtn.
            ResearchBtn btn = go.GetComponent<ResearchBtn>();
            btnMap.Add(value.research_type, btn);

            // Must come after btnMap.Add, because UpdateButton returns without doing anything for
            // a type not yet in the map.
            this.UpdateButton(mResearch, value.research_type, value.level);

            // ディスパッチのレベルは別で管理.
            if (value.research_type == ResearchType.ResearchDispatch) {
                // Dispatch level goes to the model directly, since CheckShopLevel leaves dispatch
                // out of the shop level.
                model.SetDispatchLevel(value.level);
            }
        }

        grid.Reposition();
        // Hidden until ChangeModeType switches to Research mode.
        SetActive(false);

        // Syncs the model's shop level with the database at load; the return value is ignored
        // here, so no level-up effect plays on startup, although achievements are reported if the
        // level differs.
        this.CheckShopLevel();
    }

    public void SetActive(bool value) {
        grid.gameObject.SetActive(value);
    }

    /// <summary>
    /// Changes the type of the mode.
    /// </summary>
    /// <param name="newMode">New mode.</param>
    public override void ChangeModeType(ModeType newMode) {
        // The level-up effect's pending ShowMenu would override the new mode.
        CancelInvoke("ShowMenu");
        SetActive(newMode == ModeType.Research);
    }

    /// <summary>
    /// Shows the menu.
    /// </summary>
    private void ShowMenu() {
        SetActive(true);
    }

    /// <summary>
    /// Hides the menu.
    /// </summary>
    private void HideMenu() {
        SetActive(false);
    }

    /// <summary>
    /// Checks the shop level.
    /// </summary>
    /// <returns><c>true</c>, if shop level was checked, <c>false</c> otherwise.</returns>
    private bool CheckShopLevel() {
        // Example: oven 3, stick 2, flame 4, dispatch 1 gives minLevel 2. If no non-dispatch rows
        // exist, int.MaxValue is kept and stored.
        int minLevel = int.MaxValue;
        foreach (UResearchTable.Value v in uResearch.Get()) {
            if (v.research_type == ResearchType.ResearchDispatch) {
                // ディスパッチャーはスルー.
                continue;
            }

            if (minLevel > v.level) {
                minLevel = v.level;
            }
        }

        GameModel model = Game.Instance.Model;
        if (model.ShopLevel != minLevel) {
            model.SetShopLevel(minLevel);

            SocialMng socialMng = SocialMng.Instance;
            // Every threshold up to the new level is reported, not just the newly reached one, so
            // going from 1 to 3 reports both level 2 and level 3.
            if (minLevel >= 2)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV2, 100d);
            if (minLevel >= 3)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV3, 100d);
            if (minLevel >= 4)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV4, 100d);
            if (minLevel >= 5)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV5, 100d);
            if (minLevel >= 6)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV6, 100d);
            if (minLevel >= 7)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV7, 100d);
            if (minLevel >= 8)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV8, 100d);
            if (minLevel >= 9)  socialMng.ReportProgress(C.SOCIAL_AC_SHOPLV9, 100d);
            if (minLevel >= 10) socialMng.ReportProgress(C.SOCIAL_AC_SHOPLVMAX, 100d);

            // Returns true only when the level changed; the purchase handler uses this to start
            // the level-up effect.
            return true;    
        }

        return false;
    }

    /// <summary>
    /// Updates the button.
    /// </summary>
    private void UpdateButton(MResearchTable researchTable, string researchType, int level) {
        int nextLv = level + 1;
        // Looks up the row for the level after the current one; a null result means no further
        // level exists, and the button is shown as maxed.
        MResearchTable.Value mResearchValue = researchTable.GetItem(researchType, nextLv);
        if (!btnMap.ContainsKey(researchType)) {
            return;
        }

        ResearchBtn rBtn = btnMap[researchType];
        if (mResearchValue == null) {
            rBtn.SetMax();
        } else {
            rBtn.Set(researchType, nextLv, mResearchValue.point, OnClick);
        }
    }

    /// <summary>
    /// Setups the success effect.
    /// </summary>
    private void SetupLvUpEffect() {
        // The effect destroys itself after 3 seconds, and the menu is hidden for the same 3
        // seconds before ShowMenu runs; ChangeModeType cancels that pending call.
        GameObject go = Instantiate(lvupEffectPrefab) as GameObject;
        go.AddComponent<DestroyMyself>().Set(3f);
        HideMenu();
        Invoke("ShowMenu", 3f);
    }

    #region EVENTS:
    private void OnClick(string reserchKey, int nextLevel) {
        // Only buttons whose master row existed get this callback, so the row for nextLevel is
        // expected to be present.
        MResearchTable.Value mResearchValue = mResearch.GetItem(reserchKey, nextLevel);

        GameModel model = Game.Instance.Model;
        // This check only decides whether to open the confirmation dialog; the points are taken
        // later in OnPowerUpDialogClick.
        if (model.Point < mResearchValue.point) {
            Dialog.ShowWithLocalize(
                "ShortPointDialog",
                "Close",
                null,
                null
            );
            return;
        }

        Dialog dialog = Dialog.Show(
            string.Format(Localization.Localize("ResearchPowerUpDialog"), mResearchValue.point),
            Localization.Localize("Cancel"),
            Localization.Localize("Yes"),
            OnPowerUpDialogClick
        );
        // opts carries the data into OnPowerUpDialogClick; next_level and point are boxed ints
        // that must be unboxed as (int) there.
        dialog.opts.Add("research_type", reserchKey);
        dialog.opts.Add("next_level", nextLevel);
        dialog.opts.Add("point", mResearchValue.point);
    }

    /// <summary>
    /// Raises the power up dialog click event.
    /// </summary>
    private void OnPowerUpDialogClick(Dialog sender, Dialog.ButtonType buttonType) {
        if (buttonType == Dialog.ButtonType.Positive) {
            string reserchType = sender.opts["research_type"] as string;
            int nextLevel = (int)sender.opts["next_level"];
            int point = (int)sender.opts["point"];

            GameModel model = Game.Instance.Model;
            // Points may have changed while the dialog was open, so the upgrade is applied only
            // when DebitCurrency returns true.
            if (model.DebitCurrency(C.UNIBILL_POINT, point)) {
                // The database is updated first, because UpdateButton and CheckShopLevel both read
                // the new level.
                this.uResearch.UpdateLevel(reserchType, nextLevel);
                this.UpdateButton(mResearch, reserchType, nextLevel);

                if (CheckShopLevel()) {
                    SetupLvUpEffect();
                }

                // 背景の変更.
                BGMng.Instance.UpdateFacilities();

                // ディスパッチの情報.
                if (reserchType == ResearchType.ResearchDispatch) {
                    // Keeps the model's separately tracked dispatch level in step with the
                    // purchase.
                    model.SetDispatchLevel(nextLevel);
                }
            }
        }
    }

    #endregion
}
