/*
 * Runs one zombie's lifecycle in a car chase: waiting by the road, leaping onto the player's car,
 * hanging and attacking, taking damage and falling off. Awake caches its components and the car
 * from GameController, then ResetData sets the per-life flags, material and attributes; ResetData
 * is public, so it can be run again later. StartIdle starts the Idle coroutine, which waits until
 * the car is near in z, asks the ZombieManager for a free hang slot and starts JumpCoroutine,
 * whose Grasp parents the zombie to the car and registers it in that slot. Every damage path
 * lowers _attribute.CurrentBlood and, at zero, calls RecordKill and DropDown or FlyDown, which
 * move the body off the car. Update hands the zombie back to the manager once it falls behind the
 * camera.
 */
using UnityEngine;
using System.Collections;
using System;


[RequireComponent(typeof(ZombieSound))]
[RequireComponent(typeof(ZombieGUI))]
public class ZombieBehaviour :MonoBehaviour
{
	#region Anim keys

	const string ANIM_KEY_IDLE         = "idle";
	const string ANIM_KEY_HANG         = "hang";
	const string ANIM_KEY_JUMP         = "jump";
	const string ANIM_KEY_DIE1         = "die1";
	const string ANIM_KEY_DIE2         = "die2";
	const string ANIM_KEY_GRASP        = "grasp";
	const string ANIM_KEY_ATTACK       = "attack";
	const string ANIM_KEY_HEAD_SHOOT   = "head_shoot";
	#endregion

	/// <summary>
	/// Serves both as the upward launch speed when the car knocks the zombie away and as the
	/// divisor in CalJumpDis.
	/// </summary>
	private const float flyV = 3f;
	
	public Material DefaultMaterial;
	public Material ColdMaterial;
	public Material BurnMaterial;


	private DriveCar _targetCar;
	private BoxCollider   _collider;

	private Renderer _renderer;

	private int _attackCount;	//播放泰山压顶次数
	private bool _isTowardsRight;
	/// <summary>
	/// Hang slot chosen for the current jump; Grasp, IsLeft, DropDownCoroutine (to clear the slot)
	/// and TutorialCache all read it.
	/// </summary>
	private HangPosition _targetType;	
	/// <summary>
	/// Reloaded from ZombieData in Awake and ResetData; every damage path subtracts from its
	/// CurrentBlood.
	/// </summary>
	internal ZombieData.ZombieAttrbute _attribute;
	public ZombieData.ZombieType type;


	/// <summary>
	/// _isAlive guards each damage method, _isJump makes OnTriggerEnter ignore contacts mid-leap,
	/// and _isIdle blocks obstacle hits while waiting.
	/// </summary>
	private bool _isAlive;
	private bool _isOnCar;
	private bool _isIdle;
	private bool _isJump;

	private Transform _transform;
	
	private ZombieGUI _zombieGUI;
	
	private ZombieSound _sounds;
	
	/// <summary>
	/// Grows in Update while the hang clip plays, is zeroed by Attack and is raised to at least 1
	/// by an obstacle hit.
	/// </summary>
	private float _hangTimeCount;

	void Awake()
	{
		_collider = GetComponent<BoxCollider>();
		_transform = transform;
		
		// The body renderer sits on the child named "Skin"; its material is swapped between
		// default and burn.
		_renderer = _transform.Find("Skin").renderer;

		
		// The setter also turns the transform, so it must run after _transform is cached.
		isTowardsRight = true;
		_targetCar = SingletonMonoBehaviour<GameController>.instance.driveCar;
		_zombieGUI = GetComponent<ZombieGUI>();
		_attribute = ZombieData.FindAttributeOnLevel(type);
		_sounds = GetComponent<ZombieSound>();

		// Blood colour is set only here, not in ResetData.
		_zombieGUI.BloodColor = _attribute.BloodColor;
		
		ResetData();
	}

	/// <summary>
	/// Only fires while the collider is a trigger, which StartIdle turns on and most other paths
	/// turn off.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (_isJump)
			return;
		
		if (other.gameObject == _targetCar.gameObject)
		{
			// The car knocks the zombie up by flyV and 3 units forward, using blood effect 1.
			FlyDown(Vector3.forward, new Vector3(0, flyV, 3), 1);
			
			// Turning the trigger off stops further overlaps from reaching this handler again.
			collider.isTrigger = false;
			RecordKill(MissionAttribute.ZombieKillType.Hit);
			SingletonMonoBehaviour<GameSound>.instance.Play("zombie_hitByCar");
		}
		
		else if (other.gameObject.tag == "Obstacle")
		{
			if (_isIdle)
				return;
			
			HitByObstacle();
		}
		
	}
	
	
	public void ResetData()
	{
		_renderer.material = DefaultMaterial;
		
		_attackCount = 0;
		_attribute = ZombieData.FindAttributeOnLevel(type);
		collider.isTrigger = false;
		animation[ANIM_KEY_IDLE].speed = 1;
		// attack_finish runs at half speed every life.
		animation["attack_finish"].speed = 0.5f;
		
		_isAlive = true;
		_isOnCar = false;
		_isJump = false;
		_isIdle = false;
		
		_zombieGUI.Reset();
		
		_hangTimeCount = 0;
	}
	
	public Renderer renderer { get { return _renderer; } }
	
	#region isTowardsRight
	
	/// <summary>
	/// Facing right means world +x, so the local z moves in JumpCoroutine and GraspFailedCoroutine
	/// head toward +x.
	/// </summary>
	public bool isTowardsRight
	{
		get { return _isTowardsRight; }
		set
		{
			_isTowardsRight = value;
			_transform.forward = value ? Vector3.right : Vector3.left;
		}
	}
	#endregion
	
	public int  attackCount { get { return _attackCount; } }
	/// <summary>
	/// Truncates the float Power, e.g. 7.9 becomes 7.
	/// </summary>
	public int  attackPower { get { return (int)(_attribute.Power); } }


	/// <summary>
	/// 跳跃前的待命状态
	/// </summary>
	public void StartIdle()
	{
		// Dead zombies ignore the request; the collider becomes a trigger so the car can strike
		// the zombie while it waits.
		if (!_isAlive)
			return;
		
		_isIdle = true;
		
		StartCoroutine("Idle");
		
		collider.enabled = true;
		collider.isTrigger = true;
	}
	
	
	/// <summary>
	/// Jump range grows with car speed: with Vz 12 the zombie starts its leap once it is within 12
	/// / 3 = 4 units in z.
	/// </summary>
	float CalJumpDis()
	{
		return _targetCar.Vz / flyV;
	}
	

	
	/// <summary>
	/// Runs once per frame until the car is in range, then either starts a jump or simply ends.
	/// </summary>
	IEnumerator Idle()
	{
		animation.CrossFade(ANIM_KEY_IDLE);
		
		while (true)
		{
			
			// After game over the zombie waits by the road and skips the checks below.
			if (Global.isGameOver)
			{
				yield return 0;
				continue;
			}
			
			// Car and zombie bounds are read fresh each frame because both move.
			Bounds carBd = _targetCar.renderer.bounds;
			Bounds bd = _collider.bounds;
			
			//如果当前位置距离跳跃点的距离大于跳跃距离,等待
			if (Mathf.Abs(_transform.position.z - _targetCar.transform.position.z) > CalJumpDis())
			{
				yield return 0;
				continue;
			}
			
			//判断车是否已经超过跳跃点.如果有偏移量,必须确保跳得过去
			if (_isTowardsRight && bd.center.x < carBd.min.x - 0.2f   ||
			    !_isTowardsRight && bd.center.x > carBd.max.x + 0.2f)
			{
				
				// Returns no value when every slot on this side is taken; then idling ends with no
				// jump.
				Nullable<HangPosition> pos = SingletonMonoBehaviour<GameController>.instance.zombieManager.getFreeHangPosition(_isTowardsRight);
				// Collider stops being a trigger before the leap so car contact is no longer
				// handled by OnTriggerEnter.
				collider.isTrigger = false;
				
				
				if (pos.HasValue)
				{
					Jump(pos.Value);
				}
				
				break;
			}

			else
				break;
		}
		// Reached on every exit of the loop, jump or not.
		_isIdle = false;
		
		
	}
	
	
	public void StopIdle()
	{
		// The string form stops only coroutines started with the same string, as StartIdle does.
		StopCoroutine("Idle");
		
		_isIdle = false;
	}
	
	public void Jump(HangPosition hangPos)
	{
		// Set before the coroutine starts so car contact in the same frame is already ignored.
		_isJump = true;

		
		_sounds.PlayRoarRandom();
		
		StartCoroutine("JumpCoroutine", hangPos);
	}
	
	
	
	public void StopJump()
	{
		// Stops the leap in place; the zombie is neither registered in a slot nor moved back.
		StopCoroutine("JumpCoroutine");
		_isJump = false;
	}
	
	/// <summary>
	/// Horizontal and vertical jump speeds in units per second.
	/// </summary>
	const float DIRECT_V = 3;
	const float UP_V    = 2;
	
	/// <summary>
	/// After a 0.4 s wind-up, the zombie moves each frame toward the car's hang point. Horizontal
	/// travel is capped at 2 units (about 0.67 s at speed 3); crossing it calls GraspFailed. Past 1
	/// unit the grasp clip plays.
	/// </summary>
	IEnumerator JumpCoroutine(HangPosition hangType)
	{
		_isJump = true;
		animation.CrossFade(ANIM_KEY_JUMP, 0.4f);
		
		_targetType = hangType;
		
		float jumpDis = 0;
		yield return new WaitForSeconds(0.4f);
		
		bool needBreak = false;
		while (!needBreak)
		{
			Bounds bd = _collider.bounds;
			
			float dt = Time.deltaTime;
			float deltaDis = dt * DIRECT_V;
			float deltaY = dt * UP_V;
			
			jumpDis += deltaDis;
			
			if (jumpDis > 2)
			{
				GraspFailed();
				break;
			}
			
			// Recomputed every frame because the car keeps driving.
			Vector3 targetPos = _targetCar.getPositionByHangType(_targetType);
			//计算水平方向的移动
			if (isTowardsRight)
			{
				// Translate on local z moves along the facing; the last step is cut to land
				// exactly on the target x before Grasp.
				if (bd.center.x + deltaDis < targetPos.x)
				{
					_transform.Translate(0, 0, deltaDis);
				}
				else
				{
					_transform.Translate(0, 0, targetPos.x - bd.center.x);
					Grasp();
					break;
				}
			}
			else
			{
				if (bd.center.x - deltaDis > targetPos.x)
				{
					_transform.Translate(0, 0, deltaDis);
				}
				else
				{
					_transform.Translate(0, 0, bd.center.x - targetPos.x);
					Grasp();
					break;
				}
			}
			
			//变换动画
			if (jumpDis > 1)
			{
				animation.CrossFade(ANIM_KEY_GRASP);
			}
			
			// The rise stops at the hang point's height.
			if (_transform.position.y + deltaY < targetPos.y)
			{
				_transform.Translate(0, deltaY, 0);
			}
			
			else
			{
				_transform.position = new Vector3(_transform.position.x, targetPos.y, _transform.position.z);
			}
			
			//和车垂直方向坐标调整
			if (_transform.position.z < targetPos.z)
			{
				_transform.position += new Vector3(0, 0, targetPos.z - _transform.position.z);
			}
			
			
			yield return 0;
		}
		
		_isJump = false;
		
	}
	
	
	
	void Grasp()
	{
		// The slot is checked again because another zombie may have taken it during the leap.
		ZombieManager zombieMan = SingletonMonoBehaviour<GameController>.instance.zombieManager;
		
		if (zombieMan.isHangPositionFree((int)_targetType))
		{
			// Parenting to the car carries the zombie with it; DropDownCoroutine removes the
			// parent.
			_transform.parent = _targetCar.transform;
			zombieMan.setHangingZombieIn(this, (int)_targetType);
			_transform.position = _targetCar.getPositionByHangType(_targetType);
			_transform.forward = _isTowardsRight ? _targetCar.transform.right : -_targetCar.transform.right;
			
			animation.CrossFade(ANIM_KEY_HANG);
			
			_isOnCar = true;
			
			SingletonMonoBehaviour<GameSound>.instance.Play("zombie_grasp");

			_zombieGUI.keepShowBlood = true;
			_zombieGUI.ShowBlood();
			
			// With the thorn skill unlocked, a zombie is hurt the moment it grabs on.
			if (TopGunData.isSkillUnlocked(TopGunData.SkillType.TYPE_THORN))
			{
				HurtByThorn();
			}
		}
		else
		{
			GraspFailed();
		}
		
	}
	
	
	
	public void Attack()
	{
		// Works only while the hang clip plays, so a zombie mid-hit or mid-attack cannot start
		// another attack.
		if (!_isAlive || !animation.IsPlaying(ANIM_KEY_HANG))
			return;
		
		
		_sounds.PlayRoar2();
		
		animation.CrossFade(ANIM_KEY_ATTACK);
		_attackCount ++;
		_hangTimeCount = 0;
	}
	
	public void AttackFinish()
	{
		
		// Plays the half-speed finish clip and queues the hang clip after it.
		animation.Play("attack_finish");
		animation.PlayQueued(ANIM_KEY_HANG);
	}

	
	public bool IsIdle { get { return _isIdle; } }
	/// <summary>
	/// False during hit-and-back or attack clips even though the zombie is still on the car.
	/// </summary>
	public bool IsHanging { get { return animation.IsPlaying(ANIM_KEY_HANG); } }
	public bool isAttacking { get { return animation.IsPlaying(ANIM_KEY_ATTACK); } }
	
	public float hangTime { get { return _hangTimeCount; } }
	
	public bool IsAlive { get { return _isAlive; } }
	
	public bool IsLeft { get { return _targetType == HangPosition.leftBehind || _targetType == HangPosition.leftFront; } }
	

	
	public bool IsOnCar { get { return _isOnCar; } }
	
	
	private void ClearAllStates()
	{
		// Stops Idle, jump, burn, hang-delay and other coroutines on this behaviour.
		StopAllCoroutines();
		
		_isJump = false;
		
		_collider.isTrigger = false;
	}
	
	public void Die()
	{
		// Runs once per life; hanging zombies drop off the car, others fly back with local
		// velocity (0, 2, -1): up 2 and back 1.
		if (!_isAlive)
			return;
		
		_isAlive = false;
		
		ClearAllStates();
		
		if (_isOnCar)
		{
			DropDown();
		}
		else
		{
			FlyDown(_transform.forward, new Vector3(0, 2, -1));
		}
		
		RecordKill(MissionAttribute.ZombieKillType.Normal);
	}
	
	
	void RecordKill(MissionAttribute.ZombieKillType killType)
	{
		// Marking dead here makes later damage calls return early.
		_isAlive = false;
		MissionAttribute.ZombieKillType typeFlag = MissionAttribute.ZombieKillType.Normal;
		if (type == ZombieData.ZombieType.Strength)
			typeFlag = MissionAttribute.ZombieKillType.KillStrength;
		else if (type == ZombieData.ZombieType.Recover)
			typeFlag = MissionAttribute.ZombieKillType.KillRecovery;
		
		Global.AddKilledZombie(1, _attribute.Level);
		
		// Kill types are combined by bitwise OR, e.g. a Shoot kill on a Strength zombie reports
		// Shoot | KillStrength.
		MissionData.CurrentMission.KillZombieSpecial(killType | typeFlag);	
	}
	
	
	/// On Car Action

	public void HitByObstacle()
	{
		// Damage comes from the equipped car's HitHurt; a surviving zombie plays a side-specific
		// knock-back clip.
		if (!_isAlive || _attribute.CurrentBlood <= 0)
			return;
		
		TutorialCache.CheckDoubleHurt((int)_targetType);

		SingletonMonoBehaviour<GameSound>.instance.Play("zombie_hurt");
		_zombieGUI.Flash();
		
		_attribute.CurrentBlood -= CarsData.EquipedCarAttr.HitHurt;
		
		
		//如果僵尸血量低于0,就死亡
		if (_attribute.CurrentBlood <= 0)
		{
			// Clamped so the health bar never shows below empty.
			_attribute.CurrentBlood = 0;
			
			RecordKill(MissionAttribute.ZombieKillType.Hit);
			DropDown();

		}
		
		//被打了以后播放受伤动画,random
		else
		{
			if (IsLeft)
			{
				animation.Play("hitAndBack_left");
			}
			else
			{
				animation.Play("hitAndBack_right");
			}
			
			// Hang time is raised to at least 1 after a hit.
			if (_hangTimeCount < 1)
			{
				_hangTimeCount = 1;
			}
			
			// Queues the hang clip after 1 s so the knock-back clip can play first.
			StartCoroutine(HangDelay(1));
		}
		

	}
	
	IEnumerator HangDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		animation.CrossFadeQueued(ANIM_KEY_HANG);
	}
	
	
	//topGun打中僵尸
	public void HurtByTopGun(int hurtValue, LaserController.AttackType attackType = LaserController.AttackType.NORMAL)
	{
		// Headshot chance is rolled first and kills outright whatever the remaining blood.
		if (!_isAlive)
			return;
		
		//判断是否要爆头
		if (UnityEngine.Random.value < TopGunData.HeadShootProbability)
		{
			BeHeadShoot();
			RecordKill(MissionAttribute.ZombieKillType.Normal);
		}
		
		//没有爆头的流程
		else
		{
			//计算伤害类型
			if (attackType == LaserController.AttackType.BURN)
			{
				// Burning adds damage over time on top of this hit's direct damage.
				BeBurned(TopGunData.BurnTime);
			}
			else if (attackType == LaserController.AttackType.ELETRIC)
			{
				// Electric shots double damage, e.g. 15 becomes 30, and show the crit marker.
				hurtValue *= 2;
				SingletonMonoBehaviour<GamingUICtrl>.instance.ShowCritAt(transform);
			}
			
			//hurt
			_attribute.CurrentBlood -= hurtValue;
			_zombieGUI.ShowBlood();
			SingletonMonoBehaviour<EffectManager>.instance.PlayZombieBloodAt(2, new Vector3(0, 0.3f, 0.1f), Quaternion.identity, _transform);
			
			
			//如果血量小于0死掉
			if (_attribute.CurrentBlood <= 0)
			{
				// Die records a Normal kill and chooses between DropDown and FlyDown.
				Die();
			}
		}
	}
	
	//SideGun打中僵尸
	public void HurtBySideGun(int hurtValue)
	{
		if (!_isAlive)
			return;
		
		// MissProb is a 0–1 chance, e.g. 0.25 shows a miss for about a quarter of shots.
		if (UnityEngine.Random.Range(0f, 1f) < _attribute.MissProb)
		{
			SingletonMonoBehaviour<GamingUICtrl>.instance.ShowMissAt(_transform);
			return;
		}
		
		//如果僵尸还在撞车特效中,特殊处理
		if (animation.IsPlaying("hitAndBack_left") || animation.IsPlaying("hitAndBack_right"))
		{
			// Hits during knock-back deal 2.5x, truncated: 10 becomes 25, 7 becomes 17.
			hurtValue = (int)(hurtValue * 2.5f);
		}

		
		_attribute.CurrentBlood -= hurtValue;
		SingletonMonoBehaviour<EffectManager>.instance.PlayZombieBloodAt(2, new Vector3(0f, 0.3f, 0), Quaternion.identity, _transform);
		
		if (_attribute.CurrentBlood <= 0)
		{
			DropDown();
			RecordKill(MissionAttribute.ZombieKillType.Shoot);
		}
		
		// Flashes the bar even on the killing shot.
		_zombieGUI.Flash();
	}

	
	
	//receive thorn hurt
	void HurtByThorn()
	{
		if (!_isAlive)
			return;

		float hurtValue = TopGunData.thornHurt;
		// A zero thorn value ends the call with no sound or effect.
		if (hurtValue == 0)
			return;
		
		SingletonMonoBehaviour<GameSound>.instance.Play("zombie_hurt");
		
		_attribute.CurrentBlood -= hurtValue;
		SingletonMonoBehaviour<EffectManager>.instance.PlayZombieBloodAt(2, new Vector3(0f, 0.3f, 0), Quaternion.identity, _transform);
		
		if (_attribute.CurrentBlood <= 0)
		{
			DropDown();
			RecordKill(MissionAttribute.ZombieKillType.Shoot);
		}
		
		_zombieGUI.Flash();
	}
	
	
	/// 僵尸死亡相关方法
	
	//drop
	void DropDown()
	{
		_isAlive = false;
		// Marks dead before starting so damage arriving during the fall is ignored.
		StartCoroutine(DropDownCoroutine());
	}
	
	
	/// <summary>
	/// Releases the slot, then slides the body away from the car at 2 units/s while sinking 0.5
	/// units/s.
	/// </summary>
	IEnumerator DropDownCoroutine()
	{
		SingletonMonoBehaviour<GameSound>.instance.Play("zombie_dropDown");
		SingletonMonoBehaviour<EffectManager>.instance.PlayZombieBloodAt(0, new Vector3(0f, 0.2f, 0), Quaternion.Euler(0, -180, 0), _transform);
		
		collider.enabled = false;
		
		animation.CrossFade(ANIM_KEY_DIE1);
		
		_transform.parent = null;
		
		// Passing null empties the slot so another zombie can grab it.
		SingletonMonoBehaviour<GameController>.instance.zombieManager.setHangingZombieIn(null, (int)_targetType);
		
		float vx = 2;
		while (true)
		{
			Vector3 pos = transform.position;
			float deltaX = isTowardsRight ? -vx * Time.deltaTime : vx * Time.deltaTime;
			float deltaY = -0.5f * Time.deltaTime;
			
			// While airborne, z follows the car so the body falls beside it.
			Vector3 newPos = new Vector3(pos.x + deltaX, pos.y + deltaY, _targetCar.transform.position.z);
			
			if (newPos.y < 0)
			{
				// On the ground the slide slows by 4 units/s², so from 2 it stops in 0.5 s and
				// leaves a blood stain.
				vx -= Time.deltaTime * 4;
				if (vx < 0)
				{
					vx = 0;
					SingletonMonoBehaviour<EffectManager>.instance.ShowBloodStainAt(new Vector3(pos.x, 0, pos.z));
					break;
				}
				newPos.y = 0;
				
				// Once grounded the body keeps its own z, so the car leaves it behind and Update
				// eventually releases it.
				newPos.z = _transform.position.z;
			}
			
			
			transform.position = newPos;
			
			yield return 0;
		}
	}
	
	

	
	/// <summary>
	/// 基础抛物线下落动画,用于飞天死法
	/// </summary>
	/// <param name="forward">下落朝向</param>
	/// <param name="localInitV">局部下落速度,决定了抛物线的曲率</param>
	/// <param name="bloodIdx">血液类型</param>
	void FlyDown(Vector3 forward, Vector3 localInitV, int bloodIdx)
	{
		StartCoroutine(FlyDownCoroutine(forward, localInitV, bloodIdx));
	}
	

	void FlyDown(Vector3 forward, Vector3 localInitV)
	{
		// Uses blood effect 0.
		FlyDown(forward, localInitV, 0);
	}
	
	
	/// <summary>
	/// Simple Euler flight under gravity -9 until y drops below -0.1. The car hit launches with
	/// world velocity (0, 3, 3), rising for 3 / 9 s before falling.
	/// </summary>
	IEnumerator FlyDownCoroutine(Vector3 forward, Vector3 localInitV, int bloodIdx)
	{
		//update state
		collider.enabled = false;
		
		animation.CrossFade(ANIM_KEY_DIE1);
		
		
		float acc = -9;
		_transform.parent = null;
		_transform.forward = forward;
		// localInitV is relative to the new facing, so it is turned into world space after forward
		// is set.
		Vector3 velocity = _transform.TransformDirection(localInitV);
		
		
		SingletonMonoBehaviour<EffectManager>.instance.PlayZombieBloodAt(bloodIdx, new Vector3(0f, 0.2f, 0), Quaternion.Euler(0,0,0)
		                                                                 , _transform);
		
		while (true)
		{
			_transform.position += velocity * Time.deltaTime;
			
			velocity.y += acc * Time.deltaTime;
			
			Vector3 pos = _transform.position;
			
			if (pos.y < -0.1f)
			{
				SingletonMonoBehaviour<GameSound>.instance.Play("zombie_dropDown");
				SingletonMonoBehaviour<EffectManager>.instance.ShowBloodStainAt(new Vector3(pos.x, 0, pos.z));
				break;
			}
			
			yield return 0;
		}
		
	}
	
	
	/// <summary>
	/// failed to grasp on the car
	/// </summary>
	void GraspFailed()
	{
		StartCoroutine(GraspFailedCoroutine());
	}
	
	
	IEnumerator GraspFailedCoroutine()
	{
		// _isAlive stays true here; the zombie runs forward at 3 units/s while any clip is still
		// playing.
		animation.CrossFade(ANIM_KEY_DIE2);
		
		//移动到出界
		while (animation.isPlaying)
		{
			_transform.Translate(0, 0, 3 * Time.deltaTime);
			yield return 0;
		}
		
	}
	
	private IEnumerator BurnCoroutine(float duration)
	{
		_zombieGUI.keepShowBlood = true;
		_zombieGUI.ShowBlood();
		
		float timeCount = 0;
		while (true)
		{
			//扣血
			_attribute.CurrentBlood -= TopGunData.BurnHurt * Time.deltaTime ;
			
			//扣死亡判断
			if (_attribute.CurrentBlood <= 0)
			{
				_attribute.CurrentBlood = 0;
				// Die calls StopAllCoroutines, which would also end this coroutine; yield break
				// exits either way.
				Die();
				yield break;
			}

			timeCount += Time.deltaTime;
			if (timeCount < duration)
			    yield return 0;
			else
				break;
		}
		
		// Reached only when the duration runs out without a kill.
		renderer.material = DefaultMaterial;
		_zombieGUI.keepShowBlood = false;
	}
	
	public void BeBurned(float time)
	{
		// Each call starts its own burn coroutine, and each one restores the default material when
		// it ends.
		renderer.material = BurnMaterial;
		StartCoroutine(BurnCoroutine(time));
	}
	
	public void BeHeadShoot()
	{
		if (!_isAlive)
			return;
		
		_isAlive = false;
		
		// Cancels jump, burn and hang-delay coroutines before the headshot sequence.
		StopAllCoroutines();
		StartCoroutine(BeHeadShootCoroutine());
		
		SingletonMonoBehaviour<GamingUICtrl>.instance.ShowCritAt(_transform);
		//爆头分为飞天和血流
	}
	
	
	private IEnumerator BeHeadShootCoroutine()
	{
		//暂停动画
		animation.Stop();
		
		//抛血泉
		SingletonMonoBehaviour<EffectManager>.instance.PlayZombieBloodAt(3, new Vector3(0, 0.3f, 0), Quaternion.Euler(0, 180, 0), _transform);
		
		//随着血泉掉血,同时状态栏置顶颤抖.血泉和血量消失
		_zombieGUI.keepShowBlood = true;
		
		// Draining at the starting blood per second empties the bar in about one second, e.g. 40
		// blood at 40/s.
		float drainRate = _attribute.CurrentBlood;
		
		while (_attribute.CurrentBlood > 0)
		{
			_attribute.CurrentBlood -= Time.deltaTime * drainRate;
			if (_attribute.CurrentBlood <= 0)
			{
				_attribute.CurrentBlood = 0;
				break;
			}
			
			yield return 0;
		}
		
		
		//掉下去
		if (_isOnCar)
		{
			DropDown();
		}
		else
		{
			FlyDown(_transform.forward, new Vector3(0, 2, -1));
		}

	}
	
	/// <summary>
	/// Once behind the camera, child particle systems (blood effects played on this transform) go
	/// back to EffectManager before the zombie itself is freed.
	/// </summary>
	void Update()
	{
		//如果僵尸跑到镜头之后,释放
		if (_transform.position.z < Camera.main.transform.position.z)
		{
			ParticleSystem []systems = GetComponentsInChildren<ParticleSystem>();
			if (systems != null)
			{
				for (int index = 0; index < systems.Length; index ++)
				{
					SingletonMonoBehaviour<EffectManager>.instance.FreeParticleSystem( systems[index]);
				}
			}
			SingletonMonoBehaviour<GameController>.instance.zombieManager.freeZombie(this);
		}
		
		// Feeds the health bar every frame.
		_zombieGUI.percent = _attribute.BloodPercent;
		
		if (animation.IsPlaying(ANIM_KEY_HANG))
			_hangTimeCount += Time.deltaTime;
		
		TutorialCache.CheckZombie(this);
	}
	

	
}
