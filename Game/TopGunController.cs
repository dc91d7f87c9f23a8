/*
 * Runs an automatic turret. Each frame it locks onto a zombie within a distance window ahead and
 * turns its body toward it. At the fire rate it takes a shot from a pool and sends it at that
 * zombie. A shot may randomly carry a fireball or an electric line, and on arrival it damages the
 * zombie it was fired at and returns to the pool. Firing stops while the game is paused, when
 * bullets run out, while TopGunData reports overheating, and after a game end until a recovery
 * re-enables it.
 */
using UnityEngine;

[RequireComponent (typeof (TopGunAttackLight))]
public class TopGunController : MonoBehaviour {
	
	public float attackDistanceNear = 3;
	public float attackDistanceFar = 10;
	public GameObject FireBallPrefab;
	public GameObject prefabLaser;
	public GameObject Electric;
	
	GameObject _gunBody;
	ZombieBehaviour _target;
	
	Lantevan.Base.Pool<LaserController> _laserPool;
	Transform _transform;
	
	ParticleSystem _fireBall;
	
	LineRenderer _electricLine;
	
	TopGunAttackLight _attackLight;
	int _restBullet;
	
	void Awake () {
		_gunBody = transform.Find ("Body").gameObject;
		// Five shots are created up front. The pool activates a shot and its children when the
		// shot is taken, and hides them when it is freed.
		_laserPool = new Lantevan.Base.Pool<LaserController>(
			()=>{return (Instantiate(prefabLaser) as GameObject).GetComponent<LaserController>();}
		);
		_laserPool.WhenFree = (LaserController laser) => {
			laser.gameObject.SetActiveRecursively(false);
		};
		_laserPool.WhenBusy = (LaserController laser) => {
			laser.gameObject.SetActiveRecursively(true);
		};
		_laserPool.IncreaseFreeElement(5);
		
		// One fireball and one electric line are shared by every shot, so each effect is only
		// offered while its single instance is idle.
		_fireBall = ((GameObject)Instantiate(FireBallPrefab)).GetComponent<ParticleSystem>();
		_fireBall.Stop();
		
		_electricLine = (((GameObject)Instantiate (Electric))).GetComponent<LineRenderer>();
		_electricLine.gameObject.SetActive(false);
		
		_attackLight = GetComponentInChildren<TopGunAttackLight>();
		_restBullet = TopGunData.BulletCapacity;
		TopGunData.Reset();
		_audio = audio;
	}
	
	private AudioSource _audio;
	
	bool TryLockTarget() {
		// A locked target is kept while it is alive, enabled and still beyond the near distance.
		// Otherwise the closest zombie between the near and far distances ahead in z is searched
		// for.
		if(_target != null) {
			if(!_target.IsAlive || !_target.enabled
				|| _target.transform.position.z < transform.position.z + attackDistanceNear) {
				_target = null;
			} else {
				return true;
			}
		}
		
		ZombieBehaviour newTarget = SingletonMonoBehaviour<GameController>.instance.zombieManager.FindClosestZombieTo(transform.position.z + attackDistanceNear, 
				transform.position.z + attackDistanceFar );
		if(newTarget != null) {
			_target = newTarget;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Caches the transform after the first lookup.
	/// </summary>
	public new Transform transform {
		get {
			if(_transform == null) {
				_transform = base.transform;
			}
			return _transform;
		}
	}
	
	public void CreateElectricLine(Vector3 start, Vector3 end) {
		_electricLine.gameObject.SetActive(true);
		_electricLine.SetPosition(0, start);
		_electricLine.SetPosition(1, end);
		SingletonMonoBehaviour<GameSound>.instance.Play("electric");
	}
	
	public void DisableElectricLine () {
		_electricLine.gameObject.SetActive(false);
	}
	
	float _sinceLastShot = 0;
	void Update () {
		if(Global.isPaused) {
			return ;
		}
		
		if(_restBullet <= 0) {
			return;
		}
		
		if(TopGunData.isOverHeated) {
			return ;
		}
		
		#region SMOOTHEST && SHORT TEST ROTATION
		
		// With no target, the body turns back toward world forward.
		Vector3 forward = Vector3.forward;
		if(TryLockTarget()) {
			forward = _target.transform.position - transform.position;
			forward.y = 0;
			forward.Normalize();
		}
		
		Vector3 current = _gunBody.transform.forward;
		current.Normalize();
		// Each frame the body's direction moves toward the wanted one by a step one tenth of a
		// unit long, and it snaps once the gap is 0.1 or less. Example: facing (0,0,1) and wanting
		// (1,0,0), the gap is about 1.41 long, so the step is about (0.07,0,-0.07).
		Vector3 needOffset = forward - current;
		if(needOffset.magnitude > 0.1f) {
			needOffset.Normalize();
			needOffset /= 10;
		}
		_gunBody.transform.forward = current + needOffset;
		#endregion 
		// The timer runs even without a target, so a newly locked zombie is shot at once if the
		// interval has passed. Example: a FireRate of 2 gives one shot every half second.
		_sinceLastShot += Time.deltaTime;
		if(_target != null && _sinceLastShot > 1 / TopGunData.FireRate) {
			_sinceLastShot = 0;
			LaserController laser = _laserPool.GetFreeElement();
			// The shot starts slightly above the turret; Attack then turns it to face the zombie.
			laser.transform.position = transform.position + new Vector3(0, 0.11f, 0);
			laser.transform.forward = this.transform.forward;
			
			float power = TopGunData.Power;
			
			LaserController.AttackType type = LaserController.AttackType.NORMAL;
			bool canBurn = false, canElectric = false;
			// Burn and electric are rolled independently. If both succeed, a coin flip keeps only
			// one.
			if(!_fireBall.isPlaying && Random.value < TopGunData.BurnProbability) {
				canBurn = true;
			}
			
			if(!_electricLine.isVisible && Random.value < TopGunData.ElectrProbability) {
				canElectric = true;
			}
			if(canBurn && canElectric) {
				bool keepBurn = Random.value < .5f;
				canBurn = keepBurn;
				canElectric = !keepBurn;
			}
			if(canBurn) {
				laser.BindParticle(_fireBall);
				// The fireball's particles face backward along the flight, trailing the shot.
				_fireBall.transform.forward = -laser.transform.forward;
				_fireBall.Play();
				type = LaserController.AttackType.BURN;
				SingletonMonoBehaviour<GameSound>.instance.Play("fireball");
			}
			
			if(canElectric) {
				type = LaserController.AttackType.ELETRIC;
				CreateElectricLine(transform.position, _target.transform.position);
			}
			
			ZombieBehaviour target = _target;
			// The shot aims 0.4 above the zombie's position.
			laser.Attack( _target.transform.position + new Vector3(0, 0.4f, 0), type, () => {
			 	// The damage goes to the zombie the shot was fired at, even if another is locked
			 	// now; the shot is returned to the pool either way.
			 	if(target != null) {
					target.HurtByTopGun( (int)power, type);
				}
				_laserPool.FreeElement(laser);
				DisableElectricLine();
			});
			
			// Only normal shots flash the attack light.
			if(type == LaserController.AttackType.NORMAL)
				_attackLight.StartFlash(0.3f);
			_restBullet--;
			
			// Each shot raises the heat count. The cooling prompt appears on the shot where the
			// count equals the factor.
			TopGunData.overHeatProgress ++;
			
			_audio.Play();
			
			if(TopGunData.overHeatProgress == TopGunData.OverHeatedFactor) {
				SingletonMonoBehaviour<CoolInfoCtrl>.instance.Show();
			}
		}
		
		// While the electric line is shown, its start follows the turret each frame and its end
		// follows whichever zombie is locked now.
		if(_electricLine.gameObject.activeSelf) {
			_electricLine.SetPosition(0, transform.position);
			if(_target != null)
				_electricLine.SetPosition(1, _target.transform.position);
		}
		
	}
	
	/// <summary>
	/// At game end the lock is dropped, Update stops running, and every shot goes back to the pool.
	/// </summary>
	void OnGameEnd(GameEndType type) {
		_target = null;
		enabled = false;
		_laserPool.FreeAll();
	}
	
	/// <summary>
	/// A revived run's turret fires again.
	/// </summary>
	void OnGameRecovery() {
		enabled = true;
	}
}
