/*
 * Keeps the player's gold, meritorious points, nitro and shock counts, and lifetime purchase
 * totals in static fields. They are loaded from separate PlayerPrefs integer keys when the class
 * is first used and written back only by SaveToPreference.
 */
using UnityEngine;

public static class Profile {
    public static int gold;
    public static int meritorious;
    private static int _nitroCount ;
    private static int _shockCount;
    private const string GOLD_KEY = "crossx_ProfileGoldKey";
    private const string MERITORIOUS = "crossx_ProfileMeritorious";
    private const string NITRO_COUNT = "crossx_ProfileNitroCount";
    private const string SHOCK_COUNT = "crossx_ProfileShockCount";
    public static int NitroCount
    {
        set { _nitroCount = value; }
        get { return _nitroCount; }
    }

    public static int ShockCount
    {
        set { _shockCount = value; }
        get { return _shockCount; }
    }

    private const string PURCHASE_GOLD = "crossx_purchase_gold";
    private const string PURCHASE_GLORY = "crossx_purchase_glory";

    public static int purchaseGoldTotal;
    public static int purchaseGloryTotal;

    static Profile()
    {
        LoadFromPreference();
    }

    public static void BuyCoins(int amount)
    {
        // Credits the gold and also adds to the purchase total that isPaidUser reads, so the
        // achievement check sees the updated total.
        gold += amount;
        purchaseGoldTotal += amount;

        AchievementData.CheckPurchaseGold();
    }

    public static void BuyGlory(int amount)
    {
        meritorious += amount;
        purchaseGloryTotal += amount;

        AchievementData.CheckPurchaseGlory();
    }

    public static bool isPaidUser
    {
        // True once either purchase total is positive.
        get { return purchaseGoldTotal > 0 || purchaseGloryTotal > 0; }
    }

    public static void SaveToPreference()
    {
        PlayerPrefs.SetInt(GOLD_KEY, gold);
        PlayerPrefs.SetInt(MERITORIOUS, meritorious);
        PlayerPrefs.SetInt(NITRO_COUNT, _nitroCount);
        PlayerPrefs.SetInt(SHOCK_COUNT, _shockCount);
        PlayerPrefs.SetInt(PURCHASE_GOLD, purchaseGoldTotal);
        PlayerPrefs.SetInt(PURCHASE_GLORY, purchaseGloryTotal);
    }

    private static void LoadFromPreference()
    {
        // First-run defaults are 1000 gold, 10 meritorious, 3 nitro and 3 shock. A negative saved
        // gold or meritorious value is raised to 0, while the other counts are taken exactly as
        // saved.
        gold = PlayerPrefs.GetInt(GOLD_KEY, 1000);
        if (gold < 0) gold = 0;
        
        meritorious = PlayerPrefs.GetInt(MERITORIOUS, 10);
        if (meritorious < 0) meritorious = 0;

        _nitroCount = PlayerPrefs.GetInt(NITRO_COUNT, 3);
        _shockCount = PlayerPrefs.GetInt(SHOCK_COUNT, 3);

        purchaseGoldTotal = PlayerPrefs.GetInt(PURCHASE_GOLD, 0);
        purchaseGloryTotal = PlayerPrefs.GetInt(PURCHASE_GLORY, 0);
    }

}
