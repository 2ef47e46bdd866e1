using UnityEngine;

/// <summary>
/// Background (Home) manager: shows each research facility at its current level.
/// </summary>
public class BGMng : MonoBehaviour {
    public static BGMng Instance { get; private set; }

    public UISprite oven;
    public UISprite stick;
    public UISprite flame;
    public UISprite dispatcher;

    void Awake() {
        Instance = this;
    }

    void Start() {
        UpdateFacilities();
    }

    /// <summary>
    /// Shows, for each research type, the facility sprite of its level in u_researches.
    /// </summary>
    public void UpdateFacilities() {
        UResearchTable uResearch = new UResearchTable(DB.Instance[C.DB_USER]);
        foreach (UResearchTable.Value value in uResearch.Get()) {
            UISprite facility = Facility(value.research_type);
            if (facility != null) {
                facility.spriteName = string.Format("{0}-lv{1}", value.research_type, value.level);
            }
        }
    }

    private UISprite Facility(string researchType) {
        switch (researchType) {
        case ResearchType.ResearchOven:
            return oven;
        case ResearchType.ResearchStick:
            return stick;
        case ResearchType.ResearchFlame:
            return flame;
        case ResearchType.ResearchDispatch:
            return dispatcher;
        }
        return null;
    }
}
