using System;
using UnityEngine;
using LitJson;

/// <summary>
/// Cars data. 
///包含三个part: 载入、读取修改和存储。
/// </summary>

public class CarsData
{
    /// <summary>
    /// One entry per car, indexed by CarType like the other per-car tables; nothing in CarsData
    /// reads it, since CarAttr takes twisting from CarNumbericPlaning.handleAndTwisting.
    /// </summary>
    internal static int[] twistings = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
    #region CONST,基本常数

    /// <summary>
    /// The numeric values double as row indexes into every per-car array (CarNumbericPlaning
    /// tables, PREFAB_PATH, carsSmallImage, the unlock flags), so reordering or inserting a value
    /// shifts all of them.
    /// </summary>
    public enum CarType
    {
		CAR_INDEX_POLO		= 0,//id 0
		CAR_INDEX_LUHU		= 1,//id 1
		CAR_INDEX_HUMVEE	= 2,//id 2
		CAR_INDEX_GT		= 3,//id 3
		CAR_INDEX_YUEYE		= 4,//id 4
		CAR_INDEX_BIANFUCHE	= 5,//id 5
		CAR_INDEX_PAO1		= 6,//id 6
		CAR_INDEX_PAO2		= 7,//id 7
    }
	/// <summary>
	/// Cars Count.
	/// </summary>
    public const Int32 CARS_COUNT = 8;

    #endregion

    #region Get Info & 动态读取信息

    /// <summary>
    /// Attribute of car. 序列化，也是对应于json配置文件中的汽车属性
    /// </summary>
    public class CarAttr
    {        
        public readonly CarType type;
		/// <summary>
		/// Gets the speed.
		/// </summary>
		/// <value>The speed.</value>
        public readonly int speed;
		/// <summary>
		/// Gets the weight.
		/// </summary>
		/// <value>The weight.</value>
        public readonly int weight;
		/// <summary>
		/// Gets the handle.
		/// </summary>
		/// <value>The handle.</value>
        public readonly float handle;
		/// <summary>
		/// Gets the twisting.
		/// </summary>
		/// <value>The twisting.</value>
        public readonly float twisting;
		/// <summary>
		/// Gets the stable.
		/// </summary>
		/// <value>The stable.</value>
        public readonly float stable;
        /// <summary>
        /// Gets the coin cost when unlocking car.
        /// </summary>
        /// <value>The coin cost.</value>
        public int unlockGoldCost { get { return CarNumbericPlaning.cost[(int)type][0]; } }
        /// <summary>
        /// Gets the glory cost when unlocking car.
        /// </summary>
        /// <value>The glory cost.</value>
        public int unlockGloryCost { get { return CarNumbericPlaning.cost[(int)type][1]; } }
	
        /// <summary>
        /// Gets the hit hurt.
        /// </summary>
        /// <value>The hit hurt.</value>
        public int HitHurt { get { return weight * speed / 100; } }
        /// <summary>
        /// Reads one row of each CarNumbericPlaning table; the type must be in 0..7 or the array
        /// access throws. Example for POLO: speed 40, weight 450, stable 1.3, handle 1, twisting
        /// 1.3, so HitHurt is 450 * 40 / 100 = 180.
        /// </summary>
        internal CarAttr(CarType type)
        {
            this.type = type;
            speed = (int)CarNumbericPlaning.attribute[(int)type][0];
            weight = (int)CarNumbericPlaning.attribute[(int)type][1];
            handle = CarNumbericPlaning.handleAndTwisting[(int)type][0];
            twisting = CarNumbericPlaning.handleAndTwisting[(int)type][1];
            stable = CarNumbericPlaning.attribute[(int)type][2];
        }
    }

	/// <summary>
	/// Finds the car attr.
	/// </summary>
	/// <returns>The car attr.</returns>
	/// <param name="type">Type.</param>
    public static CarAttr FindCarAttr(CarType type)
    {
        // No range check: a CarType cast from an out-of-range int, such as a bad saved
        // equipedIndex, throws IndexOutOfRangeException.
        return items[(int)type];
    }

	/// <summary>
	/// Finds the equiped car attr.
	/// </summary>
	/// <returns>The equiped car attr.</returns>
    public static CarAttr FindEquipedCarAttr()
    {
        return FindCarAttr(equipedDriveCarIndex);
    }

	/// <summary>
	/// Gets the equiped car attr.
	/// </summary>
	/// <value>The equiped car attr.</value>
    public static CarAttr EquipedCarAttr
    {
        get
        {
            return items[(int)equipedDriveCarIndex];
        }
    }
    #endregion
    /// <summary>
    /// Gets a value indicating whether this instance is all unocked.
    /// </summary>
    /// <value><c>true</c> if this instance is all unocked; otherwise, <c>false</c>.</value>
    public static bool isAllUnocked
    {
        get
        {
			// Runs over however many flags were loaded, so a saved array shorter than CARS_COUNT
			// can still report true.
			for (int i = 0; i < _carsUnlocked.Length; i++)			
			{
				if (!_carsUnlocked[i])
				{
					return false;
				}
			}
			
			return true;
        }
    }	
    public static int unlockedCount
    {
        get
        {
            int count = 0;
            for (int i = 0; i < _carsUnlocked.Length; i++)
            {
                if (_carsUnlocked[i])
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Static fields are initialised in text order before this constructor runs, so items and the
    /// equipped default already exist; Load overwrites the unlock, discount and equipped values
    /// when a saved string is present.
    /// </summary>
    static CarsData()
    {
        if (!Load())
        {
            Init();
        }
    }

	/// <summary>
	/// Inits the data.
	/// </summary>
    static void Init()
    {
		// Fresh players own only the POLO, and it is equipped; no car starts discounted.
		_carsUnlocked = new bool[CARS_COUNT];
		_carsUnlocked[0] = true;
        equipedDriveCarIndex = CarType.CAR_INDEX_POLO;
		_carsDiscounted = new bool[CARS_COUNT];
    }

    #region prefab path 路径定位
    private const string CAR_PATH_PREFIX = "Prefabs/DriveCars/";

	/// <summary>
	/// The PRE    FAB_ PATH.
	/// </summary>
    static readonly string[] PREFAB_PATH = new string[] {
        "Prefabs/DriveCars/car_polo",
        "Prefabs/DriveCars/car_luhu",
        "Prefabs/DriveCars/car_humvee",
        "Prefabs/DriveCars/car_GT",
        "Prefabs/DriveCars/car_YUEYE",
        "Prefabs/DriveCars/car_bianfuche",
        "Prefabs/DriveCars/car_pao1",
        "Prefabs/DriveCars/car_pao2"
    };

	/// <summary>
	/// The cars small image.
	/// </summary>
    public static readonly string[] carsSmallImage = new string[]
    { 
        menu.R.factory_polo,
        menu.R.factory_luhu,
        menu.R.factory_humvee,
        menu.R.factory_gt,
        menu.R.factory_yueye,
        menu.R.factory_bianfuche,
        menu.R.factory_pao1,
        menu.R.factory_pao2
    };
    #endregion
    #region Record & Save Load 记录，加载和保存
    #region data
    static bool[] _carsUnlocked;
    static bool[] _carsDiscounted;
    public static CarType equipedDriveCarIndex = CarType.CAR_INDEX_PAO2;
    static CarAttr[] items = new CarAttr[] 
    {
        new CarAttr(CarType.CAR_INDEX_POLO),
        new CarAttr(CarType.CAR_INDEX_LUHU),
        new CarAttr(CarType.CAR_INDEX_HUMVEE),
        new CarAttr(CarType.CAR_INDEX_GT),
        new CarAttr(CarType.CAR_INDEX_YUEYE),
        new CarAttr(CarType.CAR_INDEX_BIANFUCHE),
        new CarAttr(CarType.CAR_INDEX_PAO1),
        new CarAttr(CarType.CAR_INDEX_PAO2),
    };
    #endregion
    #region save data		
    static string CARSDATA_PREF_KEY = "carsdata_pref";

	/// <summary>
	/// Carses the data pref.
	/// </summary>
	internal class CarsDataPref
    {
		public bool[] carsUnlockedPref;
		public int equipedIndex;
        public bool[] carsDiscounted;
		/// <summary>
		/// Creates the cars data pref class.
		/// </summary>
		/// <returns>The cars data pref class.</returns>
		public static CarsDataPref CreateCarsDataPrefClass()
		{
			CarsDataPref carsDataPref = new CarsDataPref();
			// Stores references to the live arrays rather than copies, so the serialized JSON
			// reflects their state at the moment of the call.
			carsDataPref.carsUnlockedPref = CarsData._carsUnlocked;
			carsDataPref.equipedIndex = (int)CarsData.equipedDriveCarIndex;
            carsDataPref.carsDiscounted = CarsData._carsDiscounted;
			return carsDataPref;
		}
	
	}

	/// <summary>
	/// Load this instance.
	/// </summary>
    static bool Load()
    {	
		// A missing key yields the given default; the length check treats an empty string as
		// nothing saved, so Init runs instead.
		string pref = PlayerPrefs.GetString(CARSDATA_PREF_KEY, null);
		if (pref != null && pref.Length > 0)
		{
			// Any array missing from the JSON comes back null and replaces the live array, and
			// later index access on it would throw.
			CarsDataPref carsDataPref = JsonMapper.ToObject<CarsDataPref>(pref);
			CarsData._carsUnlocked = carsDataPref.carsUnlockedPref;
            CarsData._carsDiscounted = carsDataPref.carsDiscounted;
			// The int is cast without a range check, so a value outside 0..7 only fails later,
			// when FindEquipedCarAttr indexes items.
			CarsData.equipedDriveCarIndex = (CarType)carsDataPref.equipedIndex;
			return true;			
		}
		return false;
    }
	
	/// <summary>
	/// Saves to pref.
	/// </summary>
    public static void SaveToPref()
    {
		CarsDataPref carsDataPref = CarsDataPref.CreateCarsDataPrefClass();
		string json = JsonMapper.ToJson(carsDataPref);
		PlayerPrefs.SetString(CARSDATA_PREF_KEY, json);		
    }
    #endregion
    #endregion
	
	#region From mission
    /// <summary>
    /// Starts above the threshold of 10 used in CurrentRecommendCar, so a recommendation can appear
    /// on the first check.
    /// </summary>
    public static int playCountSinceLastRecommand = 20;
    public static void CheckUnlock()
    {
        CarType? recommend = CurrentRecommendCar;
        if (recommend != null)
        {
            ConductCtrl.SetToUnlockCar((CarType)recommend);
        }
    }

    /// <summary>
    /// Fires the callback once per car whose disCountAtMission entry equals the current mission and
    /// which is neither owned nor already discounted, then marks it so it never fires again.
    /// Entries of -1 never match because CurrentMissionIndex is at least 0.
    /// </summary>
    public static void CheckDiscount(System.Action<CarType,float> action)
    {
        for(int i=0;i<CarNumbericPlaning.disCountAtMission.Length;i++)
        {
            if(_carsDiscounted[i] || _carsUnlocked[i])
            { continue; }
            if(CarNumbericPlaning.disCountAtMission[i] == MissionData.CurrentMissionIndex )
            {
                action((CarType)i, CarNumbericPlaning.disCountPercent[i]);
                _carsDiscounted[i] = true;
            }
        }
    }
    #endregion

    /// <summary>
    /// Scans from the most expensive car down and stops at the first owned car, so a car is
    /// recommended only when every car above it is still locked. A car is recommended only once the
    /// mission is past its expectedBoughtAt value but not past the next car's, more than 10 plays
    /// have gone by, and both costs can be paid. Example: at mission 30, index 2 (25 &lt; 30 &lt;=
    /// 38) is the candidate, provided cars 3..7 are locked.
    /// </summary>
    public static CarType? CurrentRecommendCar
    {
        get
        {
            int[] missions = CarNumbericPlaning.expectedBoughtAt;

            int currentMission = MissionData.CurrentMissionIndex;
            for (int i = missions.Length - 1; i >= 0; i--)
            {
                CarType type = (CarType)i;
                if (GetCarsUnlock(type))
                {
                    return null;
                }
                if (currentMission > missions[i])
                {
                    if (i < missions.Length - 1 && currentMission > missions[i + 1])
                    {
                        return null;
                    }
                    else if (playCountSinceLastRecommand > 10)
                    {
                        if (!CheckHasEnoughGoldOrGloryToBuy(type))
                        {
                            return null;
                        }
                        return type;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }
    }

    static bool CheckHasEnoughGoldOrGloryToBuy(CarType type)
    {
        CarAttr attr = CarsData.FindCarAttr(type);
        // Both costs are checked even though each car's cost row uses only one currency, because
        // the zero in the other column always passes.
        if (Profile.meritorious >= attr.unlockGloryCost && Profile.gold >= attr.unlockGoldCost)
        {
            return true;
        }
        return false;
    }
    public static GameObject LoadCarPrefab(CarType type)
    {
        return Global.LoadPrefab(PREFAB_PATH[(int)type]);
    }
    public static GameObject LoadEquipedCarPrefab()
    {
        return LoadCarPrefab(equipedDriveCarIndex);
    }
	#region fuled or not
	public static bool GetCarsUnlock(CarType type)
	{
		// Throws for an index beyond the loaded array rather than returning false.
		return _carsUnlocked[(int)type];
	}
	public static void UnlockCar(CarType type)
	{
		_carsUnlocked[(int)type] = true;
		// Runs the achievement check right after setting the flag so the new count is visible to
		// it; nothing is saved until SaveToPref or Global.SaveAllData.
		AchievementData.CheckUnlockCars();
	}
	#endregion
}
