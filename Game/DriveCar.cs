/*
 * Moves the player's car forward along its local z axis each frame and steers it from device tilt
 * on phones or the A and D keys elsewhere, with cruise speed taken from the equipped car's
 * attributes. FixedUpdate tests for hits against the obstacle manager's obstacles and the road's
 * walls, and Update reads that result to cancel tilt steering. A zombie pull goes through pull,
 * which picks a shake angle for ShakeBody, adds a fading steering torque and drains blood that
 * regenerates over time. A nitro coroutine raises speed and sets unbeatable. OnGameEnd stops every
 * coroutine and either leaves the wreck or starts a finishing rush, and Recover puts the car back
 * on the road with a fresh boost.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class DriveCar : MonoBehaviour {
	/// <summary>
	/// Base cruise speed, the equipped car's speed attribute divided by ten; targetV is the speed
	/// UpdateV steers toward after zombie and lane penalties.
	/// </summary>
	[HideInInspector]
	public float VELOCITY = 0f;
	[HideInInspector]
	public float targetV = 0f;

	public float positionY;
	public Vector3 ZombieHangPositionLF;
	public Vector3 ZombieHangPositionLB;
	public Vector3 ZombieHangPositionRF;
	public Vector3 ZombieHangPositionRB;
	public Vector3 TopGunPosition = new Vector3(0, 0, 0);
	public Vector3 NitroPosition;
	private float _blood = 100;
	
	private float _turnDelta;

	private Ray _ray;
	private RaycastHit _hitInfo;
	
	private bool _isCrash;
	private Vector3 _size;
	
	private bool _isUnderController;
	private bool _isLeft;
	private bool _isAcclerate;
	/// <summary>
	/// Forward speed actually applied each frame; the boost, bootstrap and UpdateV all move it
	/// relative to VELOCITY.
	/// </summary>
	private float _vz;
	
	GameObject [] _trails = new GameObject[2];
	Renderer _renderer;
	
	ShakeBody _shakeBody;
	
	Transform _transform;
	
	public GameObject PrefabTrail;
	
	ParticleSystem[] _nitros;
	
	bool _unbeatable;
	
	float _torque;
	/// <summary>
	/// Seconds left on the last AddTorque; Update scales the torque by this, so the push fades
	/// linearly to zero over one second.
	/// </summary>
	float _torqueTime;
	
	/// <summary>
	/// Set in FixedUpdate and read in Update, where a hit zeroes tilt steering.
	/// </summary>
	bool _isCollided = false;
	/// <summary>
	/// Latches a hard tilt so a drift trail starts once per tilt rather than every frame.
	/// </summary>
	bool _shifted = false;
		
	void Awake()
	{
		_ray = new Ray();
		_hitInfo = new RaycastHit();
		_isCrash = false;
		
		_transform = transform;
		_renderer = _transform.Find("Body").GetComponent<Renderer>();
		_shakeBody = _transform.Find("Body").GetComponent<ShakeBody>();
		
		_size = _renderer.bounds.size;
		
		_isUnderController = true;
		_isLeft = false;
		
		VELOCITY = CarsData.EquipedCarAttr.speed / 10f;
		targetV = VELOCITY;
		_vz = 0;
		
		// A kinematic rigidbody means only this script's transform moves drive the car until
		// Rollover turns physics on.
		SetPhysicState(false);
		
		_transform.position = new Vector3(0, positionY, 0);
		
		_blood = 100;
		
		_unbeatable = false;
		
		InitNitros();
		InitEuqipTopGun();
		InitWheelSpeed();
	}
	
	/// <summary>
	/// Armed by the first lethal hit in AttackPowerToShakeAngle; a second lethal hit in a row gets
	/// the larger angle.
	/// </summary>
	private bool _willDying;
	
	private void InitNitros()
	{
		GameObject prefab = EffectData.LoadNitroPrefab();
		_nitros = new ParticleSystem[2];
		for(int i = 0; i < 2; ++i)
		{
			_nitros[i] = (Instantiate(prefab) as GameObject).GetComponent<ParticleSystem>();
			_nitros[i].transform.parent = _transform;
		}
		_nitros[0].transform.localPosition = NitroPosition;
		_nitros[1].transform.localPosition = new Vector3(-NitroPosition.x, NitroPosition.y, NitroPosition.z);
	}
	
	void InitEuqipTopGun()
	{
		// In mission mode, missions flagged to drive without a gun skip the top gun entirely.
		if(Global.gameMode == GameMode.MISSION && MissionData.CurrentMission.withoutGunDriveDis){
			return;
		}
		
		GameObject topGunPrefab = TopGunData.LoadCurrentLevelPrefab();
		if(topGunPrefab != null){
			GameObject go = Instantiate(topGunPrefab) as GameObject;
			// Parented to the shaking body so the gun leans with every pull.
			go.transform.parent = _shakeBody.transform;
			go.transform.localPosition = TopGunPosition;
		}		
	}
	
	void InitWheelSpeed()
	{
		// Wheel spin plays at twice the cruise speed; it is set once here and does not follow
		// boosts.
		transform.Find("Object01").animation["RotateWheel"].speed = VELOCITY * 2;
		transform.Find("Object02").animation["RotateWheel"].speed = VELOCITY * 2;
	}
	
	/// <summary>
	/// Parents both trails a third of the car's width either side of center and a third of its
	/// length back. A slot whose trail was destroyed compares equal to null in Unity and gets a new
	/// instance.
	/// </summary>
	void StartTrail()
	{
		SingletonMonoBehaviour<GameSound>.instance.PlayOnce("car_drifting");
		
		for(int i = 0; i < 2; ++i){
			if(_trails[i] == null){
				GameObject go = Instantiate(PrefabTrail) as GameObject;
				_trails[i] = go;
			}
			_trails[i].transform.parent = _transform;
			_trails[i].transform.localPosition = new Vector3(i == 0 ? -_size.x / 3f : _size.x / 3f, 0, -_size.z / 3);
			_trails[i].GetComponent<DriveTrail>().Show();
		}
	}
	
	public Renderer renderer
	{
		get{
			return _renderer;
		}
	}
	
	public Vector3 size
	{
		get{
			return _size;
		}
	}
	
	public float Vz
	{
		get{
			return _vz;
		}
	}
	
	public void BootStrap()
	{
		StartCoroutine( BootStrapCoroutine() );
	}
	
	/// <summary>
	/// Raises _vz by one unit per second until it reaches VELOCITY, so a VELOCITY of 3 takes about
	/// three seconds from rest.
	/// </summary>
	IEnumerator BootStrapCoroutine()
	{
		while(_vz < VELOCITY){
			_vz += Time.deltaTime;
			if(_vz > VELOCITY){
				_vz = VELOCITY;
				yield break;
			}
			yield return 0;
		}
	}
	
	/// <summary>
	/// Turns the chosen local hang offset into a world point; any value other than the first three
	/// cases uses the right-behind offset.
	/// </summary>
	public Vector3 getPositionByHangType(HangPosition type)
	{
		Vector3 position;
		switch(type){
		case HangPosition.leftBehind:
			position = ZombieHangPositionLB;
			return _transform.TransformPoint( position );
		case HangPosition.leftFront:
			position = ZombieHangPositionLF;
			return _transform.TransformPoint( position );
		case HangPosition.rightFront:
			position = ZombieHangPositionRF;
			return _transform.TransformPoint( position );
		default:
			position = ZombieHangPositionRB;
			return _transform.TransformPoint( position );
		}
	}
	
	/// <summary>
	/// Acts only when the car's z lies within the wall box's z extent, taking the collider center
	/// as an offset from the wall position.
	/// </summary>
	bool CheckCollisionWithWall(GameObject wall)
	{
		BoxCollider bc = (BoxCollider)wall.collider;
		Vector3 position = wall.transform.position + bc.center;
		
		float halfLength = bc.size.z / 2f;
		float deltaZ = _transform.position.z - position.z;
		if(deltaZ < -halfLength || deltaZ > halfLength){
			return false;
		}
		
		float deltaX = position.x - _transform.position.x;
	
		// A wall center closer than a third of the car's width is a head-on hit: with width 1.5, a
		// center 0.4 away crashes, while 0.6 away falls through to the side check.
		if( Mathf.Abs(deltaX) < _size.x / 3f )
		{
			Crash();
			return true;
		}
		
		bool isLeft = position.x < _transform.position.x;
		
		// Casts forward from the car's edge on the wall's side, for half the car's length; a hit
		// plays a sound and reports a collision without crashing.
		_ray.origin = _transform.position + (isLeft ? new Vector3(-_size.x / 2f, 0, 0) : new Vector3(_size.x / 2f, 0, 0));
		_ray.direction = _transform.forward;
		
		if( bc.Raycast(_ray, out _hitInfo, _size.z / 2f) )
		{	
			SingletonMonoBehaviour<GameSound>.instance.Play("car_hitWall");
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Checks obstacles first, then walls, and returns at the first hit.
	/// </summary>
	bool CheckCollision()
	{
		List<ObstacleCombine> obstacles = SingletonMonoBehaviour<GameController>.instance.obstacleManager.obstacles;
		for(int i = 0; i < obstacles.Count; ++i){
			ObstacleCombine obstacle = obstacles[i];
			if(obstacle.CheckCollisionWithCar(this))
			{
				return true;
			}
		}
		
		List<GameObject> walls = SingletonMonoBehaviour<RoadManager>.instance.walls;
		foreach (GameObject wall in walls) 
		{
			if(CheckCollisionWithWall(wall))
			{
				return true;
			}
		}
		
		return false;
	}
	
	public void Crash()
	{
		// _isCrash makes FixedUpdate and Update skip all further work until Recover.
		_isUnderController = false;
		_isCrash = true;
		
		GameController.GameEnd(GameEndType.MissionFailed);
		SingletonMonoBehaviour<GameSound>.instance.Play("car_destroy");
	}
	
	public void Recover()
	{
		// Puts the car at the road center one unit behind the camera, and clears the game-over
		// flag so steering resumes.
		transform.position = new Vector3(0, positionY, SingletonMonoBehaviour<CameraController>.instance.transform.position.z - 1);
		transform.localRotation = Quaternion.identity;
		
		_isCrash = false;
		Global.isGameOver = false;
		
		_isUnderController = true;
		
		MakeBloodFull();
	
		_shakeBody.transform.localRotation = Quaternion.identity;
		
		// Starts a fresh eight-second boost, during which the car is unbeatable.
		Acclerate();
		
		// Done last so the rigidbody turns kinematic again after a Rollover left physics on.
		SetPhysicState(false);
	}
	
	[ContextMenu("Rollover")]
	public void Rollover()
	{
		SetPhysicState(true);
		SingletonMonoBehaviour<GameSound>.instance.Play("car_rollOver");
		Crash();
	}
	
	/// <summary>
	/// Disabling physics does not give control back; Recover restores _isUnderController itself.
	/// </summary>
	public void SetPhysicState(bool isEnable)
	{
		rigidbody.isKinematic = !isEnable;
		if(isEnable){
			_isUnderController = false;
		}
	}
	
	/// <summary>
	/// Raises _vz at four units per second to two above VELOCITY, holds it for duration seconds,
	/// then hands off to StopAcclerateCorountine; from VELOCITY 3 the climb to 5 takes half a
	/// second.
	/// </summary>
	IEnumerator AcclerateCorountine(float duration = 8)
	{
		_isAcclerate = true;
		_unbeatable = true;
		SingletonMonoBehaviour<EffectManager>.instance.ShowWindBox();
		
		for(int i = 0; i < _nitros.Length; ++i){
			_nitros[i].enableEmission = true;
			_nitros[i].Play();
		}
		while(_vz < VELOCITY + 2){
			_vz += 4 * Time.deltaTime;
			yield return 0;
		}
		_vz = VELOCITY + 2;
		yield return new WaitForSeconds(duration);
		
		StartCoroutine( StopAcclerateCorountine() );
	}
	
	public void Acclerate()
	{
		// Keeps boosts from stacking while one is running or winding down.
		if(_isAcclerate){
			return;
		}
		
		SingletonMonoBehaviour<CameraController>.instance.StartAcc();
		
		SingletonMonoBehaviour<GameSound>.instance.Play("car_nitro");
		
		StartCoroutine( AcclerateCorountine(8) );
	}
	
	public bool isAcclerate
	{
		get{
			return _isAcclerate;
		}
	}
	
	/// <summary>
	/// Lowers _vz at four per second, then stops the emitters and clears both flags; Update skips
	/// UpdateV until _isAcclerate is false.
	/// </summary>
	public IEnumerator StopAcclerateCorountine()
	{
		SingletonMonoBehaviour<EffectManager>.instance.HideWindBox();
	
		while(_vz > VELOCITY){
			_vz -= 4 * Time.deltaTime;
			yield return 0;
		}
		_vz = VELOCITY;
		for(int i = 0; i < _nitros.Length; ++i){
			_nitros[i].Stop();
			_nitros[i].enableEmission = false;
		}
		_isAcclerate = false;
		_unbeatable = false;
		
		SingletonMonoBehaviour<CameraController>.instance.StopAcc();
	}
	
	public bool unbeatable
	{
		get{
			return _unbeatable;
		}
		
		set{
			_unbeatable = value;
		}
	}
	
	/// <summary>
	/// Clamps the push to between -2 and 2 and restarts its one-second fade.
	/// </summary>
	public void AddTorque(float value)
	{
		if(value > 2f)
			value = 2f;
		if(value < -2f)
			value = -2f;
		
		_torque = value;
		_torqueTime = 1f;
	}
	
	public float torque
	{
		get{
			return _torque;
		}
	}
	
	void FixedUpdate()
	{
		if(_isCrash){
			return;
		}
		
		_isCollided = CheckCollision();
	}
	
	/// <summary>
	/// Each hanging zombie removes 5 percent of cruise speed, and being more than 1.5 from center
	/// counts as four more; two zombies while off-center give count 6 and a target of 0.7 ×
	/// VELOCITY.
	/// </summary>
	void CalTargetV()
	{
		ZombieBehaviour[] hangingZombies = SingletonMonoBehaviour<GameController>.instance.zombieManager.HangingZombie;
		int count = 0;
		for(int i = 0; i < hangingZombies.Length; ++i){
			if(hangingZombies[i] != null){
				++count;
			}
		}
		
		float x = _transform.position.x;
		if(x < -1.5 || x > 1.5){
			count += 4;
		}
		
		targetV = VELOCITY * (20 - count) / 20.0f;
	}
	
	/// <summary>
	/// Moves _vz toward targetV at one unit per second without overshooting.
	/// </summary>
	void UpdateV()
	{
		CalTargetV();
		if(_vz == targetV){
			return;
		}
		if(_vz < targetV){
			_vz += Time.deltaTime;
			if(_vz > targetV){
				_vz = targetV;
			}
		}else if(_vz > targetV){
			_vz -= Time.deltaTime;
			if(_vz < targetV){
				_vz = targetV;
			}
		}
	}
	
	void Update()
	{
		if(Global.isPaused){
			return;
		}
		
		Vector3 position = _transform.position;
		
		if(_isCrash){
			return;
		}
		
		// Leaving the band from -3.5 to 3.5 on x crashes the car.
		if(position.x < -3.5f || position.x > 3.5f){
			Crash();
			return;
		}
		
		UpdateBlood();
		
		if(!_isAcclerate){
			UpdateV();
		}
		
		if( _isUnderController && !Global.isGameOver )
		{
			_turnDelta = 0;
			
			float targetX;
			switch(Application.platform){
			case RuntimePlatform.IPhonePlayer:
			case RuntimePlatform.Android:
				{
					// Steering grows with the square of the speed ratio: tilt 0.5 with handle 1
					// asks for lateral speed 1 at cruise speed and 0.25 at half speed.
					float r = _vz / VELOCITY;
					targetX = Input.acceleration.x * 2f * CarsData.EquipedCarAttr.handle * r * r;
				}
				
				if(_isCollided){
					targetX = 0;
				}
				
				if(Mathf.Abs(Input.acceleration.x) > 0.8f){
					if(!_shifted){
						StartTrail();
						_shifted = true;
					}
				}else{
					_shifted = false;
				}
				break;
			default:
				targetX = 0;
				// When both keys are held, D wins because it is tested last.
				if( Input.GetKey(KeyCode.A) ){
					targetX = -1.0f;
				}
				if( Input.GetKey(KeyCode.D) ){
					targetX = 1.0f;
				}
				break;
			}
			
			float torqueSteer = 0;
			// Half a second after AddTorque(2) this adds about 1 to the requested lateral speed.
			if(_torqueTime > 0){
				torqueSteer = _torqueTime * _torque;
				_torqueTime -= Time.deltaTime;
			}
				
			Vector3 forward = _transform.forward;
			
			// Lateral speed implied by the current heading at forward speed _vz.
			float v = forward.x * _vz / forward.z;
			
			float x = targetX + torqueSteer;

			// The requested lateral speed may change by at most 2.5 × twisting × deltaTime per
			// frame; twisting 2 at 0.02 s allows 0.1.
			float linearRotateV = 5 * CarsData.EquipedCarAttr.twisting * Time.deltaTime / 2f;
			if(x - v > linearRotateV){
				x = v + linearRotateV;
			}
			if(x - v < -linearRotateV){
				x = v - linearRotateV;
			}
			// Turns the current forward onto (x, 0, _vz), so x becomes the lateral speed of the
			// forward translation below.
			Quaternion q = Quaternion.FromToRotation(_transform.forward, new Vector3(x, 0, _vz));
			_transform.rotation = q * _transform.rotation;
		}
		
		_transform.Translate(0, 0, _vz * Time.deltaTime);
		Global.AddDistance(_vz * Time.deltaTime / 10f);
	}
	
	public bool bePulled
	{
		get{
			return _shakeBody.inPull;
		}
	}
	
	public void DecreaseRotateV()
	{
		
	}
	
	public bool IsLeft
	{
		get{
			return _isLeft;
		}
	}
	
	/// <summary>
	/// Attack power is first scaled by stable. A hit that would empty blood returns 30, or 45 if
	/// the previous hit was also lethal. Otherwise the angle grows as blood falls: at full blood it
	/// is 10; with blood 50 and power 10 it is 10 + 2/3 × 30 × 0.875 × 0.851 ≈ 24.9. The result is
	/// then scaled by 450 over the car's weight.
	/// </summary>
	float AttackPowerToShakeAngle(float attackPower, float currentBlood, float maxBlood, float stable)
	{
		attackPower *= stable;
		
		if(currentBlood - attackPower <= 0){
			if(!_willDying){
				_willDying = true;
				return 30;
			}
			
			_willDying = false;
			return 45;
		}
		
		_willDying = false;
		float angle = 30f * (1-Mathf.Pow( currentBlood / maxBlood, 3 )) * Mathf.Pow( attackPower / currentBlood, 0.1f );
		angle = (10f + 2f * angle / 3f);
		
		angle *= 450/CarsData.EquipedCarAttr.weight;
		
		return angle;
	}
	
	/// <summary>
	/// Torque pushes opposite the pull side at a thirtieth of the angle; blood drops by the
	/// unscaled power even when ShakeBody ignores the shake because a pull is already running.
	/// </summary>
	public void pull(bool isLeft, float power)
	{
		_isLeft = isLeft;
		float angle = AttackPowerToShakeAngle(power, _blood, 100, CarsData.EquipedCarAttr.stable);
		
		_shakeBody.ShakeCar(_isLeft, angle, _size.x / 2f);
		AddTorque(_isLeft ? -angle / 30 : angle / 30);
		_blood -= power;
	}
	
	void UpdateBlood()
	{
		// The bar shows blood before this frame's regeneration of two points per second, capped at
		// 100.
		SingletonMonoBehaviour<CarBloodCtrl>.instance.percent = _blood / 100f;
		_blood += 2f * Time.deltaTime;
		if(_blood > 100){
			_blood = 100;
		}
	}
	
	public void MakeBloodFull()
	{
		_blood = 100;
	}
	
	IEnumerator MissionCompleteRushCoroutine()
	{
		// A 10000-second boost outlasts the rush, which ends by deactivating the car.
		StartCoroutine(AcclerateCorountine(10000));
		
		_transform.localRotation = Quaternion.identity;
		
		// Drives until the car is 50 units ahead of the camera, then deactivates it and its
		// children.
		while(_transform.position.z - SingletonMonoBehaviour<CameraController>.instance.transform.position.z < 50){
			_transform.Translate(0, 0, _vz * Time.deltaTime);
			yield return 0;
		}
		
		gameObject.SetActiveRecursively(false);
	}
	
	void OnGameEnd(GameEndType type)
	{
		// Stops the boost, bootstrap and rush coroutines so none keeps changing _vz after the game
		// ends.
		StopAllCoroutines();
		// A boost cut short here is over, so the recovery can start its own.
		_isAcclerate = false;
		
		_shakeBody.Stop();
		
		// On failure the wreck stays where it is; otherwise the car rushes ahead with a shockwave
		// just above it.
		if(type == GameEndType.MissionFailed){
			return;
		}else{
			StartCoroutine( MissionCompleteRushCoroutine() );
			
			SingletonMonoBehaviour<EffectManager>.instance.PlayShockWave(_transform, new Vector3(0, 0.1f, 0));
		}
	}
	
	void OnGameRecovery()
	{
		Recover();
	}
}
