/*
 * Builds and tests one obstacle within a group. InitObstacle gets a model for its type from the
 * GameController's obstacleManager and turns the model's "render" child by a random quarter turn
 * about x. It then lifts the child to sit at the pivot and fits the box collider to the rotated
 * bounds. ObstacleCombine reads the renderer property for group bounds, calls
 * CheckCollisionWithCar, and calls CheckToDestroy to retire it behind the camera.
 */
using UnityEngine;

// 生成障碍物实体类
public class ObstacleClass : MonoBehaviour
{
    // 障碍物类型， 设置后自动生成对应的障碍物模型
    public ObstacleType type;

    private GameObject _obstacle;
    private Renderer _obstacleRender;

    private Ray _ray;
    private RaycastHit _hitInfo;

    private Transform _transform;

    static int[] QUARTER_TURNS = new int[]{ 0, 90, 180, 270 };

    void Awake()
    {
        _transform = transform;
        _ray = new Ray();
    }
    
    public void InitObstacle() {
        // Reinitialising discards the previous model first.
        if( _obstacle != null ) RecycleObstacle();

        _obstacle = SingletonMonoBehaviour<GameController>.instance.obstacleManager.InstantiateObstacle(type);

        // 模型父节点设置
        _obstacle.transform.parent = transform;

        // 随机旋转
        int randomRotateIdx = Random.Range(0, 4);
        // The drop below the pivot caused by the rotation is zero at 0°, half the height at 90° or
        // 270°, and the full height at 180°; the render is raised by that much, e.g. a 1-unit-tall
        // model turned 180° moves up by 1. The collider then takes the render's world bounds,
        // offset from the model's position.
        float dy = 0;
        Transform render = _obstacle.transform.Find( "render" );
        _obstacleRender = render.renderer;
        render.localRotation = Quaternion.Euler( QUARTER_TURNS[randomRotateIdx], 0, 0 );

        // y轴设置
        if( QUARTER_TURNS[randomRotateIdx] == 0 )
        {
            dy = 0;
        }
        else if( QUARTER_TURNS[randomRotateIdx] == 90 || QUARTER_TURNS[randomRotateIdx] == 270 )
        {
            dy = -render.renderer.bounds.size.y / 2;
        }
        else
        {
            dy = -render.renderer.bounds.size.y;
        }

		// 模型父节点为Y轴正常
        _obstacle.transform.localPosition = new Vector3(0, 0, 0);
		// 由于旋转造成Y轴不在空中, 为render节点设置y轴偏移
        render.localPosition = new Vector3( 0, -dy, 0 );

        // collider 设置，配合旋转调整位置和大小
        (_obstacle.collider as BoxCollider).center = render.renderer.bounds.center - _obstacle.transform.position;
        (_obstacle.collider as BoxCollider).size = render.renderer.bounds.size;
    }
    
    private void InitShadow() {
        Transform shadow = _obstacle.transform.Find("shadow");
        shadow.localScale = _obstacleRender.bounds.size * 2;
    }
    
    private void RecycleObstacle() {
        Destroy( _obstacle );
    }

    // 范围过远销毁
    public void CheckToDestroy(float cameraZ)
    {
        // A holder whose model is missing removes itself at once.
        if (_obstacle == null) {
            Destroy( this.gameObject );
            return;
        }

        // Model and holder both go once the model's z falls behind the camera's.
        if (_obstacle.transform.position.z < cameraZ)
        {
            Destroy(_obstacle);
            Destroy(this.gameObject);
        }
    }
    
    /// <summary>
    /// Exposes the rotated render child's renderer for ObstacleCombine's bounds; it is null until
    /// InitObstacle runs.
    /// </summary>
    public Renderer renderer {
        get{
            return _obstacleRender;
        }
    }

    // 与车碰撞检测
    public HitType CheckCollisionWithCar( DriveCar car ) {

        // Obstacles more than 2 units ahead of the car are skipped; ones behind still get the ray
        // tests.
        GameObject obstacle = _obstacle;
        // 距离过远,不比较
        if (obstacle.transform.position.z - car.transform.position.z > 2) {
            return HitType.None;
        }
        
        // 射线检测: 中间
        Transform carTransform = car.transform;
        Vector3 carSize = car.size;
        // Three forward rays at half the car's height, from its centre and from 2/5 of its width
        // to each side, each 2/5 of the car's length long; e.g. a 4-long car probes 1.6 ahead.
        _ray.origin = carTransform.position + new Vector3(0, carSize.y / 2, 0);
        _ray.direction = carTransform.forward;
        float carCheckSize = carSize.z * 2 / 5;
        BoxCollider otherCollider = (obstacle.collider as BoxCollider);
        if( otherCollider.Raycast( _ray, out _hitInfo, carCheckSize ) ) {
            // A centre hit counts only within 0.1 of the collider's front face, its centre z minus
            // half its depth.
            if (Mathf.Abs( _hitInfo.point.z - ( otherCollider.transform.position.z + otherCollider.center.z - otherCollider.bounds.size.z / 2) ) < 0.1f) {
                return HitType.MiddleHit;
            }
        }

        // 射线检测: 左侧
        Vector3 obstacleSize = (obstacle.collider as BoxCollider).size;
        Vector3 obstaclePos = obstacle.transform.position + otherCollider.center;
        _ray.origin = carTransform.position + new Vector3(-carSize.x * 2/5, carSize.y / 2, 0);
        _ray.direction = carTransform.forward;
        if( otherCollider.Raycast( _ray, out _hitInfo, carCheckSize ) ) {
            // A side ray striking the front face within ±1/20 of the obstacle's width around its
            // centre is treated as head-on.
            if( _hitInfo.point.z <= obstaclePos.z - obstacleSize.z / 2 )
            {
                if( Utils.Between(_hitInfo.point.x, obstaclePos.x - obstacleSize.x / 20, obstaclePos.x + obstacleSize.x / 20) )
                {
                    return HitType.MiddleHit;
                }
            }
            
            // Otherwise a left ray hitting right of the obstacle's centre means the car clips it
            // with its left side.
            if (_hitInfo.point.x > obstacle.transform.position.x) {
                return HitType.LeftHit;
            }
        }
        
        // 射线检测：右侧
        _ray.origin = carTransform.position + new Vector3(carSize.x * 2/5, carSize.y / 2, 0);
        _ray.direction = carTransform.forward;

        if( otherCollider.Raycast( _ray, out _hitInfo, carCheckSize ) ) {
            if( _hitInfo.point.z <= obstaclePos.z - obstacleSize.z / 2 )
            {
                if( Utils.Between(_hitInfo.point.x, obstaclePos.x - obstacleSize.x / 20, obstaclePos.x + obstacleSize.x / 20) )
                {
                    return HitType.MiddleHit;
                }
            }
            
            if (_hitInfo.point.x < obstacle.transform.position.x) {
                return HitType.RightHit;
            }
        }
        
        return HitType.None;
    }


    // 当撞击到物体时,开启其物理属性
    public void TurnOnPhysics()
    {
        Rigidbody rigid = _obstacle.GetComponent<Rigidbody>();
        // isKinematic acts as a once-only flag, so repeated hits do not relaunch the obstacle.
        if( rigid.isKinematic )
        {
            rigid.isKinematic = false;
            (_obstacle.GetComponent<BoxCollider>()).isTrigger = false;
            SingletonMonoBehaviour<GameSound>.instance.PlayHitSide();
            // Velocity change of (±1, 6, 6) at a point whose x sign is drawn separately.
            rigid.AddForceAtPosition( new Vector3( Random.Range( 0, 2 ) * 2 - 1, 6, 6 ), new Vector3(Random.Range( 0, 2 ) * 2 - 1, -0.2f, 0), ForceMode.VelocityChange );
        }
    }
}
