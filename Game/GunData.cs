/*
 * Static catalogue for the twelve GunType values. Parallel arrays indexed by (int)GunType hold
 * sound names, menu image keys and star ranks, and one GunAttributeStatic per gun is built from
 * them and from the GunNumbericPlaning tables. The per-gun upgrade levels in gunsLevel are the
 * only persisted state: the static constructor restores them from a JSON string in PlayerPrefs or
 * starts them at zero, and SaveToPref writes them back. The upgrade and cost helpers read
 * gunsLevel and the GunNumbericPlaning tables by that same index, while the "new" flags live only
 * in memory.
 */
using UnityEngine;
using System;
using LitJson;

public static class GunData
{
    /// <summary>
    /// Matches the number of GunType members and the length of every per-gun array here, since Init
    /// sizes gunsLevel with it and all arrays are indexed by (int)GunType.
    /// </summary>
    public const int GUNS_COUNT = 12;
    /// <summary>
    /// Member order is the index into every per-gun array below and into the GunNumbericPlaning
    /// tables, so inserting or reordering members shifts all of them.
    /// </summary>
    public enum GunType
    {
        GUN_INDEX_P99,
        GUN_INDEX_ANACONDA,
        GUN_INDEX_DE,
        GUN_INDEX_MP5,
        GUN_INDEX_P90,
        GUN_INDEX_BENELLI_M4_SUPER_90,
        GUN_INDEX_M870,
        GUN_INDEX_AK47,
        GUN_INDEX_M4A1,
        GUN_INDEX_TAR21,
        GUN_INDEX_M60,
        GUN_INDEX_GATLING,
    };

    /// <summary>
    /// Current upgrade level per gun, indexed by (int)GunType. The static constructor assigns it
    /// either a fresh zero array or the array read from saved JSON, and
    /// GunAttributeStatic.MaxClipNum and BulletCapacity read it on every access.
    /// </summary>
    public static int[] gunsLevel;

    /// <summary>
    /// Copied into GunAttributeStatic.soundName. It must stay declared above _gunsAttributeStatic,
    /// because static field initializers run in text order and that array's constructors read this
    /// one.
    /// </summary>
    public static string[] gunSoundNames = new string[]{
        "p99",
        "anaconda",
        "de",
        "mp5",
        "p90",
        "benelli_m4_super 90",
        "m870",
        "ak47",
        "m4a1",
        "tar21",
        "m60",
        "gatling",
    };

    public static string[] gunBlueNamesImage = new string[]{
            menu.R.equip_p99_text,
            menu.R.equip_anaconda_text,
            menu.R.equip_de_text,
            menu.R.equip_mp5_text,
            menu.R.equip_p90_text,
            menu.R.equip_benelli_m4_super_90_text,
            menu.R.equip_m870_text,
            menu.R.equip_ak47_text,
            menu.R.equip_m4a1_text,
            menu.R.equip_tar21_text,
            menu.R.equip_m60_text,
            menu.R.equip_gatling_text,
    };

    public static string[] gunWhiteNamesImage = new string[]{
        menu.R.gunshop_p99_text,
        menu.R.gunshop_anaconda_text,
        menu.R.gunshop_de_text,
        menu.R.gunshop_mp5_text,
        menu.R.gunshop_p90_text,
        menu.R.gunshop_benelli_m4_super_90_text,
        menu.R.gunshop_m870_text,
        menu.R.gunshop_ak47_text,
        menu.R.gunshop_m4a1_text,
        menu.R.gunshop_tar21_text,
        menu.R.gunshop_m60_text,
        menu.R.gunshop_gatling_text,
    };

    public static string[] gunSmallImages = new string[]{
        menu.R.gunshop_p99,
        menu.R.gunshop_anaconda,
        menu.R.gunshop_de,
        menu.R.gunshop_mp5,
        menu.R.gunshop_p90,
        menu.R.gunshop_benelli_m4_super_90,
        menu.R.gunshop_m870,
        menu.R.gunshop_ak47,
        menu.R.gunshop_m4a1,
        menu.R.gunshop_tar21,
        menu.R.gunshop_m60,
        menu.R.gunshop_gatling,
    };

    public static string[] gunBigImages = new string[]{
        menu.R.gunshop_display_p99,
        menu.R.gunshop_display_anaconda,
        menu.R.gunshop_display_de,
        menu.R.gunshop_display_mp5,
        menu.R.gunshop_display_p90,
        menu.R.gunshop_display_benelli_m4_super_90,
        menu.R.gunshop_display_m870,
        menu.R.gunshop_display_ak47,
        menu.R.gunshop_display_m4a1,
        menu.R.gunshop_display_tar21,
        menu.R.gunshop_display_m60,
        menu.R.gunshop_display_gatling,
    };

    /// <summary>
    /// Star rank per gun. The twelve values are distinct, from 1 to 12, so comparisons never tie.
    /// GunStore uses it to pick the strongest unlocked gun and the weakest equipped slot. Like
    /// gunSoundNames, it must be initialized before _gunsAttributeStatic.
    /// </summary>
    public static int[] gunStar = new int[]{
        1,
        2,
        6,
        3,
        7,
        4,
        8,
        9,
        5,
        10,
        11,
        12,
    };
    /// <summary>
    /// Per-gun flags set by MarkNew and cleared by ClearNew. They are not part of GunDataPref, so
    /// they start all false on every launch.
    /// </summary>
    private static bool[] isNew = new bool[GUNS_COUNT];
    /// <summary>
    /// Built once during static initialization. Each entry copies its stats from GunNumbericPlaning
    /// at that moment, and every gun passes clipPerLevel 1.
    /// </summary>
    private static readonly GunAttributeStatic[] _gunsAttributeStatic = new GunAttributeStatic[]{
        new GunAttributeStatic(GunType.GUN_INDEX_P99,"P99",1),
        new GunAttributeStatic(GunType.GUN_INDEX_ANACONDA,"ANACONDA",1),
        new GunAttributeStatic(GunType.GUN_INDEX_DE,"DE",1),
        new GunAttributeStatic(GunType.GUN_INDEX_MP5,"MP5",1),
        new GunAttributeStatic(GunType.GUN_INDEX_P90,"P90",1),
        new GunAttributeStatic(GunType.GUN_INDEX_BENELLI_M4_SUPER_90,"BENELLI_M4_SUPER_90",1),
        new GunAttributeStatic(GunType.GUN_INDEX_M870,"M870",1),
        new GunAttributeStatic(GunType.GUN_INDEX_AK47,"AK47",1),
        new GunAttributeStatic(GunType.GUN_INDEX_M4A1,"M4A1",1),
        new GunAttributeStatic(GunType.GUN_INDEX_TAR21,"TAR21",1),
        new GunAttributeStatic(GunType.GUN_INDEX_M60,"M60",1),
        new GunAttributeStatic(GunType.GUN_INDEX_GATLING,"GATLING",1),
    }; 

	#region 存储加载代码
	/// <summary>
	/// JSON shape for LitJson. It holds the same array object as gunsLevel, not a copy, so
	/// serializing it captures the levels as they are at save time.
	/// </summary>
	internal class GunDataPref
    {
        public int[] _gunsLevelPref;
        public static GunDataPref CreateGunDataPrefClass()
        {
            return new GunDataPref() { 
                _gunsLevelPref = gunsLevel
            };
        }
	}

	private static string GUNDATA_PREF_KEY = "gundata_pref";
	/// <summary>
	/// Runs after all the field initializers above. An absent or empty saved string falls back to
	/// Init, giving every gun level 0. Otherwise the JSON replaces gunsLevel wholesale, so its
	/// length comes from the saved data.
	/// </summary>
	static GunData()
	{
		string gundataPrefJsonStr = PlayerPrefs.GetString (GUNDATA_PREF_KEY, null);
		if (gundataPrefJsonStr != null && gundataPrefJsonStr.Length > 0) {
            GunDataPref pref = JsonMapper.ToObject<GunDataPref>(gundataPrefJsonStr);
            LoadFromPref(pref);
		} else
			Init();
	}
	#endregion

    public static string FindGunSmallImage(GunType type) {
        return gunSmallImages[(int)type];
    }

    public static string FindGunBigImage(GunType type) {
        return gunBigImages[(int)type];
    }

    public static string FindGunBlueNameImage(GunType type) {
        return gunBlueNamesImage[(int)type];
    }

    public static void MarkNew(GunType type, bool pisNew = true)
    {
        isNew[(int)type] = pisNew;
    }

    public static void ClearNew()
    {
        for(int i = 0;i<isNew.Length;i++)
        {
            isNew[i] = false;
        }
    }

    public static bool IsNew(GunType type)
    {
        return isNew[(int)type];
    }

    public static GunAttributeStatic FindAttributeStatic(GunType type)
    {
        return _gunsAttributeStatic[(int)type];
    }

    /// <summary>
    /// Adds one level without checking the cap, so isUpgradeMax is the separate check. The
    /// achievement check already sees the new level, and nothing is persisted until SaveToPref.
    /// </summary>
    public static int UpgradeLevel(GunType type)
    {
        gunsLevel[(int)type]++;
        AchievementData.CheckUpgradeMagezine();
        return gunsLevel[(int)type];
    }

    public static bool isUpgradeMax(GunType type)
    {
        // A gun counts as maxed once its level reaches or passes its
        // GunNumbericPlaning.upgradeMaxLevel entry.
        return gunsLevel[(int)type] >= GunNumbericPlaning.upgradeMaxLevel[(int)type];
    }

    public static bool isAllGunUpgradeMax
    {
        get 
        {

            // Walks the enum values and stops at the first gun below its cap, so it returns true
            // only when every GunType is maxed.
            Array values=Enum.GetValues(typeof(GunType));
            
            for (int i = 0; i < values.Length; i++)
            {
                if (!isUpgradeMax(((GunType)values.GetValue(i))))
                    return false;
            }
            return true;
        }
    }

    public static int GetUpgradeCostCoin(GunType type)
    {
        // upgradeCost interleaves two values per gun: coin at 2*index and glory at 2*index+1. For
        // example, GUN_INDEX_DE (2) reads entries 4 and 5.
        return GunNumbericPlaning.upgradeCost[(int)type*2];
    }

    public static int GetUpgradeGloryCost(GunType type)
    {
        return GunNumbericPlaning.upgradeCost[(int)type * 2 + 1];
    }


    private static void Init()
    {
        gunsLevel = new int[GUNS_COUNT];
    }

    private static void LoadFromPref(GunDataPref pref)
    {
        gunsLevel = pref._gunsLevelPref;
    }

    public static void SaveToPref()
    {
        GunDataPref pref = GunDataPref.CreateGunDataPrefClass();
        // Serializes the live gunsLevel through GunDataPref and overwrites the previous saved
        // string under the same key.
        string gundataPrefJsonStr = JsonMapper.ToJson(pref); 
        PlayerPrefs.SetString(GUNDATA_PREF_KEY, gundataPrefJsonStr);
    }
}

/// <summary>
/// Per-gun stats read once from GunNumbericPlaning by (int)type at construction. Only power and
/// fireRate stay writable afterwards. Clip counts and capacity are recomputed on each read from the
/// current GunData.gunsLevel, so upgrades show up without rebuilding this object.
/// </summary>
public class GunAttributeStatic
{
    public readonly GunData.GunType type;
    public readonly string name;
    public readonly int unlockCost;
    public readonly int unlockMission;
    public int power;
    public float fireRate;
    public readonly int bulletCapacityPerClip;
    public readonly float reloadTime;
    public readonly int buyGoldCost;
    public readonly int buyGloryCost;
    public readonly string soundName;
    public readonly int star;

    private int _initClipNum = 0;
    private int _clipPerLevel = 1;
    internal GunAttributeStatic(GunData.GunType type, string name,int clipPerLevel)
    {
        this.type = type;
        this.name = name;

        unlockCost = GunNumbericPlaning.unlockCost[(int)type];
        unlockMission = GunNumbericPlaning.unlockMission[(int)type];
        power = GunNumbericPlaning.power[(int)type];
        // Inverts the table value: an entry of 250 gives 1000/250 = 4.0. Because this is float
        // division, an entry of 0 gives infinity rather than an exception.
        fireRate = 1000.0f / GunNumbericPlaning.fireRate[(int)type];
        // capacity holds a pair per gun: bullets per clip at [0] and the starting clip count at
        // [1]. buyCost below is paired the same way, gold then glory.
        bulletCapacityPerClip = GunNumbericPlaning.capacity[(int)type][0];
        _initClipNum = GunNumbericPlaning.capacity[(int)type][1];
        reloadTime = GunNumbericPlaning.reloadTime[(int)type];
        buyGoldCost = GunNumbericPlaning.buyCost[(int)type][0];
        buyGloryCost = GunNumbericPlaning.buyCost[(int)type][1];
        
        _clipPerLevel = clipPerLevel;

        soundName = GunData.gunSoundNames[(int)type];
        star = GunData.gunStar[(int)type];
    }

    public int MaxClipNum
    {
        // Clips grow linearly with upgrade level: with 3 starting clips, clipPerLevel 1 and level
        // 2, this gives 3 + 2*1 = 5.
        get { return _initClipNum + GunData.gunsLevel[(int)type] * _clipPerLevel; }
    }

    public int AmmoCost
    {
        // Scales MaxClipNum by the gun's ammoCost factor and truncates toward zero: 5 clips at a
        // factor of 1.5 gives 7.
        get { return (int)(MaxClipNum * GunNumbericPlaning.ammoCost[(int)type]); }
    }

    public int BulletCapacity
    {
        // Total bullets across all clips, using the same clip formula as MaxClipNum: 30 per clip
        // with 5 clips gives 150.
        get { return bulletCapacityPerClip * (_initClipNum + GunData.gunsLevel[(int)type] * _clipPerLevel); }
    }
}
