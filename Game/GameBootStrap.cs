using UnityEngine;
using System.Collections;

/// <summary>
/// Boot object of the game scene, the counterpart of MenuBootStrap. Awake resets the per-run state
/// and holds the scene paused behind the loading screen; Go, called when the loading screen is
/// tapped, lets the run start.
/// </summary>
public class GameBootStrap : SingletonMonoBehaviour<GameBootStrap>
{
	void Awake()
	{
		// Per-run state: distance, kills, coins, mission counters, game-over and pause flags, and
		// full magazines for the equipped guns.
		Global.Reset();
		GunStore.Reset();
		// Zombie types and levels of this mission; read as soon as ZombieManager.Start spawns.
		ZombieData.RefreshZombiePercent(MissionData.CurrentMissionIndex);
		
		// The scene runs under the loading screen until Go, so nothing may drive or fight yet.
		Global.isPaused = true;
	}
	
	void Start()
	{
		// Played without the loading screen (as the editor plays this scene), the run starts at once.
		if (SingletonMonoBehaviour<Loading>.instance == null)
		{
			Go();
		}
	}
	
	public void Go()
	{
		Global.playCount++;
		CarsData.playCountSinceLastRecommand++;
		
		// The speed ramp runs on scaled time, so it starts once the game is unpaused.
		SingletonMonoBehaviour<GameController>.instance.driveCar.BootStrap();
		
		StartCoroutine(GoCoroutine());
	}
	
	/// <summary>
	/// An opening story (missions 0, 30, 60) holds the pause until it is skipped. After it, mission
	/// 0 leaves the pause to the talk and tutorial tips; other missions show the mission board,
	/// whose OK unpauses. Endless runs and mission 0 without a story start at once.
	/// </summary>
	IEnumerator GoCoroutine()
	{
		Story story = SingletonMonoBehaviour<Story>.instance;
		if (story != null && story.gameObject.activeSelf)
		{
			// Skipping destroys the story object.
			while (story != null)
			{
				yield return 0;
			}
			if (MissionData.CurrentMissionIndex == 0)
			{
				yield break;
			}
		}
		
		MissionBoard board = SingletonMonoBehaviour<MissionBoard>.instance;
		if (Global.gameMode == GameMode.MISSION && MissionData.CurrentMissionIndex > 0 && board != null)
		{
			board.Show();
		}
		else
		{
			Global.isPaused = false;
		}
	}
}
