using UnityEngine;

/// <summary>
/// ゲームデータ. Points are the Unibill currency balances.
/// </summary>
public class GameModel {
    public int ShopLevel { get; private set; }
    public int DispatchLevel { get; private set; }

    public bool UsingSocial {
        get { return PlayerPrefs.GetInt(C.PP_USING_SOCIAL, C.FALSE) == C.TRUE; }
        set {
            PlayerPrefs.SetInt(C.PP_USING_SOCIAL, value ? C.TRUE : C.FALSE);
            PlayerPrefs.Save();
        }
    }

    public int Point {
        get { return (int)Unibiller.GetCurrencyBalance(C.UNIBILL_POINT); }
    }

    public int TotalPoint {
        get { return (int)Unibiller.GetCurrencyBalance(C.UNIBILL_TOTAL_POINT); }
    }

    /// <summary>
    /// False, with nothing debited, when the balance is short.
    /// </summary>
    public bool DebitCurrency(string currencyId, int amount) {
        return Unibiller.DebitBalance(currencyId, amount);
    }

    public void SetShopLevel(int level) {
        ShopLevel = level;
    }

    public void SetDispatchLevel(int level) {
        DispatchLevel = level;
    }
}
