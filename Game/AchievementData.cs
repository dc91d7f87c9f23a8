/*
 * Tracks eleven multi-step achievements: each Achievement pulls a progress number from its
 * matching entry in checkConditions, keeps the highest value seen, and marks its step done once
 * that value reaches the step's goal, then calls delegateAchievementFinished. Game code calls the
 * CheckX method that matches each event. The finished flag stays set until NextGoal moves on to
 * the next step. Value and step for every achievement are stored as JSON in PlayerPrefs; the
 * static constructor loads them on first use and Save writes a fresh snapshot.
 */
using achievement;
using LitJson;
using System;

public class AchievementData
{
	public const string ACHIEVEMENT_DATA_KEY = "crossx_achievement_key";

	/// <summary>
	/// Titles, descriptions, checkConditions and achievements are all indexed by achievement
	/// number, so each position must mean the same achievement in every array.
	/// </summary>
	public static string[] titlesID = 
	{
		R.achievement_title_endless_Journey,
		R.achievement_title_lone_hero,
		R.achievement_title_endless_Journey,
		R.achievement_title_cold_blooded,
		R.achievement_title_getting_skilled,
		R.achievement_title_money_first,
		R.achievement_title_admiral,
		R.achievement_title_car_lover,
		R.achievement_title_gun_lover,
		
		R.achievement_title_high_tech_fans,
		R.achievement_title_crazy_shooter
	};
	
	public static string[] desID = 
	{
		R.achievement_drive_meters,
		R.achievement_drive_meters,
		R.achievement_drive_meters_total,
		R.achievement_zombie_total,
		R.achievement_complete_missions,
		R.achievement_gain_coin,
		R.achievement_gain_glory,
		R.achievement_unlock_all_cars,
		R.achievement_unlock_all_guns,
		
		R.achievement_upgrate_all_laser_guns,
		R.achievement_upgrade_magazine
		
	};

	public static Func<Achievement, int>[] checkConditions =
	{
		(ac) =>{
			//no.1 first achievement
			// The first achievement counts only endless runs. A scene limit of -1 allows any
			// scene; otherwise the run must be in that scene.
			if(Global.gameMode == GameMode.ENDLESS)
			{
				if(ac.sceneLimit == -1)
					return (int)Global.distance;
				else if(ac.sceneLimit == Global.SceneIndex)
					return (int)Global.distance;
				else 
					return 0;
			}
			return 0;
		},
		(ac) =>{
			// The second achievement counts endless distance only while Global.hasAttacked is
			// still false; any other run reports 0.
			if(Global.gameMode != GameMode.ENDLESS)
				return 0;
			if (Global.hasAttacked)
				return 0;
			return (int)Global.distance;
		},
		(ac) =>{
			return (int)Global.record.totalDistance;
		},
		(ac) =>{
			return Global.record.killedZombieTotal;
		},
		(ac) =>{
			return MissionData.CurrentMissionIndex;
		},
		(ac) =>{
			return Profile.purchaseGoldTotal;
		},
		(ac) =>{
			return Profile.purchaseGloryTotal;
		},
		(ac) =>{
			return CarsData.unlockedCount;
		},
		(ac) =>{
			return GunStore.kindsCountOfBoughtGun;
		}
		,
		(ac) =>{
			// These conditions report only 1 or 0, so their progress can only meet a goal of at
			// most 1.
			return TopGunData.isAllSkillMax ? 1: 0;
		},
		(ac) =>{
			return GunData.isAllGunUpgradeMax ? 1: 0;
		}
	};
	
	/// <summary>
	/// Declared after the three tables because the Achievement constructor reads them during static
	/// initialization; field initializers run in textual order, so moving this above them would
	/// leave those arrays null.
	/// </summary>
	public static Achievement[] achievements =
	{
		new Achievement(0),
		new Achievement(1),
		new Achievement(2),
		new Achievement(3),
		new Achievement(4),
		new Achievement(5),
		new Achievement(6),
		new Achievement(7),
		new Achievement(8),
		new Achievement(9),
		new Achievement(10),
	};
	
	public static Action<Achievement> delegateAchievementFinished;

	/// <summary>
	/// Runs after every field initializer, so Load writes saved progress into achievements that
	/// already exist.
	/// </summary>
	static AchievementData()
	{
		Load();
	}

	public static void CheckDrive()
	{
		// Indices 0 to 2 all depend on driven distance, so one call rechecks all three.
		for(int i = 0; i < 3; i++)
			achievements[i].Check();
	}
	public static void CheckKill()
	{
		achievements[3].Check();
	}
	public static void CheckMissionCompleted()
	{
		achievements[4].Check();
	}
	public static void CheckPurchaseGold()
	{
		achievements[5].Check();
	}
	public static void CheckPurchaseGlory()
	{
		achievements[6].Check();
	}
	public static void CheckUnlockCars()
	{
		achievements[7].Check();
	}
	public static void CheckUnlockGuns()
	{
		achievements[8].Check();
	}

	public static void CheckUpgradeLaser()
	{
		achievements[9].Check();
	}
	public static void CheckUpgradeMagezine()
	{
		achievements[10].Check();
	}
	/// <summary>
	/// Finished flags are cleared only by NextGoal or InitCurrentValue, so an achievement stays
	/// reported here until its next step is taken.
	/// </summary>
	public static bool hasAchievementDone
	{
		get{
			for(int i = 0; i < achievements.Length; i++)
			{
				if(achievements[i].isCurrentGoalFinished)
					return true;
			}
			
			return false;
		}
	}

	/// <summary>
	/// Same scan as hasAchievementDone, but it yields the lowest matching index, or -1 when none is
	/// finished.
	/// </summary>
	public static int unAwardedAchievementIndex
	{
		get{
			for(int i = 0; i < achievements.Length; i++)
			{
				if(achievements[i].isCurrentGoalFinished)
					return i;
			}

			return -1;
		}
	}
	
	public static void Load()
	{
		var achiDataStr = UnityEngine.PlayerPrefs.GetString(ACHIEVEMENT_DATA_KEY, string.Empty);
		if(!string.IsNullOrEmpty(achiDataStr))		
		{
			var achiData = JsonMapper.ToObject<AchievementDataPref>(achiDataStr);
			if(achiData != null && achiData.achiList != null)
			{
				// Saved entries match achievements by position; with no saved key, every
				// achievement keeps value 0 at step 0.
				for(int i = 0; i < achiData.achiList.Length; i++)
				{
					achievements[i].InitCurrentValue(achiData.achiList[i].currentValue, achiData.achiList[i].currentStep);
				}
			}
		}
	}
	public static void Save()
	{
		// The AchievementDataPref constructor snapshots the value and step of every achievement,
		// so building it is the whole serialization step.
		var pref = new AchievementDataPref();
		var json = JsonMapper.ToJson(pref);
		UnityEngine.PlayerPrefs.SetString(ACHIEVEMENT_DATA_KEY, json);
	}
	
	class AchievementDataPref
	{
		public Achievement.AchievementPref[] achiList;
		
		public AchievementDataPref()
		{
			achiList = new Achievement.AchievementPref[achievements.Length];
			for(int i = 0; i < achiList.Length; i++)
			{
				achiList[i] = achievements[i].CreatePrefClass();
			}
		}
	}
	
	
}
/// <summary>
/// One achievement with a ladder of goals in steps; _currentStepIndex selects the active goal and
/// moves past the end once every step is done.
/// </summary>
public class Achievement
{
	public string titleId;
	public string desId;
	
	public int currentValue;

	int _currentStepIndex;
	public int[] steps;

	int _index;

	bool _isCurrentFinished;

	public Func<Achievement, int> updateValueDelegate;

	
	public Achievement(int idx)
	{
		_index = idx;

		titleId = AchievementData.titlesID[idx];
		desId = AchievementData.desID[idx];
		steps = AchievementNumbericPlaning.task[idx];
		currentValue = 0;

		updateValueDelegate = AchievementData.checkConditions[idx];
	}

	/// <summary>
	/// The finished flag is not stored; it is recomputed against the restored step's goal, and a
	/// step out of range counts as all finished.
	/// </summary>
	public void InitCurrentValue(int currentValue, int currentStep)
	{
		this.currentValue = currentValue;
		_currentStepIndex = currentStep;
		if(!isAllFinished)
			_isCurrentFinished = currentValue >= steps[currentStep];
		else
			_isCurrentFinished = false;
	}

	/// <summary>
	/// -1 means no scene restriction; it is also returned past the end of the sceneLimit table or
	/// after the last step.
	/// </summary>
	public int sceneLimit
	{
		get{ 
			if(_index < AchievementNumbericPlaning.sceneLimit.Length && !isAllFinished)
				return AchievementNumbericPlaning.sceneLimit[_index][_currentStepIndex];
			return -1;
		}
	}

	public int currentCoinRewards
	{
		get{
			if(isAllFinished) return 0;
			// Rewards hold two entries per step, coin first: step 1 reads coin at index 2 and
			// glory at index 3.
			return AchievementNumbericPlaning.rewards[_index][_currentStepIndex * 2];
		}
	}
	public int currentGloryRewards
	{
		get{ 
			if(isAllFinished) return 0;
			return AchievementNumbericPlaning.rewards[_index][_currentStepIndex * 2 + 1];
		}
	}
	public int currentGoal
	{
		get{ 
			if(isAllFinished) return 0;
			return steps[_currentStepIndex];
		}
	}
	public bool isAllFinished
	{
		get{ return _currentStepIndex < 0 || _currentStepIndex >= steps.Length;}
	}
		
	public bool isCurrentGoalFinished
	{
		get{ return _isCurrentFinished; }
	}
	public int currentStep
	{
		get{ return _currentStepIndex;}
	}

	public void NextGoal()
	{
		_currentStepIndex++;
		_isCurrentFinished = false;
		Check();
	}

	/// <summary>
	/// Progress never goes down: a lower delegate value is ignored, and a value at or above the
	/// goal is clamped to it. With steps {100, 500} and a delegate returning 700, step 0 finishes
	/// at 100; NextGoal then moves to step 1, rechecks and finishes it at 500 at once.
	/// </summary>
	public void Check()
	{
		if(isAllFinished)
			return;

		if(_isCurrentFinished)
			return;

		if(updateValueDelegate != null)
		{
			var newValue = updateValueDelegate(this);
			if(newValue > currentValue)
			{
				currentValue = newValue;
			}
			
			var goal = steps[_currentStepIndex];
			if(currentValue >= goal)
			{
				currentValue = goal;
				_isCurrentFinished = true;

				// This fires once per step, because later Check calls return early while the
				// finished flag is set.
				if(AchievementData.delegateAchievementFinished != null)
				{
					AchievementData.delegateAchievementFinished(this);
				}
			}			
		}
	}
	
	internal AchievementPref CreatePrefClass()
	{
		return new AchievementPref(currentValue, _currentStepIndex);
	}
	
	
	internal class AchievementPref
	{
		public int currentValue;
		public int currentStep;

		public AchievementPref()
		{
			currentValue = 0;
			currentStep = 0;
		}
		public AchievementPref(int currentValue, int currentStep)
		{
			this.currentValue = currentValue;
			this.currentStep = currentStep;
		}
	}
}
