// Stand-in for the Unibill billing plug-in, a plain stand-in (billing is not rebuilt): the store list comes from
// Resources/unibillInventory.json, a purchase answers unpaid, and virtual currencies are kept in PlayerPrefs.
using System;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// An item of the store list.
/// </summary>
public class PurchasableItem
{
	/// <summary>Store id of the item.</summary>
	public string Id { get; internal set; }
	/// <summary>Title shown in the shop.</summary>
	public string localizedTitle { get; internal set; }
	/// <summary>Price as the store shows it.</summary>
	public string localizedPriceString { get; internal set; }
	/// <summary>Description shown in the shop.</summary>
	public string localizedDescription { get; internal set; }

	internal string currency;
	internal decimal amount;
}

/// <summary>
/// Store list, purchases (unpaid) and virtual currency balances.
/// </summary>
public static class Unibiller
{
	/// <summary>
	/// When true, a purchase is paid: it credits the pack's currency and raises onPurchaseComplete.
	/// Only a test's own call sets it; nothing in the program does.
	/// </summary>
	public static bool AnswerPaid;

	/// <summary>Raised when a purchase is paid.</summary>
	public static event Action<PurchasableItem> onPurchaseComplete;
	/// <summary>Raised when a purchase is not paid.</summary>
	public static event Action<PurchasableItem> onPurchaseFailed;

	/// <summary>The store list read by Initialise.</summary>
	public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

	/// <summary>
	/// Reads the store list from Resources/unibillInventory (a JSON array of items).
	/// </summary>
	public static void Initialise()
	{
		TextAsset asset = Resources.Load("unibillInventory") as TextAsset;
		using (JsonDocument doc = JsonDocument.Parse(asset.text))
		{
			var items = new PurchasableItem[doc.RootElement.GetArrayLength()];
			int i = 0;
			foreach (JsonElement e in doc.RootElement.EnumerateArray())
			{
				items[i++] = new PurchasableItem
				{
					Id = e.GetProperty("id").GetString(),
					localizedTitle = e.GetProperty("localizedTitle").GetString(),
					localizedPriceString = e.GetProperty("localizedPriceString").GetString(),
					localizedDescription = e.GetProperty("localizedDescription").GetString(),
					currency = e.GetProperty("currency").GetString(),
					amount = e.GetProperty("amount").GetDecimal(),
				};
			}
			AllPurchasableItems = items;
		}
	}

	/// <summary>
	/// Buys the item: unpaid (raises onPurchaseFailed) unless AnswerPaid is set.
	/// </summary>
	public static void initiatePurchase(string purchasableId)
	{
		PurchasableItem item = Array.Find(AllPurchasableItems, p => p.Id == purchasableId);
		if (!AnswerPaid)
		{
			Console.WriteLine("Unibill: the purchase of " + purchasableId + " was not paid");
			if (onPurchaseFailed != null) onPurchaseFailed(item);
			return;
		}
		CreditBalance(item.currency, item.amount);
		Console.WriteLine("Unibill: the purchase of " + purchasableId + " was paid");
		if (onPurchaseComplete != null) onPurchaseComplete(item);
	}

	/// <summary>
	/// Balance of a virtual currency, kept in PlayerPrefs under "UNIBILL_" + currencyId.
	/// </summary>
	public static decimal GetCurrencyBalance(string currencyId)
	{
		return decimal.Parse(PlayerPrefs.GetString("UNIBILL_" + currencyId, "0"), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Adds the amount to the balance.
	/// </summary>
	public static void CreditBalance(string currencyId, decimal amount)
	{
		SetBalance(currencyId, GetCurrencyBalance(currencyId) + amount);
	}

	/// <summary>
	/// Takes the amount from the balance; false, with nothing changed, when the balance is short.
	/// </summary>
	public static bool DebitBalance(string currencyId, decimal amount)
	{
		decimal balance = GetCurrencyBalance(currencyId);
		if (balance < amount) return false;
		SetBalance(currencyId, balance - amount);
		return true;
	}

	private static void SetBalance(string currencyId, decimal balance)
	{
		PlayerPrefs.SetString("UNIBILL_" + currencyId, balance.ToString(CultureInfo.InvariantCulture));
	}
}
