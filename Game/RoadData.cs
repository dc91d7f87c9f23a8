/*
 * Road prefab paths and loaders, plus difficulty settings for the road. In mission mode the
 * settings come from the mission index; in endless mode obstacle difficulty comes from distance
 * driven in the current run.
 */
using UnityEngine;

/// <summary>
/// Road data.
/// </summary>
public static class RoadData
{
		public const string ROAD1_PREFIX_PATH = "Prefabs/Environment/Road/Road1";
		public const string ROAD2_PREFIX_PATH = "Prefabs/Environment/Road/Road2";
		public const string ROAD3_PREFIX_PATH = "Prefabs/Environment/Road/Road3";
		public const string TUNNEL_PREFIX_PATH = "Prefabs/Environment/TunnelGate";
		/// <summary>
		/// Mission mode uses mission-index tiers and other modes use the run distance. For example,
		/// mission 12 gives 11, and a distance of 75 in endless gives 11.
		/// </summary>
		public static int MaxObstacleIndex
		{
		 get {
    				if (Global.gameMode == GameMode.MISSION)
    				{
    					if (MissionData.CurrentMissionIndex < 10)
    					{
    						return 6;
    					}
    					else if (MissionData.CurrentMissionIndex < 20)
    					{
    						return 11;
    					}
    					else
    					{
                                            // 从20个任务以后难度都是原样大障碍了
    						return 16;
    					}
    				}
    				else
    				{
    					if (Global.distance < 50)
    					{
    						return 6;
    					}
    					else if (Global.distance < 100)
    					{
    						return 11;
    					}
    					else
    					{
    						return 16;
    					}
    				}
			 }
		}

		/// <summary>
		/// These three gates read the mission index in every game mode: the left mesh from mission
		/// 5, the right mesh from 10 and the tunnel from 15.
		/// </summary>
		public static bool HasLeftWireMesh
		{
				get { return MissionData.CurrentMissionIndex >= 5; }
		}
		
		public static bool hasRightWireMesh
		{
				get { return MissionData.CurrentMissionIndex >= 10; }
		}
		
		public static bool hasTunnel
		{
				get { return MissionData.CurrentMissionIndex >= 15; }
		}
		public static GameObject LoadRoad1()
		{
				return Global.LoadPrefab(ROAD1_PREFIX_PATH);
		}
		
		public static GameObject LoadRoad2()
		{
				return Global.LoadPrefab(ROAD2_PREFIX_PATH);
		}
		
		public static GameObject LoadRoad3()
		{
				return Global.LoadPrefab(ROAD3_PREFIX_PATH);
		}

		public static GameObject LoadTunnel()
		{
				return Global.LoadPrefab(TUNNEL_PREFIX_PATH);
		}
		
		/// <summary>
		/// Mission-mode SceneIndex is clamped to 0 to 2, but the endless value is stored as set, so
		/// any other value falls back to Road1.
		/// </summary>
		public static GameObject LoadCurrentSceneRoad()
		{
				switch (Global.SceneIndex)
				{
				case 0:
						return LoadRoad1();
				case 1:
						return LoadRoad2();
				case 2:
						return LoadRoad3();
				default:
						return LoadRoad1();
				}
		}
}
