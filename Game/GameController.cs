using UnityEngine;

/// <summary>
/// Game scene controller: holds the scene's managers, spawns the equipped car, watches the
/// mission's goals, and runs the end of a run (revive offer, OnGameEnd / OnGameRecovery broadcasts,
/// result screen or end story).
/// </summary>
public class GameController : SingletonMonoBehaviour<GameController>
{
	// Scene objects, wired in the scene.
	public ZombieManager zombieManager;
	public CreateObstacle obstacleManager;
	
	/// <summary>
	/// The equipped car, made in Awake so that every Start can read it.
	/// </summary>
	[HideInInspector]
	public DriveCar driveCar;
	
	// OnGameEnd has been sent for the current end (cleared by a revive).
	static bool _ended;
	// The result screen or end story has been shown.
	static bool _over;
	// The mission's goals were met; a crash during the completion animation no longer fails it.
	static bool _completing;
	
	void Awake()
	{
		_ended = false;
		_over = false;
		_completing = false;
		
		GameObject car = Instantiate(CarsData.LoadEquipedCarPrefab()) as GameObject;
		driveCar = car.GetComponent<DriveCar>();
	}
	
	void Update()
	{
		if (_ended || _completing || Global.isPaused)
		{
			return;
		}
		
		AchievementData.CheckDrive();
		
		// Endless runs end only by a crash.
		if (Global.gameMode != GameMode.MISSION)
		{
			return;
		}
		
		// CheckAll never passes on mission 0, which is complete once the tutorial steps are done.
		bool done = MissionData.CurrentMissionIndex == 0
			? TutorialCache.isTutorialFinished
			: MissionData.CurrentMission.CheckAll();
		if (done)
		{
			_completing = true;
			MissionCompleteAnim anim = SingletonMonoBehaviour<MissionCompleteAnim>.instance;
			if (anim != null)
			{
				// Its end calls GameEnd(MissionComplete).
				anim.Show();
			}
			else
			{
				Global.isGameOver = true;
				GameEnd(GameEndType.MissionComplete);
			}
		}
	}
	
	/// <summary>
	/// Stops the run (OnGameEnd) and, after a crash, offers the paid revive when RecoveryCtrl
	/// allows it; otherwise the run ends for good.
	/// </summary>
	public static void GameEnd(GameEndType type)
	{
		// A second crash in the same end, or a crash after the goals were met, is ignored.
		if (_ended || _over || (type == GameEndType.MissionFailed && _completing))
		{
			return;
		}
		
		SendGameEnd(type);
		
		RecoveryCtrl recovery = SingletonMonoBehaviour<RecoveryCtrl>.instance;
		if (type == GameEndType.MissionFailed && recovery != null && recovery.showable)
		{
			recovery.Show();
			return;
		}
		
		// As RecoveryCtrl does: an endless run ends as Endless, not as a failed mission.
		if (type == GameEndType.MissionFailed && Global.gameMode == GameMode.ENDLESS)
		{
			type = GameEndType.Endless;
		}
		GameEndReal(type);
	}
	
	/// <summary>
	/// Ends the run for good: OnGameEnd if not yet sent, the best endless distance, then the result
	/// screen, or the end story after the last mission.
	/// </summary>
	public static void GameEndReal(GameEndType type)
	{
		if (_over)
		{
			return;
		}
		_over = true;
		
		SendGameEnd(type);
		
		// The endless goal (MissionData's endless attribute) reads this record.
		if (Global.gameMode == GameMode.ENDLESS && (int)Global.distance > Global.record.distance)
		{
			Global.record.distance = (int)Global.distance;
			Global.record.Save();
		}
		
		GamingUICtrl ui = SingletonMonoBehaviour<GamingUICtrl>.instance;
		if (ui != null)
		{
			ui.Hide();
		}
		
		// Completing the last mission for the first time tells the end story; its skip shows the
		// result screen.
		Story story = SingletonMonoBehaviour<Story>.instance;
		bool lastMission = type == GameEndType.MissionComplete
			&& Global.gameMode == GameMode.MISSION
			&& !MissionData.isAllMissionCompleted
			&& MissionData.CurrentMissionIndex == MissionNumbericPlaining.data.Length - 1;
		if (lastMission && story != null)
		{
			story.ShowEndStory();
		}
		else
		{
			SingletonMonoBehaviour<GameOverPage>.instance.Show(type);
		}
	}
	
	/// <summary>
	/// The revive was paid: the car, its body, the turret and the zombies start again (OnGameRecovery).
	/// </summary>
	public static void GameRecovery()
	{
		_ended = false;
		Broadcast("OnGameRecovery", null);
	}
	
	static void SendGameEnd(GameEndType type)
	{
		if (_ended)
		{
			return;
		}
		_ended = true;
		Global.isGameOver = true;
		Broadcast("OnGameEnd", type);
	}
	
	/// <summary>
	/// Receivers: DriveCar and the top gun on the car, ZombieManager, CameraController.
	/// </summary>
	static void Broadcast(string message, object value)
	{
		GameController gc = instance;
		CameraController cam = SingletonMonoBehaviour<CameraController>.instance;
		GameObject[] targets = {
			gc != null && gc.driveCar != null ? gc.driveCar.gameObject : null,
			gc != null && gc.zombieManager != null ? gc.zombieManager.gameObject : null,
			cam != null ? cam.gameObject : null
		};
		foreach (GameObject target in targets)
		{
			if (target == null)
			{
				continue;
			}
			if (value == null)
			{
				target.BroadcastMessage(message);
			}
			else
			{
				target.BroadcastMessage(message, value);
			}
		}
	}
}
