/*
 * Treats a prefab's child obstacles as one group. Init builds every child's model and measures the
 * combined bounds with the group at the origin, which CreateObstacle uses to space groups along z.
 * SetToRandomPosition places the group, CheckCollisionWithCar tests the car against each child,
 * and CheckToDestroy retires the group once every child is gone.
 */
using UnityEngine;

public class ObstacleCombine : MonoBehaviour
{
    public bool hasMultiObstacle = true;
    
    private ObstacleClass[] elements;
    private Transform _transform;
    private Bounds _localBounds;

    // 记录障碍物连续生成在左侧(递减)或右侧(递增)的次数，
	// 达到 -2 时强制生成在右侧，
	// 达到 2 时强制生成在左侧
    private static int _positionCount = 0;

    void Awake()
    {
        _transform = transform;
        elements = GetComponentsInChildren<ObstacleClass>();
    }

    /// <summary>
    /// Children are collected in Awake, so Init must follow it; CalBounds reads elements[0] and
    /// needs at least one child.
    /// </summary>
    public void Init() {
		// 初始化GameObject
        for (int i = 0; i < elements.Length; ++i) {
            elements[i].InitObstacle();
        }
		
        CalBounds();
    }

    /// <summary>
    /// 计算障碍物整体边界.
    /// </summary>
    private void CalBounds() {
		// 障碍物组根节点坐标与轴坐标初始化
        transform.position = Vector3.zero;
        // The reset keeps the bounds relative to the group's origin, which the z spacing in
        // CreateObstacle depends on.
        transform.localRotation = Quaternion.identity;
		
		// 获取第一个障碍物节点包围边界
        Bounds firstBounds = elements[0].renderer.bounds;
		// 初始化最小,最大边界值
        Vector3 minPosition = firstBounds.min;
        Vector3 maxPosition = firstBounds.max;
		
        // 遍历后续障碍物获取包围边界
		for( int i=1; i<elements.Length; ++i)
		{
			// 获取包围边界
			Bounds bounds = elements[i].renderer.bounds;
			// 保存最大与最小边界
			maxPosition = Vector3.Max( bounds.max, maxPosition );
            minPosition = Vector3.Min( bounds.min, minPosition );
		}
        
        // E.g. min (-1, 0, -0.5) and max (1, 2, 0.5) give centre (0, 1, 0) and size (2, 2, 1).
        _localBounds = new Bounds((minPosition + maxPosition) / 2.0f, maxPosition - minPosition);
    }

    public Bounds localBounds {
        get{ return _localBounds; }
    }
    
    // 将障碍物组放到指定z轴位置,
	// 单个障碍物时x轴在左右两侧随机
    // param leftLimit		左侧生成极限.
    // param rightLimit    	右侧生成极限.
    // param positionZ    	z轴起始位置.
    public void SetToRandomPosition(float leftLimit, float rightLimit,
                                    float positionZ) {
		// 设置了障碍物整体对象位置为一个坐标
        if( hasMultiObstacle ) {
            _transform.position = new Vector3(0, 0, positionZ);
            return;
        }

        float minLimit = leftLimit - _localBounds.min.x;
        float maxLimit = rightLimit - _localBounds.max.x;
        
        bool left = Random.value < 0.5f;
        // After a forced side the counter resets and then moves, so two lefts force a right that
        // leaves it at +1.
        if( _positionCount == -2 ) { left = false;_positionCount = 0; }
        else if( _positionCount == 2 ) { left = true;_positionCount = 0; }

        if( left ) {
            --_positionCount;
        } else {
            ++_positionCount;
        }

        // Left placements keep the group between leftLimit and x 0, right ones between x 0 and
        // rightLimit; e.g. bounds x -0.5 to 0.5 and limits -3 to 3 give x in -2.5 to -0.5 or 0.5
        // to 2.5.
        float x = left ? Random.Range(minLimit, -_localBounds.max.x) : Random.Range(-_localBounds.min.x, maxLimit);

        _transform.position = new Vector3(x, 0, positionZ);
    }


    // 与车碰撞检测
    // param car		汽车实体类.
    public bool CheckCollisionWithCar(DriveCar car) {
        // Children are tested in order and the first hit decides; destroyed children compare equal
        // to null and are skipped.
        foreach (ObstacleClass obstacle in elements) {
            if( obstacle == null ) continue;
            
            HitType type = obstacle.CheckCollisionWithCar(car);
            if (type == HitType.MiddleHit) { 
                // An unbeatable car knocks the obstacle away instead of crashing; either way false
                // is returned, and true comes back only for side hits.
                if( car.unbeatable ) {
                    obstacle.TurnOnPhysics();
                } else {
                    SingletonMonoBehaviour<GameSound>.instance.Play("car_hitObstacle");
                    car.Crash();
                }
                return false; // 已经被撞毁
            // 左侧撞击, 右侧打方向
            } else if (type == HitType.LeftHit) {
                SingletonMonoBehaviour<GameSound>.instance.PlayHitSide();
                car.AddTorque( car.torque + 10 * Time.deltaTime );
                return true;
            // 右侧撞击, 左侧打方向
			} else if (type == HitType.RightHit) {
                SingletonMonoBehaviour<GameSound>.instance.PlayHitSide();
                car.AddTorque( car.torque - 10 * Time.deltaTime );
                return true;
            }
        }
        return false;
    }

    // 若到达镜头销毁位置后,释放相应的物体
    // return		若该组障碍物已经全部移除场景,返回true.
    // 			否则返回false.
    public bool CheckToDestroy() {
        float cameraZ = Camera.main.transform.position.z;
        bool allIsNull = true;
        for(int i=0; i<elements.Length; ++i)
        {
            if( elements[i] != null ) {
                // Children destroyed here stay non-null until Unity's end-of-frame destruction, so
                // the group itself is removed on a later call.
                elements[i].CheckToDestroy( cameraZ );
                allIsNull = false;
            }
        }
        
        if( allIsNull ) {
            Destroy( this.gameObject );
            return true;
        }
        return false;
    }
}
