/*
 * Keeps the levels of the eight SkillType skills, their upgrade timers and an on/off switch. The
 * static constructor restores them from a JSON string in PlayerPrefs or starts fresh in Init, and
 * SaveToPref writes them back. The dock level gates the other skills through skillUnlockLimit and
 * picks which of three prefabs LoadCurrentLevelPrefab returns. Costs and times are looked up per
 * skill and level in TopGunNumbericPlaning, and combat values come from linear formulas A + B *
 * level read from that class. overHeatProgress is runtime-only and is cleared by Reset.
 */
using UnityEngine;
using System;
using LitJson;

public static class TopGunData 
{
    private static string TOPGUNDATA_PREF_KEY = "topgundata_pref";
    public const int MAX_LEVEL = 10;
    public const int MAX_HEAD_SHOOT_LEVEL = 5;
    /// <summary>
    /// Member order is the index into skillLevels, isUpgrading, upgradeFinishTime, imageName,
    /// skillUnlockLimit, levelMax and the TopGunNumbericPlaning rows.
    /// </summary>
    public enum SkillType
    {
        TYPE_DOCK,              //着陆模块
        TYPE_POWER,             //炮弹力量
        TYPE_FIRE_RATE,         //射速
        TYPE_COOL_CD,           //冷却
        TYPE_BURN,              
        TYPE_ELECTR,            
        TYPE_HEAD_SHOOT,
        TYPE_THORN,
    };

    /// <summary>
    /// Not saved; isOverHeated compares it with OverHeatedFactor, and Reset sets it back to 0.
    /// </summary>
    public static int overHeatProgress;
    public static readonly string[] TopGunPrefPath = new string[] { 
        "Prefabs/Weapons/TopGun01",
        "Prefabs/Weapons/TopGun02",
        "Prefabs/Weapons/TopGun03"};

    public static string[] imageName = new string[]{
        upgrade.R.upgrade_dock,
        upgrade.R.upgrade_power,
        upgrade.R.upgrade_fire,
        upgrade.R.upgrade_cool,
        upgrade.R.upgrade_burn,
        upgrade.R.upgrade_electric_shock,
        upgrade.R.upgrade_head_shot,
        upgrade.R.upgrade_thorn,
    };

    /// <summary>
    /// Replaced in the static constructor either by Init's new array or by the saved array, so
    /// after a load its length is whatever was saved.
    /// </summary>
    private static int[] skillLevels = new int[8];
    public static DateTime[] upgradeFinishTime;
    public static bool[] isUpgrading;
    public static bool isOn;

    public static bool hasUpgradeTip = false;
    public static SkillType tipType;

    /// <summary>
    /// Dock level each skill needs before it unlocks, in SkillType order. The dock itself needs 0
    /// and so is always unlocked, while burn needs dock 5 and cool needs dock 7.
    /// </summary>
    static int[] skillUnlockLimit = new int[]{
        0,
        1,
        1,
        7,
        5,
        5,
        7,
        3
    };
    /// <summary>
    /// Head shoot caps at 5; every other skill caps at 10.
    /// </summary>
    static int[] levelMax = new int[]{
        MAX_LEVEL,
        MAX_LEVEL,
        MAX_LEVEL,
        MAX_LEVEL,
        MAX_LEVEL,
        MAX_LEVEL,
        MAX_HEAD_SHOOT_LEVEL,
        MAX_LEVEL
    };

    static TopGunData()
    {
        string topGunDataJsonStr = PlayerPrefs.GetString(TOPGUNDATA_PREF_KEY, null);
        if (topGunDataJsonStr != null && topGunDataJsonStr.Length > 0)
        {
            TopGunDataPref pref = JsonMapper.ToObject<TopGunDataPref>(topGunDataJsonStr);
            LoadFromPref(pref);
        }
        else
            Init();
    }

    private static void Init()
    {
        upgradeFinishTime = new DateTime[8];
        isUpgrading = new bool[8];
        skillLevels = new int[8];
        isOn = true;
        for (int i = 0; i < 8; i++)
        {
            // Fresh timers start at the current local time with no upgrade running.
            upgradeFinishTime[i] = DateTime.Now;
            isUpgrading[i] = false;
            skillLevels[i] = 0;
        }
    }

    public static void Reset()
    {
        overHeatProgress = 0;
    }

    public static GameObject LoadPrefab(int idx)
    {
        return Global.LoadPrefab(TopGunPrefPath[idx]);
    }

    public static GameObject LoadCurrentLevelPrefab()
    {
        // Returns null when the switch is off or the dock level is 0. Dock levels 1-3 pick prefab
        // 0, 4-6 pick prefab 1, and 7 and above pick prefab 2.
        if (!isOn)
            return null;

        if (DockLevel == 0)
            return null;
        else if (DockLevel < 4)
        {
            return LoadPrefab(0);

        }
        else if (DockLevel < 7)
            return LoadPrefab(1);
        else
            return LoadPrefab(2);
    }

    public static int DockLevel
    {
        get { return GetLevel(SkillType.TYPE_DOCK); }
    }

    public static bool isOverHeated
    {
        // The overheat limit grows with dock level, so the same progress can overheat at a low
        // dock level but not at a higher one.
        get { return overHeatProgress >= OverHeatedFactor; }
    }

    public static int GetLevel(SkillType type)
    {
        return skillLevels[(int)type];
    }

    public static bool isSkillUnlocked(SkillType type)
    {
        return GetLevel(SkillType.TYPE_DOCK) >= GetUnlockLevel(type);
    }

    public static int GetUnlockLevel(SkillType type)
    {
        return skillUnlockLimit[(int)type];
    }

    public static int GetMaxLevel(SkillType type)
    {
        return levelMax[(int)type];
    }

    public static bool isSkillLevelMax(SkillType type)
    {
        return GetLevel(type) >= GetMaxLevel(type);
    }

    public static bool isAllSkillMax
    {
        get{
            Array values = Enum.GetValues(typeof(SkillType));
            for (int i = 0;i<values.Length;i++)
            {
                if (!isSkillLevelMax((SkillType)values.GetValue(i)))
                    return false;
            }
            return true;
        }
    }

    public static bool isAnySkillUpgraded
    {
        get
        {
            Array values = Enum.GetValues(typeof(SkillType));
            for (int i = 0; i < values.Length; i++)
            {
                if (GetLevel((SkillType)values.GetValue(i)) > 0)
                    return true;
            }
            return false;
        }
    }

    public static int GetUpgradeCostGold(SkillType type)
    {
        // Each upgradeCost row interleaves gold and glory per current level, so level 3 reads
        // entries 6 and 7. At max level it returns 0 without touching the table, so a row needs no
        // entry past the last upgrade. finishNowCost uses the same layout.
        if (isSkillLevelMax(type))
            return 0;
        int level = GetLevel(type);
        return TopGunNumbericPlaning.upgradeCost[(int)type][level * 2];
    }

    public static int GetUpgradeCostGlory(SkillType type)
    {
        if (isSkillLevelMax(type))
            return 0;
        int level = GetLevel(type);
        return TopGunNumbericPlaning.upgradeCost[(int)type][level * 2 + 1];
    }
    public static int GetFinishNowCostGold(SkillType type)
    {
        if (isSkillLevelMax(type))
            return 0;
        int level = GetLevel(type);
        return TopGunNumbericPlaning.finishNowCost[(int)type][level * 2];
    }
    public static int GetFinishNowCostGlory(SkillType type)
    {
        if (isSkillLevelMax(type))
            return 0;
        int level = GetLevel(type);
        return TopGunNumbericPlaning.finishNowCost[(int)type][level * 2 + 1];
    }

    public static int GetUpgradeTime(SkillType type)
    {
        // upgradeTime rows hold one value per current level rather than a pair.
        if (isSkillLevelMax(type))
            return 0;
        int level = GetLevel(type);
        return TopGunNumbericPlaning.upgradeTime[(int)type][level];
    }

    public static void IncreaseLevel(SkillType type)
    {
        // Ignored at max level. Otherwise it raises the level and clears the in-progress flag but
        // leaves upgradeFinishTime as it was, and nothing is saved until SaveToPref.
        if (isSkillLevelMax(type))
            return;
        skillLevels[(int)type]++;
        isUpgrading[(int)type] = false;

        AchievementData.CheckUpgradeLaser();
    }

    public static int upgradeCost(SkillType type)
    {
        return TopGunNumbericPlaning.upgradeCost[(int)type][skillLevels[(int)type]];
    }

    public static int GetBulletCapacity(int dockLevel)
    {
        // Like the other Get* formulas below, this combines a base A with a per-level step B: with
        // A = 20 and B = 5, dock level 3 gives 35.
        int A = TopGunNumbericPlaning.bulletCapacity[0];
        int B = TopGunNumbericPlaning.bulletCapacity[1];
        return A + B * dockLevel;
    }

    public static int GetOverHeatedFactor(int dockLevel)
    {
        int A = TopGunNumbericPlaning.overHeated[0];
        int B = TopGunNumbericPlaning.overHeated[1];
        return A + B*dockLevel;
    }

    public static float GetPower(int powerLevel)
    {
        float A = TopGunNumbericPlaning.powers[0];
        float B = TopGunNumbericPlaning.powers[1];
        return A + B * powerLevel;
    }

    public static float GetFireRate(int firerateLevel)
    {
        float A = TopGunNumbericPlaning.fireRate[0];
        float B = TopGunNumbericPlaning.fireRate[1];
        return A + B * firerateLevel;
    }

    public static float GetBurnProbability(int burnLevel)
    {
        float A = TopGunNumbericPlaning.burn[0];
        float B = TopGunNumbericPlaning.burn[1];
        return A + B * burnLevel;
    }

    public static float GetBurnHurt(int burnLevel)
    {
        float A = TopGunNumbericPlaning.burn[2];
        float B = TopGunNumbericPlaning.burn[3];
        return A + B * burnLevel;
    }

    public static float GetElectrProbability(int electrLevel)
    {
        float A = TopGunNumbericPlaning.Electr[0];
        float B = TopGunNumbericPlaning.Electr[1];
        return A + B * electrLevel;
    }
    
    public static float GetElectrFactor(int electrLevel)
    {
        float A = TopGunNumbericPlaning.Electr[2];
        float B = TopGunNumbericPlaning.Electr[3];
        return A + B * electrLevel;
    }

    public static float GetCoolCD(int coolLevel)
    {
        float A = TopGunNumbericPlaning.cool[0];
        // B is negated so the cooldown falls as the level rises: with table values 10 and 0.5,
        // level 4 gives 10 - 2 = 8.
        float B = -TopGunNumbericPlaning.cool[1];
        return A + B * coolLevel;
    }

    public static float GetHeadShootProbability(int level)
    {
        float A = TopGunNumbericPlaning.headShoot[0];
        float B = TopGunNumbericPlaning.headShoot[1];
        return A + B * level; 
    }

    public static float GetThornHurt(int level)
    {
        // Level 0 yields no thorn damage at all, rather than the base value A.
        if (level == 0)
            return 0;
        float A = TopGunNumbericPlaning.thorn[0];
        float B = TopGunNumbericPlaning.thorn[1];
        return A + B * level;
    }

    public static int BulletCapacity
    {
        get { return GetBulletCapacity(DockLevel); }
    }

    public static int OverHeatedFactor
    {
        get { return GetOverHeatedFactor(DockLevel); }
    }

    public static float Power
    {
        get { return GetPower(GetLevel(SkillType.TYPE_POWER)); }
    }

    public static float FireRate
    {
        get { return GetFireRate(GetLevel(SkillType.TYPE_FIRE_RATE)); }
    }

    public static float BurnProbability
    {
        get { return GetBurnProbability(GetLevel(SkillType.TYPE_BURN)); }
    }

    public static float BurnHurt
    {
        get { return GetBurnHurt(GetLevel(SkillType.TYPE_BURN)); }
    }

    public static float BurnTime
    {
        // Fixed at 2.0, independent of the burn level.
        get { return 2.0f; }
    }

    public static float ElectrProbability
    {
        get { return GetElectrProbability(GetLevel(SkillType.TYPE_ELECTR)); }
    }

    public static float ElectrHurtFactor
    {
        get { return GetElectrFactor(GetLevel(SkillType.TYPE_ELECTR)); }
    }

    public static float HeadShootProbability
    {
        get { return GetHeadShootProbability(GetLevel(SkillType.TYPE_HEAD_SHOOT)); }
    }

    public static float CoolCD
    {
        get { return GetCoolCD(GetLevel(SkillType.TYPE_COOL_CD)); }
    }

    public static float thornHurt
    {
        get { return GetThornHurt(GetLevel(SkillType.TYPE_THORN)); }
    }

	#region 存储加载代码
	internal class TopGunDataPref
	{
        public DateTime[] upgradeFinishTimePref;
        public bool[] isUpgradingPref;
        public int[] levels;
        public bool isOnPref;
        /// <summary>
        /// Holds the live arrays by reference, so serializing it captures the levels, timers and
        /// flags as they are at save time.
        /// </summary>
        public static TopGunDataPref CreateTopGunDataPrefClass()
        {
            TopGunDataPref pref = new TopGunDataPref();
            pref.levels = TopGunData.skillLevels;
            pref.upgradeFinishTimePref = TopGunData.upgradeFinishTime;
            pref.isUpgradingPref = TopGunData.isUpgrading;
            pref.isOnPref = TopGunData.isOn;
            return pref;
        }
    }

    private static void LoadFromPref(TopGunDataPref pref)
    {
        // Takes the saved arrays as they are. isOn is restored too, so a switched-off state
        // carries across launches.
        skillLevels = pref.levels;
        upgradeFinishTime = pref.upgradeFinishTimePref;
        isUpgrading = pref.isUpgradingPref;
        isOn = pref.isOnPref;
    }

    public static void SaveToPref()
    {
        TopGunDataPref pref = TopGunDataPref.CreateTopGunDataPrefClass();
        string topGunDataJsonStr = JsonMapper.ToJson(pref);
        PlayerPrefs.SetString(TOPGUNDATA_PREF_KEY,topGunDataJsonStr);
    }
	#endregion
}
