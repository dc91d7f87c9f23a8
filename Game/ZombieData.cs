/*
 * Supplies zombie types and per-level attributes. In mission mode, RefreshZombiePercent loads the
 * mission's type chances and per-type levels, which RandomTypeInMission and FindAttributeOnLevel
 * then read. In other modes types are uniform and the level follows scene and distance.
 * ZombieAttrbute pairs a static base entry with a level and looks up blood, power and recovery in
 * the numeric tables.
 */
using UnityEngine;

public class ZombieData
{
	private const int MAX_LEVEL = 10;
	private static float[] typePercentInMission;
	private static int[] levels;

	public static ZombieType RandomType {
		get {
			// Each of the four types is equally likely; CreateRandomAttrbute uses this regardless
			// of mode.
			var v = Random.Range (0, 4);
	
			return (ZombieType)v;
		}
	}
	static float[] GetPercent (int missionIndex)
	{
		var percents = MissionNumbericPlaining.ZombiesInMission [missionIndex] [0];
		// Table values are percentages, so 40 becomes 0.4.
		return new float[] { percents [0] / 100f, percents [1] / 100f, percents [2] / 100f, percents [3] / 100f };
	}
	static int[] GetLevels (int missionIndex)
	{
		var missionLevels = MissionNumbericPlaining.ZombiesInMission [missionIndex] [1];
		// The table lists levels as Normal, Miss, Recover, Strength; this reorders them into enum
		// order so that levels[(int)type] finds the right one.
		return new int[] { missionLevels [0], missionLevels [3], missionLevels [2], missionLevels [1] };
	}
		
	/// <summary>
	/// Must run before RandomTypeInMission or FindAttributeOnLevel in mission mode, because those
	/// read the arrays filled here.
	/// </summary>
	public static void RefreshZombiePercent (int missionIndex)
	{
		typePercentInMission = GetPercent (missionIndex);
		levels = GetLevels (missionIndex);
	}

	public static ZombieType RandomTypeInMission {
		get {

			if (Global.gameMode == GameMode.MISSION) {
				var randomV = Random.value;
				// Chances are summed in table order. With 0.5, 0.2, 0.2, a roll of 0.65 fails
				// Normal at 0.5 and lands on Miss at 0.7. Strength takes whatever is left.
				float typePercent = typePercentInMission [0];
				if (randomV < typePercent) {
					return ZombieType.Normal;
				} 
				typePercent += typePercentInMission [1];
				if (randomV < typePercent) {
					return ZombieType.Miss;
				}
				typePercent += typePercentInMission [2];
				if (randomV < typePercent) {
					return ZombieType.Recover;
				}
				return ZombieType.Strength;
			} else {
				// Outside mission mode all four types are equally likely; the upper bound 4 is
				// exclusive.
				var v = Random.Range (0, 4);
	
				return (ZombieType)v;
			}


		}
	}

	public static ZombieAttrbute FindAttributeOnLevel (ZombieType type)
	{
		if (Global.gameMode == GameMode.MISSION) {
			var level = levels [(int)type];
			return new ZombieAttrbute (zombieAttributeStatic [(int)type], level);
		} else {
			var sceneI = Global.SceneIndex;
			// Outside mission mode the level goes up by 3 per scene and by 1 per 20 distance, capped
			// at 9. For example, scene 1 at distance 50 gives 5.
			var level = sceneI * 3 + (int)Global.distance / 20;
			if (level > 9) {
				level = 9;
			}
			return new ZombieAttrbute (zombieAttributeStatic [(int)type], level);
		}
	}
	public static ZombieAttrbute CreateRandomAttrbute ()
	{
		return FindAttributeOnLevel (RandomType);
	}

	/// <summary>
	/// Indexed by the type's value, so entries must stay in enum order. Only Miss has a nonzero
	/// base miss chance.
	/// </summary>
	private static readonly ZombieAttributeBase[] zombieAttributeStatic = new ZombieAttributeBase[] { 
		new ZombieAttributeBase (ZombieType.Normal, 0, 0f),
		new ZombieAttributeBase (ZombieType.Strength, 0, 0f),
		new ZombieAttributeBase (ZombieType.Recover, 0, 0f),
		new ZombieAttributeBase (ZombieType.Miss, 0, 0.3f)
	};
        
	/// <summary>
	/// One color per level, so BloodColor needs levels 0 to 9.
	/// </summary>
	private static Color[] BLOOD_COLOR_ARRAY = new Color[] {
		new Color(0f,(float)0xfb/0xff,(float)0x3c/0xff),
		new Color((float)0x02/0xff,(float)0xfc/0xff,(float)0xd7/0xff),
		new Color((float)0x70/0xff,(float)0xa9/0xff,(float)0xff/0xff),
		new Color((float)0xbd/0xff,(float)0xff/0xff,(float)0x3f/0xff),
		new Color((float)0xff/0xff,(float)0xde/0xff,(float)0x00/0xff),
		new Color((float)0xff/0xff,(float)0x7e/0xff,(float)0x00/0xff),
		new Color((float)0xbb/0xff,(float)0x4f/0xff,(float)0xff/0xff),
		new Color((float)0x02/0xff,(float)0x54/0xff,(float)0xfc/0xff),
		new Color((float)0xff/0xff,(float)0x21/0xff,(float)0xd8/0xff),
		new Color((float)0xcc/0xff,(float)0x0/0xff,(float)0x0/0xff) };
        
	public enum ZombieType
	{
		Normal,
		Strength,
		Recover,
		Miss
	}

	/// <summary>
	/// As a struct it is copied on assignment, so damage or recovery applied to a copy leaves the
	/// original's blood unchanged.
	/// </summary>
	public struct ZombieAttrbute
	{
		ZombieAttributeBase _baseAttr;
		
		float _currentBlood;
		int _level;

		public ZombieAttrbute (ZombieAttributeBase baseAttr, int level)
		{
			_baseAttr = baseAttr;
			_level = level;
			// The field is set to 0 first because a struct constructor must assign every field
			// before MaxBlood, a property of this instance, can be read.
			_currentBlood = 0;
			_currentBlood = MaxBlood;
		}
		

		
		public float BloodPercent {
			get {
				return _currentBlood / MaxBlood;
			}
		}

		public float CurrentBlood {
			get {
				return _currentBlood;
			}
			set {
				// Negative blood is clamped to 0; there is no upper clamp here.
				_currentBlood = value < 0 ? 0 : value;
			}
		}

		public float MaxBlood {
			get {
				return ZombieNumbericPlaning.Blood [(int)_baseAttr.type] [_level];
			}
		}

		public float Power {
			get {
				return ZombieNumbericPlaning.AttackPower [(int)_baseAttr.type] [_level];
			}
		}

		public float AttackRate {
			get {
				return _baseAttr._baseAttackRate;
			}
		}

		public float Recovery {
			get {
				return ZombieNumbericPlaning.Recovery [(int)_baseAttr.type] [_level];
			}
		}

		public float MissProb {
			get {
				return _baseAttr._baseMissProb;
			}
		}
		
		public int Level {
			get {
				return _level;
			}
		}
		
		public Color BloodColor {
			get {
				return BLOOD_COLOR_ARRAY[_level];
			}
		}
			

		public void RecoverBlood ()
		{
			// Recovery is a rate per second, scaled by frame time and capped at MaxBlood.
			_currentBlood += Time.deltaTime * Recovery;
			if (_currentBlood > MaxBlood) {
				_currentBlood = MaxBlood;
			}
		}
		

	}

	public class ZombieAttributeBase
	{

		public ZombieData.ZombieType type;
		internal int _baseAttackRate;
		internal float _baseMissProb;

		public ZombieAttributeBase (ZombieData.ZombieType type, int baseAttackRate, float baseMissProb)
		{
			_baseAttackRate = baseAttackRate;
			_baseMissProb = baseMissProb;
			this.type = type;
		}
	}
		

}
