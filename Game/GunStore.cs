/*
 * Tracks the gun inventory: how many of each GunType sit in storage, which types are unlocked, and
 * which GunAttribute occupies each of four equipped slots. The static constructor restores all
 * three from a JSON string in PlayerPrefs. On first run it fills every slot with a P99 and leaves
 * all types locked with nothing stored. Equipping moves a gun out of the stored count into a slot
 * and unequipping moves it back, and GunCountAll adds both together. SaveToPref writes the current
 * state back.
 */
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine;

public static class GunStore
{
    private const int GUN_POSITION_COUNT = 4;

    private static int[] _gunsStoredCount;
    private static bool[] _gunsUnlocked;
    private static GunAttribute[] _equipedGun;

    /// <summary>
    /// Called the first time CheckUnlockInMission unlocks a given gun, before that gun is marked
    /// new.
    /// </summary>
    private static Action<GunData.GunType> firstUnlockedEvent = (GunData.GunType ptype) => { ConductCtrl.SetToUnlockGun(ptype); };

	#region 存储加载
	internal class GunAttrPrefList {
		public List<GunAttribute.GunAttributePref> attrPrefList;
	}

    internal class GunStorePref
    {
        public int[] _gunsStoredCountPref;
        public bool[] _gunsUnlockedPref;
        public GunAttribute.GunAttributePref[] _equipedAttrPrefs;
        /// <summary>
        /// The stored-count and unlock arrays are shared with GunStore, not copied. Empty slots
        /// stay null in _equipedAttrPrefs, and LoadFromPref turns those nulls back into empty
        /// slots.
        /// </summary>
        public static GunStorePref CreateGunStorePrefClass()
        {
            GunStorePref pref = new GunStorePref();
            pref._gunsStoredCountPref = GunStore._gunsStoredCount;
            pref._gunsUnlockedPref = GunStore._gunsUnlocked;
            pref._equipedAttrPrefs = new GunAttribute.GunAttributePref[GUN_POSITION_COUNT];
            for (int i = 0; i < GUN_POSITION_COUNT; i++)
            {
                GunAttribute attr = GunStore._equipedGun[i];
                if (attr != null)
                {
                    pref._equipedAttrPrefs[i] = attr.CreatePrefClass();
                }
            }
            return pref;
        }
    }

	private static string GUNSTORE_PREF_KEY = "gunstore_pref";
	/// <summary>
	/// With no saved string, Init equips four P99s. With one, the JSON replaces all three pieces of
	/// state.
	/// </summary>
	static GunStore()
	{
		string gunstorePrefJsonStr = PlayerPrefs.GetString (GUNSTORE_PREF_KEY, null);
		if (gunstorePrefJsonStr != null && gunstorePrefJsonStr.Length > 0) {
            GunStorePref pref = JsonMapper.ToObject<GunStorePref>(gunstorePrefJsonStr);
            LoadFromPref(pref);
		} else
			Init();
	}
	#endregion

    /// <summary>
    /// Checks the unlock in mission.
    /// </summary>
    public static void CheckUnlockInMission(int mission)
    {
        // Unlocks every gun whose unlockMission is at or below the given mission. Only a gun that
        // is still locked fires the first-unlock event and gets the new flag, and the P99 is
        // excluded from both, so it unlocks silently. Calling again with the same mission changes
        // nothing.
        for (int i = 0; i < _gunsUnlocked.Length ; i++ )
        {
            if (mission >= GunData.FindAttributeStatic((GunData.GunType)i).unlockMission)
            {
                if (!_gunsUnlocked[i]&&i!=(int)GunData.GunType.GUN_INDEX_P99)
                {
                    firstUnlockedEvent((GunData.GunType)i);
                    GunData.MarkNew((GunData.GunType)i);
                }

                _gunsUnlocked[i] = true;
            }
        }
    }
    
    private static void Init()
    {
        _gunsStoredCount = new int[GunData.GUNS_COUNT];
        _gunsUnlocked = new bool[GunData.GUNS_COUNT];
        
        _equipedGun = new GunAttribute[GUN_POSITION_COUNT];
        for (int i = 0; i < GUN_POSITION_COUNT; i++)
        {
            // Starting slots are filled directly without taking from _gunsStoredCount, so a new
            // profile has four P99s equipped and zero stored.
            _equipedGun[i] = new GunAttribute(GunData.FindAttributeStatic(GunData.GunType.GUN_INDEX_P99));
        }
    }

    /// <summary>
    /// 用于重置游戏
    /// </summary>
    public static void Reset()
    {
        // Resets only the equipped GunAttribute objects; stored counts and unlocks are left
        // untouched.
        for (int i = 0; i < _equipedGun.Length; i++ )
        {
            if (_equipedGun[i] != null)
                _equipedGun[i].Reset();
        }
    }

    public static GunData.GunType GetAvaliablePowerestGun()
    {
        // Starts at index 0 (P99) whether or not it is unlocked, and replaces it only with an
        // unlocked gun of higher star. For example, with P99, ANACONDA and MP5 unlocked (stars 1,
        // 2, 3) the result is MP5.
        int type = 0;
        for (int i = _gunsUnlocked.Length - 1; i >= 0; i--)
        {
            if (_gunsUnlocked[i] && GunData.gunStar[i] > GunData.gunStar[type])
                type = i;
        }
        return (GunData.GunType)type;
    }


    /// <summary>
    /// includes empty position.
    /// </summary>
    /// <returns></returns>
    public static int FindPoorestGunPosition()
    {
        int position = 0;
        // 100 exceeds every gunStar value, so the first occupied slot always sets the minimum.
        int minstar = 100;
        for(int i = 0;i<_equipedGun.Length;i++)
        {
            // An empty slot wins at once. Otherwise the lowest star wins, and the strict < keeps
            // the earliest slot on a tie, so four P99s give 0.
            if (_equipedGun[i] == null)
                return i;
            if (_equipedGun[i].attributeStatic.star < minstar)
            {
                minstar = _equipedGun[i].attributeStatic.star;
                position = i;
            }
        }
        return position;
    }


    public static void BuyGun(GunData.GunType type)
    {
        _gunsStoredCount[(int)type]++;
        AchievementData.CheckUnlockGuns();
    }

    public static int GunCountAvailable(GunData.GunType type)
    {
        return _gunsStoredCount[(int)type];
    }

    public static void UnlockGun(GunData.GunType type)
    {
        _gunsUnlocked[(int)type] = true;
    }

    public static bool GetGunsUnlock(GunData.GunType type)
    {
        return _gunsUnlocked[(int)type];
    }

    public static bool isAllUnlocked
    {
        get
        {
            for (int i = 0; i < _gunsUnlocked.Length; i++)
            {
                if (!_gunsUnlocked[i])
                    return false;
            }
            return true;
        }
    }

    public static int unlockedGunCount
    {
        get
        {
            int count = 0;
            for (int i = 0;i<_gunsUnlocked.Length;i++)
            {
                if (_gunsUnlocked[i])
                    count++;
            }
            return count;
        }
    }

    public static int kindsCountOfBoughtGun
    {
        get
        {
            int count = 0;
            for (int i = 0; i < GunData.GUNS_COUNT; i++)
            {
                // Goes through GunCountAll, so equipped guns, including the starting P99s, count
                // as bought.
                if (GunCountAll((GunData.GunType)i) > 0)
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// 包含已装备的枪
    /// </summary>
    public static int GunCountAll(GunData.GunType type)
    {
        // Stored count plus one for each equipped slot holding this type.
        int result = GunCountAvailable(type);
        foreach (GunAttribute gun in _equipedGun)
        {
            if (gun != null && gun.attributeStatic.type == type)
                result++;
        }
        return result;
    }

    public static int EquipedPositionCount
    {
        get
        {
            int count = 0;
            foreach (var gun in _equipedGun)
            {
                if (gun != null)
                    count++;
            }
            return count;
        }
    }

    public static void EquipGunAt(GunData.GunType type, int idx)
    {
        // Unequipping first returns the old gun to storage. That lets a gun be re-equipped into
        // its own slot even with none stored: the count goes from 0 to 1 and back to 0. If the
        // type has none stored, UnStoreGun logs an error and the slot is left empty.
        UnEquipGunAt(idx);
        _equipedGun[idx] = UnStoreGun(type);
    }

    public static void UnEquipGunAt(int idx)
    {
        GunAttribute attr = _equipedGun[idx];
        if (attr != null)
        {
            _gunsStoredCount[(int)attr.attributeStatic.type]++;
            _equipedGun[idx] = null;
        }
    }

    public static GunAttribute GetEquipedGunAt(int idx)
    {
        return _equipedGun[idx];
    }

    private static GunAttribute UnStoreGun(GunData.GunType type)
    {
        // Refuses when the stored count is 0, so this path never drives a count negative. The
        // returned GunAttribute is built fresh from the static stats.
        if (GunCountAvailable(type) == 0)
        {
            Debug.LogError("No Available Gun in store,type is :" + type);
            return null;
        }
        _gunsStoredCount[(int)type]--;

        return new GunAttribute(GunData.FindAttributeStatic(type));
    }

    private static void LoadFromPref(GunStorePref pref)
    {
        _gunsStoredCount = pref._gunsStoredCountPref;
        _gunsUnlocked = pref._gunsUnlockedPref;
        GunAttribute.GunAttributePref[] attr_prefs = pref._equipedAttrPrefs;
        _equipedGun = new GunAttribute[GUN_POSITION_COUNT];
        // Reads GUN_POSITION_COUNT entries from the saved slot array; null entries become empty
        // slots.
        for (int i = 0; i < GUN_POSITION_COUNT; i++)
        {
            if (attr_prefs[i] != null)
            {
                _equipedGun[i] = new GunAttribute(attr_prefs[i]);
            }
        }
    }

    public static void SaveToPref()
    {
        GunStorePref pref = GunStorePref.CreateGunStorePrefClass();
        string gunstorePrefJsonStr = JsonMapper.ToJson(pref);
        PlayerPrefs.SetString(GUNSTORE_PREF_KEY, gunstorePrefJsonStr);
    }
}
