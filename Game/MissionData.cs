/*
 * Tracks the player's mission progress and builds the goal set for the current mission from
 * MissionNumbericPlaining rows. Advancing with NextMission also runs gun and car unlock checks and
 * recomputes which gun and car are offered at a discount. MissionAttribute counts special kills
 * during a run and checks them, with Global's run distance and kill count, against the mission's
 * targets. The index and the cancelled-discount mission persist through PlayerPrefs via Save and
 * Load.
 */
using System;
using UnityEngine;
using LitJson;


public static class MissionData
{
	const string MISSION_PREF_KEY = "Mission_Index_Key";
	const string CANCELED_DISCOUNT_MISSION_KEY = "Crossx_Mission_Discount_Key";
	static int _currentMissionIndex;
	static MissionAttribute _currentMission;
	static MissionAttribute _endLessMission;
	public static GunData.GunType? discountGun;
	public static CarsData.CarType? discountCar;

	/// <summary>
	/// Load must run first so that the attribute, the unlock check and both discount refreshes use
	/// the saved index and the saved cancelled mission.
	/// </summary>
	static MissionData()
	{
		canceledDiscountMission = -1;
		Load();
		GenerateCurrentMissionAttribute();
		GunStore.CheckUnlockInMission(CurrentMissionIndex);
		RefreshDicountGun();
		RefreshDiscountCar();
	}

	/// <summary>
	/// Once every mission is done, the last data row is used whatever index is passed.
	/// </summary>
	private static MissionAttribute GenerateMissionAttribute(int misson)
	{
		if (isAllMissionCompleted)
		{
			misson = MissionNumbericPlaining.data.Length - 1;
		}
		return new MissionAttribute(misson);
	}
	
	private static MissionAttribute GenerateCurrentMissionAttribute()
	{
		_currentMission = GenerateMissionAttribute(_currentMissionIndex);
		return _currentMission;
	}
	
	public static int CurrentMissionIndex
	{
		// Clamps to the last row, so with N rows a stored index of N reads as N - 1. Setting the
		// index does not rebuild _currentMission.
		get { return _currentMissionIndex > MissionNumbericPlaining.data.Length - 1 ? MissionNumbericPlaining.data.Length - 1 : _currentMissionIndex; }
		set { _currentMissionIndex = value; }
	}
	
	public static MissionAttribute CurrentMission
	{
		get
		{
			// Endless mode uses a separate attribute built once, on first access. Its distance
			// target is the record distance at that moment and is not refreshed later.
			if (Global.gameMode == GameMode.ENDLESS)
			{
				if (_endLessMission == null)
				{
					_endLessMission = new MissionAttribute(-1);
				}
				return _endLessMission;
			}
			return _currentMission;
		}
	}
	
	public static bool isAllMissionCompleted
	{
		get { return _currentMissionIndex >= MissionNumbericPlaining.data.Length; }
	}
	
	/// <summary>
	/// Returns the current attribute unchanged when missions were already finished or the increment
	/// finishes them. Otherwise it runs the unlock and discount checks for the new index and
	/// rebuilds the attribute.
	/// </summary>
	public static MissionAttribute NextMission()
	{
		if (isAllMissionCompleted)
		{
			return CurrentMission;
		}
		_currentMissionIndex += 1;
		
		if (isAllMissionCompleted)
		{
			return CurrentMission;
		}	
		GunStore.CheckUnlockInMission(_currentMissionIndex);
		CarsData.CheckUnlock();
		RefreshDicountGun();
		RefreshDiscountCar();
		return GenerateCurrentMissionAttribute();
	}
	
  /// <summary>
  /// Mission index at which ClearDiscountData was called; both refreshes offer nothing while the
  /// current index equals it. Starts at -1 and is saved.
  /// </summary>
  public static int canceledDiscountMission;		
  /// <summary>
  /// Picks the first gun whose unlock mission equals the current index.
  /// </summary>
  private static void RefreshDicountGun()
  {
    discountGun=null;
    if (canceledDiscountMission == CurrentMissionIndex)
    {
      return;
    }
    for(int i=0; i < GunNumbericPlaning.unlockMission.Length ; i++) 
    {
                if (CurrentMissionIndex == GunNumbericPlaning.unlockMission[i])
                {
                    discountGun = (GunData.GunType)i;
                    return;
                }    
    }
  }
	
  /// <summary>
  /// Takes the first car whose discount mission matches and offers it only if still locked. The
  /// break stops the search even when that car is already unlocked. For example, at mission 7, car
  /// 1 is offered only while locked.
  /// </summary>
  private static void RefreshDiscountCar()
  {                   
    discountCar = null;
    if (canceledDiscountMission == CurrentMissionIndex)
    {
      return;
    }
    for (int i = 0; i < CarNumbericPlaning.disCountAtMission.Length; i++)
    {
      if (CurrentMissionIndex == CarNumbericPlaning.disCountAtMission[i])
      {
        if (!CarsData.GetCarsUnlock((CarsData.CarType)i))
        {
          discountCar = (CarsData.CarType)i;
        }
        break;
      }
    }
  }
	
	/// <summary>
	/// Recording the current index keeps the refreshes from offering the discounts again at this
	/// mission, even after a reload.
	/// </summary>
	public static void ClearDiscountData()
	{
		discountCar = null;
		discountGun = null;
		canceledDiscountMission = CurrentMissionIndex;
	}
	
	/// <summary>
	/// Returns the first gun whose gift mission equals the current index, or null if none does.
	/// </summary>
	public static GunData.GunType? GetGiftGun()	  
	{
		int missionIndex = CurrentMissionIndex;
		if (missionIndex < 0)
		{
			return null;
		}
		int[] giftMissions = GunNumbericPlaning.sendMission;
		for (int i = 0; i < giftMissions.Length; i++)
		{
			if (giftMissions[i] == missionIndex)
			{
				return (GunData.GunType)i;
			}
		}
		return null;
	}
	
	public static void Save()
	{
		PlayerPrefs.SetInt(MISSION_PREF_KEY, _currentMissionIndex);
                PlayerPrefs.SetInt(CANCELED_DISCOUNT_MISSION_KEY, canceledDiscountMission);
	}
	
	static void Load()
	{
		_currentMissionIndex = PlayerPrefs.GetInt(MISSION_PREF_KEY, 0);	
    canceledDiscountMission= PlayerPrefs.GetInt(CANCELED_DISCOUNT_MISSION_KEY, -1);		
	}

}
/// <summary>
/// Targets for one mission, read from a data row, plus run counters that Reset zeroes.
/// </summary>
public class MissionAttribute
{
	/// <summary>
	/// Flags can be combined; KillZombieSpecial counts one kill under every set flag, and Normal
	/// (0) counts nothing.
	/// </summary>
	[Flags]
	public enum ZombieKillType
	{
		Normal=0,
		KillStrength=1, //0001 , for 2^0
		KillRecovery=2, // 2^1
		Shoot=4, // 2^2
		Hit=8 // 2^3
	}

	public readonly float driveDis;
	public readonly int hitZombie;
	public readonly int shootZombie;
	public readonly int killStrengthZombie;
	public readonly int killRecoveryZombie;
	public readonly int killZombie;
	public readonly bool withoutGunDriveDis;
    public float currentHitZombie;
	public int currentShootZombie;
	public int currentKillStrenthZombie;
	public int currentKillRecoveryZombie;
    
    private bool _isAllFinished = false;
    public int[] rewards;

    internal MissionAttribute(int mission)
    {
        // A negative index builds the endless goal: only the distance target, taken from the
        // record, and rewards row 1. The other targets stay 0 and Reset is not called.
        if (mission < 0)
        {
            this.driveDis = Global.record.distance;
            rewards = GenerateRewards(1);
        }
        else
        {
            this.driveDis = GenerateDriveDis(mission);
            this.hitZombie = GenerateHitZombie(mission);
            this.shootZombie = GenerateShootZombie(mission);
            this.killStrengthZombie = GenerateKillStrengthZombie(mission);
            this.killRecoveryZombie = GenerateKillRecoveryZombie(mission);
            this.killZombie = GenerateKillZombie(mission);
            this.withoutGunDriveDis = GenerateWithoutGun(mission);
            this.rewards = GenerateRewards(mission);
            Reset();
        }
    }

    public void Reset()
    {
        currentHitZombie = 0;
  	    currentShootZombie = 0;
 		currentKillStrenthZombie = 0;
 		currentKillRecoveryZombie = 0;
 		_isAllFinished = false;
    }

    /// <summary>
    /// Returns true only on the first call after all targets are met and false afterwards until
    /// Reset. Mission index 0 never completes. Distance and total kills come from Global's run
    /// counters.
    /// </summary>
    public bool CheckAll()
    {
        if (_isAllFinished)
        {
            return false;
        }

        if(MissionData.CurrentMissionIndex == 0)
        { return false;}
        
        if (Global.distance < driveDis)
        {
            return false;
        }
        if (currentHitZombie < hitZombie)
        {
            return false;
        }
        if (currentShootZombie < shootZombie)
        {
            return false;
        }
        if (currentKillStrenthZombie < killStrengthZombie)
        {
            return false;
        }
        if (currentKillRecoveryZombie < killRecoveryZombie)
        {
            return false;
        }
        if (Global.killedZombie < killZombie)
        {
            return false;
        }
        _isAllFinished = true;
        return true;
    }

    public void KillZombieSpecial(ZombieKillType type)
    {
        if ((type & ZombieKillType.Hit) == ZombieKillType.Hit)
        {
            currentHitZombie++;
        }
        if ((type & ZombieKillType.Shoot) == ZombieKillType.Shoot)
        {
            currentShootZombie++;
        }
        if ((type & ZombieKillType.KillStrength) == ZombieKillType.KillStrength)
        {
            currentKillStrenthZombie++;
        }
        if ((type & ZombieKillType.KillRecovery) == ZombieKillType.KillRecovery)
        {
            currentKillRecoveryZombie++;
        }
    }

    /// <summary>
    /// Data row layout: 0 distance, 1 hit kills, 2 shoot kills, 3 strength kills, 4 recovery kills,
    /// 5 total kills, 6 no-gun flag.
    /// </summary>
    private static int GenerateDriveDis(int mission)
    {
        return MissionNumbericPlaining.data[mission][0];
    }


    private static int GenerateHitZombie(int mission)
    {
        return MissionNumbericPlaining.data[mission][1];
    }

    private static int GenerateShootZombie(int mission)
    {
        return MissionNumbericPlaining.data[mission][2];
    }

    private static int GenerateKillStrengthZombie(int mission)
    {
        return MissionNumbericPlaining.data[mission][3];
    }

    private static int GenerateKillRecoveryZombie(int mission)
    {
        return MissionNumbericPlaining.data[mission][4];
    }

    private static int GenerateKillZombie(int mission)
    {
        return MissionNumbericPlaining.data[mission][5];
    }

    private static bool GenerateWithoutGun(int mission)
    {
        // Any positive value in column 6 sets the flag.
        return MissionNumbericPlaining.data[mission][6] > 0;
    }

    private static int[] GenerateRewards(int mission)
    {
        return MissionNumbericPlaining.rewards[mission];
    }
}
