/*
 * Spawns obstacle groups down the road ahead of the camera and retires them once they fall behind.
 * Outside the first mission, Update checks every fifth frame whether the far edge of the last
 * group, kept in _lastPositionZ, is less than 20 units ahead of the camera. If so it instantiates
 * one combo prefab chosen by a difficulty tier, places it a random gap beyond that edge and tracks
 * it in destroyCheckList. In the first mission a coroutine runs the same spawning only during
 * tutorial stages, then lays a fixed row. InstantiateObstacle supplies single models by obstacle
 * type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 生成障碍物
public class CreateObstacle : MonoBehaviour
{
    // 封装,用于获取准确信息当前生成障碍物列表中的障碍集合.
    public List<ObstacleCombine> obstacles
    {
        get
        {
            // Hands out the live tracking list itself, so callers see groups appear and disappear
            // as they are spawned and recycled.
            return destroyCheckList;
        }
    }
    
    public float RANGE = 0.5f;							// 起始生成位置,默认为镜头后 0.5m.
	// 各类障碍物素材库,可以通过引用不同的素材库
	// 生成不同的障碍物.
    public GameObject[] TypeA_Prefabs;
    public GameObject[] TypeB_Prefabs;
    public GameObject[] TypeC_Prefabs;
    public GameObject[] TypeD_Prefabs;
    public GameObject[] TypeE_Prefabs;
    public GameObject[] combiePrefabs;
	
    // 设置障碍物Spawn时的y轴坐标
    // 由于公路不平,略梁高于公路
    public float POSITIONY;

	
    private float _lastPositionZ = 20;			// 最后障碍物生成位置.
	private List< ObstacleCombine > destroyCheckList; 	// 记录所需销毁对象.
    private int _hardLevel;						// 难度
	// 是否已生成新手用障碍物
    private bool _createdTutorialObs;
	
	// 初始化
	// 游戏开始时执行
    void Awake()
    {
        _hardLevel = 0;
        destroyCheckList = new List<ObstacleCombine>();
    }

    // 用于新手教程场景更新
    void Start()
    {
        if( MissionData.CurrentMissionIndex == 0 )
        {
            StartCoroutine( UpdateForTutorial() );
        }
    }

    
    // 随机生成inspector中列表里gameobject.
	// param prefabs	素材库.
    private GameObject RandomInstantiateIn(GameObject[] prefabs)
    {
        return RandomInstantiateIn( prefabs, prefabs.Length );
    }

    // 随机生成inspector中列表里gameobject.
    // param prefabs	素材库.
	// param max		列表中可被随机的范围.
    public GameObject RandomInstantiateIn(GameObject[] prefabs, int max)
    {
		// 随机范围
        if( max > prefabs.Length ) max = prefabs.Length;
        // Integer Random.Range excludes max, so max 1 always yields index 0 and max 4 picks among
        // the first four prefabs.
        int idx = Random.Range( 0, max );
        return Instantiate(prefabs[idx]) as GameObject;
    }

	// 根据不同障碍物类型随机生成障碍
	// param type		障碍物类型.
    public GameObject InstantiateObstacle(ObstacleType type)
    {
        switch(type)
        {

        // Outside scene 2, type A falls through to the type B rule, which there only ever returns
        // the first B prefab.
        case ObstacleType.TYPE_A :
			// 场景不同,障碍物不同
            if( Global.SceneIndex != 2 )
                // 场景非沙漠
                return InstantiateObstacle( ObstacleType.TYPE_B );
            else
                // 场景为沙漠,特殊障碍物
                return RandomInstantiateIn(TypeA_Prefabs);
        case ObstacleType.TYPE_B :
			// 场景不同,障碍物不同
            if( Global.SceneIndex != 2 )
                // 场景非沙漠, 将随机范围限定在0~1
                return RandomInstantiateIn(TypeB_Prefabs, 1);
            else
                // 场景沙漠
                return RandomInstantiateIn(TypeB_Prefabs);
        case ObstacleType.TYPE_C : 
			// 场景不同,障碍物不同
            if( Global.SceneIndex != 2 )
                // 场景非沙漠, 将随机范围限定在0~3
                return RandomInstantiateIn(TypeC_Prefabs, 4);
            else
                // 场景沙漠
                return RandomInstantiateIn(TypeC_Prefabs);
        case ObstacleType.TYPE_D : return RandomInstantiateIn(TypeD_Prefabs);
        case ObstacleType.TYPE_E : return RandomInstantiateIn(TypeE_Prefabs);
        }
        return null;
    }

	// 生成相距较远的障碍
    private float CalLongInteral()
    {
        // Both arguments are ints, so the int overload returns a whole number from 10 + _hardLevel
        // / 10 up to 19; with _hardLevel at its Awake value of 0 the gap is 10 to 19.
        return Random.Range(10 + _hardLevel / 10, 20);
    }

	// 生成相距较近的障碍
    private float CalShortInteral()
    {
        // Likewise an integer gap from 5 - _hardLevel / 40 up to 7, so 5 to 7 while _hardLevel is
        // 0.
        return Random.Range(5 - _hardLevel / 40, 8);
    }



    /// <summary>
    /// Weights for four simple combo indices, passed to Utils.randomIndexWithPercent;
    /// IsSimpleObstacle treats every index below 4 as simple.
    /// </summary>
    private static int simpleObstacleRandomIndex
    {
        get
        {
            // 普通障碍物生成
            return Utils.randomIndexWithPercent(new float[]{0.1f, 0.2f, 0.6f, 0.1f});
        }
    }
    
    private static bool IsSimpleObstacle( int index )
    {
        return index < 4;
    }
    
    /// <summary>
    /// Below level 12 only the simple pick is used; each higher tier lowers the simple chance (80%,
    /// 70%, 60%, then 50%) and widens the special range upward from 4. E.g. level 20 gives 70%
    /// simple, otherwise 4 to 7. The top tier reaches index 12, so combiePrefabs needs at least 13
    /// entries there.
    /// </summary>
    private static int GetRandomObstacleIndex(int hardLevel) {
        // 生成特殊障碍物
        if (hardLevel < 12) {
            return simpleObstacleRandomIndex;
        } else if ( hardLevel < 18 ) {
            if( Random.value < 0.8f )
            {
                return simpleObstacleRandomIndex;
            }
            else
            {
                return Random.Range( 0, 2 ) + 4;
            }
        } else if (hardLevel < 28) {
            if( Random.value < 0.7f )
            {
                return simpleObstacleRandomIndex;
            }
            else
            {
                return Random.Range( 0, 4 ) + 4;
            }
        } else if (hardLevel < 38) {
            if( Random.value < 0.6f )
            {
                return simpleObstacleRandomIndex;
            }
            else
            {
                return Random.Range( 0, 6 ) + 4;
            }
        } else if (hardLevel < 60) {
            if( Random.value < 0.5f )
            {
                return simpleObstacleRandomIndex;
            }
            else
            {
                return Random.Range( 0, 7 ) + 4;
            }
        } else if (hardLevel < 78) {
            if( Random.value < 0.5f )
            {
                return simpleObstacleRandomIndex;
            }
            else
            {
                return Random.Range( 0, 8 ) + 4;
            }
        } else {
            if( Random.value < 0.5f )
            {
                return simpleObstacleRandomIndex;
            }
            else
            {
                return Random.Range( 0, 9 ) + 4;
            }
        }
    }

    private int randomObstacleIndex
    {
        get
        {
            if( Global.gameMode == GameMode.MISSION )
            {
                // In mission mode difficulty follows the mission number; otherwise it grows by one
                // level for every 2 units of distance.
                return GetRandomObstacleIndex( MissionData.CurrentMissionIndex );
            }
            else
            {
                // E.g. distance 57 gives level 28, the tier with 60% simple and specials 4 to 9.
                int level = (int)(Global.distance / 2.0f);
                return GetRandomObstacleIndex( level );
            }
        }
    }

    private void GenerateObstacle() {
        // 创建障碍物,不同障碍物在各自prefab配置中创建
        int comboIndex = this.randomObstacleIndex;
        GameObject comboObject = Instantiate(combiePrefabs[comboIndex]) as GameObject;
        comboObject.transform.parent = this.transform;
        ObstacleCombine combine = comboObject.GetComponent<ObstacleCombine>();
        combine.Init();
        Vector2 limit = SingletonMonoBehaviour<RoadManager>.instance.limitWidth;
        float positionInterval = 0;
        // Simple groups, and any run where the current mission has withoutGunDriveDis set, get the
        // short gap; special groups get the long one.
        if( IsSimpleObstacle( comboIndex ) || MissionData.CurrentMission.withoutGunDriveDis )
        {
            positionInterval = CalShortInteral();
        }
        else
        {
            positionInterval = CalLongInteral();
        }
        // Bounds were measured with the group at the origin, so subtracting min.z puts its near
        // edge exactly the gap beyond the last far edge; e.g. last edge 20, gap 6, min.z -1 gives
        // position 27 and a near edge at 26.
        combine.SetToRandomPosition(limit.x, limit.y, _lastPositionZ + positionInterval - combine.localBounds.min.z );
        // Records this group's far edge as the reference for both the next gap and the spawn
        // check.
        _lastPositionZ = combine.transform.position.z + combine.localBounds.max.z;
        destroyCheckList.Add(combine);
    }

    // 创建新手用障碍物
	// 固定障碍物和模式
	// x: -1 0 1
	// z: 30f
    private void CreateTutorialObs() {
        float x = -1;
        // Pins the reference 30 units ahead of the car; the tutorial coroutine later passes it to
        // TutorialCache.CheckNitro.
        _lastPositionZ = SingletonMonoBehaviour<GameController>.instance.driveCar.transform.position.z + 30;
        for( int i=0; i<3; ++i )
        {
            // Three copies of combo 3 are placed side by side directly, bypassing
            // SetToRandomPosition.
            GameObject comboObject = Instantiate(combiePrefabs[3]) as GameObject;
            comboObject.transform.parent = this.transform;
            ObstacleCombine combine = comboObject.GetComponent<ObstacleCombine>();
            combine.Init();
            combine.transform.position = new Vector3(x, 0,
                SingletonMonoBehaviour<GameController>.instance.driveCar.transform.position.z + 30);
            destroyCheckList.Add( combine );
            x += 1;
        }
        _createdTutorialObs = true;
    }

    void Update()
    {
        // The first mission's spawning is driven by UpdateForTutorial instead.
        if (MissionData.CurrentMissionIndex != 0) {
	        GenerateObsing();
	        RecycleDestroyList();
        }
    }

    /// <summary>
    /// Runs the first mission as stages, each loop ending early on game over. It waits for the
    /// ZombieNormal step and pauses 3 seconds. It then spawns and recycles normally while checking
    /// every tracked group for the HitZombie step, and pauses again. Next it polls the shockwave
    /// step, lays the fixed row once, and finally checks nitro every frame.
    /// </summary>
    IEnumerator UpdateForTutorial()
    {
        while( !Global.isGameOver )
        {
            if( !TutorialCache.isDone( TutorialCache.Step.ZombieNormal ) )
            {
                yield return 0;
            }
            else
            {
                break;
            }
        }
        yield return new WaitForSeconds(3);
        
        while( !Global.isGameOver )
        {
            if( !TutorialCache.isDone( TutorialCache.Step.HitZombie ) )
            {
                GenerateObsing();
	            RecycleDestroyList();

                for(int i=0; i<destroyCheckList.Count; ++i)
                {
                    TutorialCache.CheckHitZombie( destroyCheckList[i] );
                }
                yield return 0;
            }
            else
            {
                break;
            }
        }

        yield return new WaitForSeconds(3);

        while( !Global.isGameOver )
        {
            if( !TutorialCache.isDone( TutorialCache.Step.ShockWave ) )
            {
                TutorialCache.CheckShockWave();
                yield return 0;
            }
            else
            {
                break;
            }
        }

        if( !_createdTutorialObs )
        {
            CreateTutorialObs();
        }

        while( !Global.isGameOver )
        {
            TutorialCache.CheckNitro( _lastPositionZ );
            yield return 0;
        }
    }

    private void GenerateObsing() {
        // At most one group is added per check, so at most one every five frames.
        if( Time.frameCount % 5 == 0 )
        {
            if (_lastPositionZ - Camera.main.transform.position.z < 20) {
                GenerateObstacle();
            }
        }
    }
    
    // 销毁已经失效的障碍物
    private void RecycleDestroyList() {
        // Removes at most one finished group per call and then stops, so the rest wait for later
        // frames; the index advances only when nothing was removed.
        for (int i = 0; i < destroyCheckList.Count; ) {
            ObstacleCombine obstacle = destroyCheckList[i];
            if( obstacle.CheckToDestroy() ) {
                destroyCheckList.Remove( obstacle );
                break;
            }
            ++i;
        }
    }


}
