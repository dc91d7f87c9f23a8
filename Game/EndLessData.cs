/*
 * Keeps whether endless scenes two and three are unlocked, loading the flags from PlayerPrefs once
 * and writing them back in Save. A scene also counts as unlocked once mission progress reaches its
 * range.
 */
using UnityEngine;


/// <summary>
/// End less data in charge of unlocking scene and save.
/// </summary>
public static class EndLessData
{
    private const string SCENE_TWO_UNLOCKED_PREF = "crossx_scene2_unlocked_pref";
    private const string SCENE_THREE_UNLOCKED_PREF = "crossx_scene3_unlocked_pref";
	public const int unlockTwoCost = 100;
	public const int unlockThreeCost = 300;
	
    static bool _sceneTwoUnlocked;
    static bool _sceneThreeUnlocked;
	
    static EndLessData()
    {
		// Any stored value other than 0 counts as unlocked; a missing key reads as 0.
		_sceneTwoUnlocked = PlayerPrefs.GetInt(SCENE_TWO_UNLOCKED_PREF, 0) == 0 ? false : true;
		_sceneThreeUnlocked = PlayerPrefs.GetInt(SCENE_THREE_UNLOCKED_PREF, 0) == 0 ? false : true;
    }
    public static void Save()
    {
		PlayerPrefs.SetInt(SCENE_TWO_UNLOCKED_PREF, _sceneTwoUnlocked ? 1 : 0);
		PlayerPrefs.SetInt(SCENE_THREE_UNLOCKED_PREF, _sceneThreeUnlocked ? 1 : 0);
    }

	#region Unlocked log in every mission
	public static bool isSceneOneUnlocked
	{
	    get
	    {
	        return true;
	    }
	}
	
	public static bool isSceneTwoUnlocked
	{
	    get
	    {
	        // Integer division by 30 maps missions 30 and later to at least 1, so mission 45
	        // unlocks scene two even without the stored flag.
	        return MissionData.CurrentMissionIndex / 30 >= 1 || _sceneTwoUnlocked;
	    }
	    set
	    {
	        // The assigned value is ignored; any assignment marks the scene unlocked, and it
	        // persists only after Save.
	        _sceneTwoUnlocked = true;
	    }
	}
	
	public static bool isSceneThreeUnlocked
	{
	    get
	    {
	        // Needs mission index 60 or higher (60 / 30 = 2), or the purchased flag.
	        return MissionData.CurrentMissionIndex / 30 >= 2 || _sceneThreeUnlocked;
	    }
	    set
	    {
	        _sceneThreeUnlocked = true;
	    }
	}
	#endregion
}
