/*
 * Fills and runs the shop screen, which has one grid of store gem products and one of virtual
 * items the user does not yet own. ChangeModeType shows the grid for Gem or Shop mode and hides
 * the whole screen otherwise. Clicking a gem starts a store purchase, and a static handler shows a
 * dialog when it completes. Buying a virtual item checks ownership and points, asks for
 * confirmation, debits the points, adds the item to the user table, and removes its button.
 */
using System;
using UnityEngine;

/// <summary>
/// Shop manager class.
/// </summary>
public class ShopMng : BaseMng {
    public GameObject shop;
    public UIScrollView gemScrollView;
    public UIScrollView shopScrollView;

    private UIGrid gemGrid;
    private UIGrid shopGrid;

    //EVENT:

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {
        BaseAwake();
        // Each grid is the first UIGrid found under its scroll view; Awake runs before Start, so
        // both are ready when buttons are added.
        gemGrid = gemScrollView.GetComponentInChildren<UIGrid>();
        shopGrid = shopScrollView.GetComponentInChildren<UIGrid>();
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start() {
        UnityEngine.Object shopBtn = Resources.Load(ResPath.ShopBtn);

        // gem.
        foreach (PurchasableItem item in Unibiller.AllPurchasableItems) {
            // Gem buttons get price 0 and an empty item type; their displayed price comes from the
            // store's localized string.
            GameObject go = Utils.Instantiate(shopBtn, gemGrid.transform);
            ShopBtn scr = go.GetComponent<ShopBtn>();
            scr.Set(
                ShopBtn.ContentType.Real,
                item.Id, 
                string.Empty,
                false,
                0,
                item.localizedTitle,
                item.localizedPriceString,
                item.localizedDescription,
                OnClick
            );
        }

        // shop.
        UClotehsTable uClotehsTable = new UClotehsTable(DB.Instance[C.DB_USER]);
        MShopTable mShopTable = new MShopTable(DB.Instance[C.DB_MASTER]);
        // Owned products are skipped, so the grid lists only items that can still be bought.
        foreach (MShopTable.Value item in mShopTable.Get().Values) {
            if (uClotehsTable.IsExists(item.product_id)) {
                continue;
            }

            GameObject go = Utils.Instantiate(shopBtn, shopGrid.transform);
            ShopBtn scr = go.GetComponent<ShopBtn>();
            scr.Set(
                ShopBtn.ContentType.Virtual,
                item.product_id,
                item.item_type,
                item.consumable,
                item.price,
                item.title,
                string.Format(Localization.Localize("ShopItemPrice"), item.price),
                item.title,
                OnClick
            );
        }

        // Added once however often Start runs: the earlier scene's handler is the same static method.
        Unibiller.onPurchaseComplete -= OnGemBought;
        Unibiller.onPurchaseComplete += OnGemBought;

        // Lays out the buttons that were just instantiated into each grid.
        gemGrid.Reposition();
        shopGrid.Reposition();

        SetActive(false);
    }

    public void SetActive(bool value) {
        shop.gameObject.SetActive(value);
        if (value) {
            // Only the item scroll view is reset when the shop opens; the gem view keeps its
            // position.
            shopScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Changes the type of the mode.
    /// </summary>
    /// <param name="newMode">New mode.</param>
    public override void ChangeModeType(ModeType newMode) {
        // Any mode other than Gem or Shop hides both grids.
        switch (newMode) {
        case ModeType.Gem:
            gemGrid.gameObject.SetActive(true);
            shopGrid.gameObject.SetActive(false);
            break;
        case ModeType.Shop:
            gemGrid.gameObject.SetActive(false);
            shopGrid.gameObject.SetActive(true);
            break;
        default:
            gemGrid.gameObject.SetActive(false);
            shopGrid.gameObject.SetActive(false);
            break;
        }
        // The shop root is active only in Gem or Shop mode.
        SetActive(newMode == ModeType.Gem || newMode == ModeType.Shop);
    }

    #region EVENTS:
    private void OnClick(ShopBtn sender) {
        UClotehsTable uClotehsTbl = new UClotehsTable(DB.Instance[C.DB_USER]);
        switch (sender.Type) {
        case ShopBtn.ContentType.Real:
            // The store purchase is handed off here; on completion Unibiller raises
            // onPurchaseComplete, which calls OnGemBought.
            UnibillMng.Instance.Purchase(sender.ID);
            break;
        case ShopBtn.ContentType.Virtual:
            // The item may already be owned, so the user table is checked again at click time.
            if (uClotehsTbl.IsExists(sender.ID)) {
                Debug.Log("You alread have this item.");
                break;
            }

            // 支払い.
            if (Game.Instance.Model.Point < sender.Price) {
                // Not enough points: a dialog names the item and the purchase stops.
                Dialog.Show(
                    string.Format(Localization.Localize("ShopShortPointDialog"), sender.Title),
                    Localization.Localize("Close"),
                    null,
                    null
                );
                break;
            }

            Dialog dialog = Dialog.Show(
                string.Format(Localization.Localize("ShopItemBuyDialog"), sender.Title),
                Localization.Localize("Cancel"),
                Localization.Localize("Yes"),
                OnBuyDialogClick
            );
            // The indexer overwrites existing keys; OnBuyDialogClick reads these back with
            // matching casts, and "go" holds the button to remove.
            dialog.opts["id"] = sender.ID;
            dialog.opts["item_type"] = sender.ItemType;
            dialog.opts["consumable"] = sender.Consumable; 
            dialog.opts["price"] = sender.Price;
            dialog.opts["title"] = sender.Title;
            dialog.opts["go"] = sender.gameObject;

            break;
        }
    }

    /// <summary>
    /// Raises the dialog click event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="buttonType"></param>
    private void OnBuyDialogClick(Dialog sender, Dialog.ButtonType buttonType) {
        if (buttonType == Dialog.ButtonType.Positive) {
            string id = sender.opts["id"] as string;
            string itemType = sender.opts["item_type"] as string;
            bool consumable = (bool)sender.opts["consumable"];
            int price = (int)sender.opts["price"];
            // Points are debited again at confirmation, since the balance may have changed since
            // the click; nothing is added if the debit fails.
            if (Game.Instance.Model.DebitCurrency(C.UNIBILL_POINT, price)) {
                UClotehsTable uClotehsTbl = new UClotehsTable(DB.Instance[C.DB_USER]);
                // Records ownership, so Start will skip this product the next time it builds the
                // grid.
                uClotehsTbl.Add(itemType, id, consumable);

                Dialog.Show(
                    string.Format(Localization.Localize("ShopItemBoughtDialog"), sender.opts["title"] as string),
                    Localization.Localize("Close"),
                    null,
                    null
                );

                GameObject go = sender.opts["go"] as GameObject;
                // DestroyImmediate removes the button now; Destroy would wait until the end of the
                // frame, and Reposition would still lay it out.
                DestroyImmediate(go);
                shopGrid.Reposition();
           }
        }
    }

    /// <summary>
    /// Being static, it is the same delegate for every ShopMng instance, so the -= in Start removes
    /// one added earlier.
    /// </summary>
    private static void OnGemBought(PurchasableItem obj) {
        Dialog.ShowWithLocalize("ShopGemBoughtDialog", "Close", null, null);
    }
    #endregion
}
