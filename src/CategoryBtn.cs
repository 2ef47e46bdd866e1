/*
 * Category button that shows a given sprite and reports its item type to a callback when clicked.
 * Set must run after Awake, since Awake finds the sprite.
 */
using UnityEngine;

public class CategoryBtn : MonoBehaviour 
{
	public string ItemType {get; private set;}
	private UISprite sprite;
	public delegate void ClickHandler(string ItemType);
	private CategoryBtn.ClickHandler Callback;


	private void Awake()
	{
		sprite = GetComponentInChildren<UISprite>();
	}

	public void Set(string spriteName, string itemType, CategoryBtn.ClickHandler callback)
	{
		sprite.spriteName = spriteName;
		this.ItemType = itemType;
		Callback = callback;
	}
	
	private void OnClick()
	{
		// The callback is optional, but the button sound plays on every click either way.
		if (Callback != null)
		{
			Callback(ItemType);
		}
	    Sound.Instance.PlaySE(ResPath.SE_BTN, Vector3.zero);
	}
}
