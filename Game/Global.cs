using UnityEngine;
using LitJson;



public class Global
{
    private const string isNotificationOnKey = "crossx_notification_on";
    private static string isFirstUserKey = "crossx_isFirstUser";
    private static string isRatedKey = "crossx_isRated";
    public static GameMode gameMode = GameMode.MISSION;
    #region score record
    public readonly static Record record = new Record();
	public static int playCount = 0;
    private static float _distance;
    private static int _killedZombie;
    public static bool hasAttacked = false;
    private static bool _isPaused;
    public static bool isGameOver = false;
	private static int _collectedCoins = 0;
    #endregion

    /// <summary>
    /// The first-user flag is read once and then cleared in PlayerPrefs, so only the first launch
    /// ever sees true; the cleared value reaches disk when PlayerPrefs flushes.
    /// </summary>
    static Global()
    {
        Reset();
        _isFirstUser = PlayerPrefs.GetInt(isFirstUserKey, 1) != 0;
        PlayerPrefs.SetInt(isFirstUserKey, 0);
    }

	/// <summary>
	/// Resets this instance.
	/// </summary>
    public static void Reset()
    {
		_distance = 0;
		_killedZombie = 0;
        MissionData.CurrentMission.Reset();
        // Goes through the property so Time.timeScale is put back to 1 as well.
        isPaused = false;
        hasAttacked = false;
        isGameOver = false;
        _collectedCoins = 0;
    }
    #region First user
    /// <summary>
    /// Gets a value indicating whether this instance is first user.
    /// </summary>
    /// <value><c>true</c> if this instance is first user; otherwise, <c>false</c>.</value>
    static bool _isFirstUser;
    public static bool isFirstUser
    {
        get { return _isFirstUser; }
        set { _isFirstUser = value; }
    }
    #endregion
    #region Sence 场景相关设置
	private static int _sceneIndex = 0;

	/// <summary>
	/// Gets or sets the index of the scene.
	/// </summary>
	/// <value>The index of the scene.</value>
    public static int SceneIndex
    {
        get
        {
            if (gameMode == GameMode.ENDLESS)
            {
                return _sceneIndex;
            }
            else
            {
                // In story mode every 30 missions moves on to the next scene, capped at the third.
                // Example: mission 45 gives 1, and mission 95 gives 3, which is capped to 2.
                int scene = MissionData.CurrentMissionIndex / 30;

                if (scene > 2)
                    scene = 2;

                return scene;
            }
        }
        set { _sceneIndex = value; }
    }
    #endregion
	#region Some filed property
	/// <summary>
	/// Gets or sets a value indicating whether this instance is rated.
	/// </summary>
	/// <value><c>true</c> if this instance is rated; otherwise, <c>false</c>.</value>
    public static bool isRated
    {
        get { return PlayerPrefs.GetInt(isRatedKey, 0) == 1; }
        set { PlayerPrefs.SetInt(isRatedKey, value ? 1 : 0); }
    }

	/// <summary>
	/// Gets a value indicating whether this instance is notification on.
	/// </summary>
	/// <value><c>true</c> if this instance is notification on; otherwise, <c>false</c>.</value>
    public static bool isNotificationOn
    {
        get { return PlayerPrefs.GetInt(isNotificationOnKey, 1) == 1; }
        set { PlayerPrefs.SetInt(isNotificationOnKey, value ? 1 : 0); }
    }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is paused.
	/// </summary>
	/// <value><c>true</c> if this instance is paused; otherwise, <c>false</c>.</value>
    public static bool isPaused
    {
        get { return _isPaused; }
        set
        {
            _isPaused = value;
            // Pausing freezes scaled time for the whole game, not only this state.
            Time.timeScale = value ? 0 : 1;
        }
    }

	/// <summary>
	/// Gets the distance.
	/// </summary>
	/// <value>The distance.</value>
    public static float distance
    {
        get { return _distance; }
    }
	
	/// <summary>
	/// Gets the collected coins.
	/// </summary>
	/// <value>The collected coins.</value>
	public static int collectedCoins
	{
		get{ return _collectedCoins; }
	}
	
    /// <summary>
    /// Piecewise reward with a steeper rate in each band; the additive bases 440, 1440 and 2620
    /// keep the curve continuous at 40, 60 and 80, and the whole result is scaled by 0.3 and
    /// truncated. Example: a distance of 50 gives (10 * 50 + 440) * 0.3 = 282.
    /// </summary>
    public static int distanceCoins
    {
        get
        {
            if (_distance < 40)
            {
                return (int)(_distance * 11f * 0.3f);
            }
            else if (_distance < 60)
            {
                return (int)(((_distance - 40) * 50f + 440f) * 0.3f);
            }
            else if (_distance < 80)
            {
                return (int)(((_distance - 60) * 59f + 1440f) * 0.3f);
            }
            else
            {
                return (int)(((_distance - 80) * 61f + 2620f) * 0.3f);
            }
        }
    }

	/// <summary>
	/// Adds the distance.
	/// </summary>
	/// <param name="d">The distance.</param>
    public static void AddDistance(float d)
    {
        _distance += d;
		record.totalDistance += d;
    }

	/// <summary>
	/// Gets the killed zombie.
	/// </summary>
	/// <value>The killed zombie.</value>
    public static int killedZombie
    {
        get { return _killedZombie; }
    }
	
	/// <summary>
	/// Adds the killed zombie.
	/// </summary>
	/// <param name="count">The number of zombies killed.</param>
  /// <param name="level">The level of zombies killed.</param>
    public static void AddKilledZombie(int count, int level)
    {
        _killedZombie += count;
		record.killedZombieTotal += count;
		// The level indexes EconomicData.CoinsPerZombie and must be in 0..9; the coins are added
		// once per call regardless of count.
		_collectedCoins += EconomicData.CoinsPerZombie[level];
		AchievementData.CheckKill();
    }
    #endregion
    #region load prefab
    public static GameObject LoadPrefab(string path)
    {
        return Resources.Load(path, typeof(GameObject)) as GameObject;
    }
	#endregion
    #region save data 
    public static void SaveAllData()
    {
        GunStore.SaveToPref();
        TopGunData.SaveToPref();
        CarsData.SaveToPref();
        GunData.SaveToPref();
        MissionData.Save();
        Profile.SaveToPreference();
        AchievementData.Save();
        record.Save();
        TutorialCache.Save();
        EndLessData.Save();
        // Each store above only sets keys; this one call writes them all to disk.
        PlayerPrefs.Save();
    }
	#endregion

    #region Record 本地化的记录器
    /// <summary>
    /// Record.
    /// </summary>
    public class Record
    {
        private const string BEST_DISTANCE_SAVE_KEY = "crossx_bestDistance";
        private const string BEST_KILLED_ZOMBIES_TOTAL_SAVE_KEY = "crossx_killedzombiestotal";
        private const string TOTAL_DISTANCE_SAVE_KEY = "crossx_totalDistance";
        public Record()
        {
            // The best distance is stored as an int, and the total distance is truncated to an int
            // on save, so fractions are lost across sessions.
            distance = PlayerPrefs.GetInt(BEST_DISTANCE_SAVE_KEY, 0);
            killedZombieTotal = PlayerPrefs.GetInt(BEST_KILLED_ZOMBIES_TOTAL_SAVE_KEY, 0);
            totalDistance = PlayerPrefs.GetInt(TOTAL_DISTANCE_SAVE_KEY, 0);
        }
        public int distance;
	
		/// <summary>
		///Killed zombies total.
		/// </summary>
		public int killedZombieTotal;		

		/// <summary>
		///Total distance.
		/// </summary>
        public float totalDistance;

        public void Save()
        {
            PlayerPrefs.SetInt(BEST_DISTANCE_SAVE_KEY, distance);
            PlayerPrefs.SetInt(BEST_KILLED_ZOMBIES_TOTAL_SAVE_KEY, killedZombieTotal);
            PlayerPrefs.SetInt(TOTAL_DISTANCE_SAVE_KEY, (int)totalDistance);
        }

    }
    #endregion
}
