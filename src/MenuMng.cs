using UnityEngine;

/// <summary>
/// The menu manager class.
/// </summary>
public class MenuMng : BaseMng {
    public UIGrid grid;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {
        BaseAwake();
        // The menu grid starts hidden until a mode change selects Menu.
        SetActive(false);
    }

    private void SetActive(bool value) {
        grid.gameObject.SetActive(value);
    }

    public override void ChangeModeType(ModeType newMode) {
        SetActive(newMode == ModeType.Menu);
    }
}
