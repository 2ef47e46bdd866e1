/*
 * Holds one shop entry and reports clicks on it. Set stores the purchase data in read-only
 * properties for the click handler, fills the labels, and picks a sprite. Real entries use the
 * "gem" sprite and virtual entries use their id as the sprite name. OnClick passes the button
 * itself to the stored callback.
 */
using UnityEngine;

public class ShopBtn : MonoBehaviour {
    /// <summary>
    /// ShopMng creates Real entries from Unibiller's store items and Virtual entries from the
    /// master shop table.
    /// </summary>
    public enum ContentType { Real, Virtual }
    public delegate void ClickHandler(ShopBtn sender);

    public UISprite itemSprite;
    public UILabel titleLabel;
    public UILabel priceLabel;
    public UILabel descLabel;

    public ContentType Type { get; private set; }
    public string ID { get; private set; }
    public string ItemType { get; private set; }
    public bool Consumable { get; private set;}
    public int Price { get; private set; }
    public string Title { get; private set; }

    public ClickHandler Callback { get; private set; }

    /// <summary>
    /// Sets the content, labels and click callback of the button.
    /// </summary>
    public void Set(
        ContentType contentType,
        string id,
        string itemType,
        bool consumable,
        int price,
        string title,
        string priceStr,
        string desc,
        ClickHandler callback
    ) {
        Type = contentType;
        ID = id;
        ItemType = itemType;
        Consumable = consumable;
        Price = price;
        Title = title;
        Callback = callback;

        switch (contentType) {
        case ContentType.Real:
            itemSprite.spriteName = "gem";
            break;
        case ContentType.Virtual:
            // The product id must match a sprite name in the atlas.
            itemSprite.spriteName = id;
            break;
        }
        titleLabel.text = Title;
        // priceStr is only display text; Price holds the value that ShopMng checks and debits.
        priceLabel.text = priceStr;
        descLabel.text = desc;
    }

    //EVENT:
    private void OnClick() {
        // A null callback leaves only the click sound.
        if (Callback != null) {
            Callback(this);
        }
        Sound.Instance.PlaySE(ResPath.SE_BTN, Vector3.zero);
    }
}
