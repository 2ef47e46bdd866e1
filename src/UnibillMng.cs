using UnityEngine;

/// <summary>
/// Unibill (store purchases) manager.
/// </summary>
public class UnibillMng : MonoBehaviour {
    public static UnibillMng Instance { get; private set; }

    void Awake() {
        Instance = this;
        Unibiller.Initialise();
    }

    /// <summary>
    /// Asks the store to buy the item.
    /// </summary>
    public void Purchase(string id) {
        Unibiller.initiatePurchase(id);
    }
}
