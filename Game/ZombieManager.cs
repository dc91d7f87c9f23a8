/*
 * Spawns pooled zombies on the road ahead of the car and manages four hang slots around it: 0 and
 * 1 on the left, 2 and 3 on the right. createZombie places each new zombie on a side that still
 * has a free slot, spaced by IntervalBetweenZombie and moved past obstacle edges. Two
 * AttackCoroutine loops, one per side, share _attackLock, so only one side pulls the car at a
 * time. OnGameEnd stops every loop and OnGameRecovery restarts them with empty slots.
 */
using UnityEngine;
using System;
using Lantevan.Base;
using System.Collections;
using System.Collections.Generic;

public class ZombieManager : MonoBehaviour
{
	public GameObject[] zombiePrefabs;
	
	/// <summary>
	/// One pool per zombie type, indexed by casting the type to int, so zombiePrefabs must follow
	/// the same order.
	/// </summary>
	Pool<ZombieBehaviour>[] _zombiePools;
	ZombieBehaviour[] _hangingZombie;
	float LIMIT_LEFT = -2.2f;
	float LIMIT_RIGHT = 2.2f;

	float _lastCreateZ = 0f;
	
	bool _attackLock = false;

	void Awake()
	{
		_zombiePools = new Pool<ZombieBehaviour>[4];
		
		for(var i = 0; i < zombiePrefabs.Length; i++)
		{
			var prefab = zombiePrefabs[i];

			if(_zombiePools[i] == null)
			{
				var zombiePool = new Pool<ZombieBehaviour>(()=>{
						
						var newZombie = (Instantiate(prefab) as GameObject).GetComponent<ZombieBehaviour>();
						newZombie.transform.parent = transform;
						return newZombie;
					});
				
				// Taking a zombie from the pool reactivates and resets it; returning one
				// deactivates it, stops its coroutines and puts it back under this transform.
				zombiePool.WhenBusy = (b)=>{
					
					b.gameObject.SetActiveRecursively(true);
					
					b.ResetData();
				};
				
				zombiePool.WhenFree = (b)=>{
					
					b.gameObject.SetActiveRecursively(false);
					
					b.StopAllCoroutines();
					
					b.transform.parent = transform;
				};
				
				_zombiePools[i] = zombiePool;
			}
		}
		
		_hangingZombie = new ZombieBehaviour[4];

		var missionIndex = MissionData.CurrentMissionIndex;
	
		InitLimitData();

		// In the first mission the spawn frontier starts 10 units further on, so the first zombie
		// appears farther from the start.
		if (missionIndex == 0)
			_lastCreateZ = 10f;
	}

	void InitLimitData()
	{
		// Scene 2 uses a narrower, slightly off-center spawn range; other scenes use ±2.2.
		if (Global.SceneIndex == 2)
		{
			LIMIT_LEFT = -1.9f;
			LIMIT_RIGHT = 2f;
		}
		else
		{
			LIMIT_LEFT = -2.2f;
			LIMIT_RIGHT = 2.2f;
		}
	}
	
	void Start()
	{
		StopAllCoroutines();
		StartCoroutine(AttackCoroutine(true));
		StartCoroutine(AttackCoroutine(false));
		StartCoroutine(createZombie(10));
	}
	ZombieBehaviour getFreeZombie()
	{
		return _zombiePools[(int)ZombieData.RandomTypeInMission].GetFreeElement();
	}
	
	public void freeZombie(ZombieBehaviour zombie)
	{
		_zombiePools[(int)zombie.type].FreeElement(zombie);
	}
	
	public void setHangingZombieIn(ZombieBehaviour zombie, int index)
	{
		var car = GameController.instance.driveCar;
		
		_hangingZombie[index] = zombie;

		if(zombie != null)
		{
			GamingUICtrl.instance.ShowWarning(index);
		}else{

			GamingUICtrl.instance.HideWarning(index);

			// When the car is being pulled and car.IsLeft matches the cleared slot's side,
			// car.DecreaseRotateV is called.
			if(car.bePulled)
			{
				if(index < 2 && car.IsLeft)
					car.DecreaseRotateV();

				if(index >= 2 && !car.IsLeft)
					car.DecreaseRotateV();
			}
		}
	}
	
	public bool isHangPositionFree(int index)
	{
		return _hangingZombie[index] == null;
	}
	
	public ZombieBehaviour[] HangingZombie
	{
		get{ return _hangingZombie; }
	}
	
	public HangPosition? getFreeHangPosition(bool isLeft)
	{
		if(isLeft)
		{
			// With both slots free, the choice leans on the equipped guns' stars: if slot 0's gun
			// has 1 star and slot 1's has 3, the rate is 0.6 and the front slot is picked 60% of
			// the time; equal stars or a missing gun keep it at 50%.
			if(isHangPositionFree(0) && isHangPositionFree(1))
			{
				GunAttribute gunAtr0 = GunStore.GetEquipedGunAt(0);
				GunAttribute gunAtr1 = GunStore.GetEquipedGunAt(1);
				float rate = 0.5f;
				if(gunAtr0 != null && gunAtr1 != null)
				{
					int star0 = gunAtr0.attributeStatic.star;
					int star1 = gunAtr1.attributeStatic.star;
					if(star0 < star1)
						rate = 0.6f;
					else if(star0 > star1)
						rate = 0.4f;
				}

				if(UnityEngine.Random.value < rate)
					return HangPosition.leftFront;
				else
					return HangPosition.leftBehind;
				
			}else if(isHangPositionFree(0))
				return HangPosition.leftFront;
			else if(isHangPositionFree(1))
				return HangPosition.leftBehind;
			else
				return null;
			
		}else{
			
			if(isHangPositionFree(2) && isHangPositionFree(3))
			{
				GunAttribute gunAtr2 = GunStore.GetEquipedGunAt(2);
				GunAttribute gunAtr3 = GunStore.GetEquipedGunAt(3);
				float rate = 0.5f;
				if(gunAtr2 != null && gunAtr3 != null)
				{
					int star2 = gunAtr2.attributeStatic.star;
					int star3 = gunAtr3.attributeStatic.star;
					if(star2 < star3)
						rate = 0.6f;
					else if(star2 > star3)
						rate = 0.4f;
				}
				
				if(UnityEngine.Random.value < rate)
				{
					return HangPosition.rightFront;
				}
				else
				{	
					return HangPosition.rightBehind;
				}
				
			}else if(isHangPositionFree(2))
				return HangPosition.rightFront;
			else if(isHangPositionFree(3))
				return HangPosition.rightBehind;
			else
				return null;
		}
		
	}
	/// <summary>
	/// Walks obstacles in list order, and the first one whose far edge plus 0.5 reaches z decides.
	/// With a far edge at 30, z 30.2 moves to 30.5, z 20 stays, and z 40 passes on to the next
	/// obstacle.
	/// </summary>
	private float FixZombiePosition(float currentZ, List<ObstacleCombine> obstacles)
	{
		var threshold = 0.5f;
		foreach (var curOb in obstacles)
		{
			var max = curOb.transform.position.z + curOb.localBounds.max.z;

			if (currentZ <= max + threshold)
			{
				if (currentZ < max - threshold)
					break;
				return max + threshold;
			}			
		}
		return currentZ;
	}
	/// <summary>
	/// Nothing yields after a spawn, so in one frame zombies keep chaining until the frontier is
	/// more than 10 ahead of the car. From car z 0 and frontier 0, with intervals of 6 and then 7,
	/// it spawns at 6 and 13 and then waits 1 second. Once the car passes the frontier, the
	/// frontier is reset to 5 ahead of the car.
	/// </summary>
	IEnumerator createZombie(float delay)
	{
		while(true)
		{
			var hasLeft = hasLeftHangPosition;
			var hasRight = hasRightHangPosition;
			
			if(!hasLeft && !hasRight)
			{
				yield return new WaitForSeconds(0.1f);			
				continue;
			}
			
			var car = GameController.instance.driveCar;
			var carPos = car.transform.position;
			var distance = carPos.z - _lastCreateZ;
			
			if(distance < -10f)
			{
				yield return new WaitForSeconds(1f);
				continue;
			}
			
			if(distance > 0)
				_lastCreateZ = carPos.z + 5f;
			
			var obstacles = GameController.instance.obstacleManager.obstacles;		
			var posZ = FixZombiePosition(_lastCreateZ + IntervalBetweenZombie, obstacles);
	
			var zom = getFreeZombie();
			
			// A zombie placed left of the car faces right, and one placed right faces left, at
			// least 0.5 from the car's x.
			if(hasLeft && hasRight)
			{
				zom.isTowardsRight = UnityEngine.Random.Range(0, 2) == 0;
				zom.transform.position = new Vector3(zom.isTowardsRight ? UnityEngine.Random.Range(LIMIT_LEFT, carPos.x - 0.5f)
				                                     :UnityEngine.Random.Range(carPos.x + 0.5f, LIMIT_RIGHT), 0f, posZ);
			}
			else if(hasLeft)
			{
				zom.isTowardsRight = true;
				zom.transform.position = new Vector3(UnityEngine.Random.Range(LIMIT_LEFT, carPos.x - 0.5f), 0f, posZ);
			}else{
				zom.isTowardsRight = false;
				zom.transform.position = new Vector3(UnityEngine.Random.Range(carPos.x + 0.5f, LIMIT_RIGHT), 0f, posZ);
			}
			
			zom.StartIdle();
			
			_lastCreateZ = posZ;
		}
	}
	bool hasLeftHangPosition{ get{ return _hangingZombie[0] == null || _hangingZombie[1] == null;}}
	bool hasRightHangPosition{ get{ return _hangingZombie[2] == null || _hangingZombie[3] == null;}}
	
	float IntervalBetweenZombie
	{
		get
		{
			var missionIndex = MissionData.CurrentMissionIndex;
			float min;
			float max;

			// In mission 0, until the ShockWave tutorial step is done, zombies come every 2 to 5
			// units.
			if (missionIndex == 0 && !TutorialCache.isDone(TutorialCache.Step.ShockWave))
			{
				min = 2f;
				max = 5f;
			}
			else
			{
				if (Global.gameMode == GameMode.MISSION)
				{
					// Integer division: mission 7 gives min 15 - 3 = 12 and max 20 - 2 = 18, and
					// the pattern repeats every 25 missions.
					min = 15 - missionIndex % 25 / 2;
					max = 20 - missionIndex % 25 / 3;
				}
				else
				{
					
					// Gaps shrink with run distance: at 50 they span 7 to 15, and at 200 both fall
					// below the floors and clamp to 2 and 5.
					min = 12f - Global.distance / 10f;
					max = 20f - Global.distance / 10f;
				}
				if(min < 2f)
					min = 2f;
				if(max < 5f)
					max = 5f;
			}
			return UnityEngine.Random.Range(min, max);
		}
	}
	
	IEnumerator AttackCoroutine(bool isLeft)
	{
		var car = GameController.instance.driveCar;
		
		var firstSlot = isLeft ? 0 : 2;
		
		while(true)
		{
			var hangTime = 0f;
			
			for(int i = firstSlot; i < firstSlot + 2; i++)
				if(_hangingZombie[i] != null)
					hangTime += _hangingZombie[i].hangTime;
			
			// An attack starts only once the side's zombies have a combined hangTime of 4 or more;
			// two zombies at 2.5 each qualify.
			if(hangTime < 4f)
			{
				yield return new WaitForSeconds(0.5f);
				continue;
			}
			
			// Coroutines run on the main thread, so this check and the set that follows cannot
			// interleave with the other side's loop.
			while(_attackLock || car.bePulled)
				yield return new WaitForSeconds(1f);
			
			_attackLock = true;
			
			// Runs once, since the break always follows, so the lock covers a single attack round.
			while(true)
			{
				int attackPower = 0;
				
				for(int i = firstSlot; i < firstSlot + 2; i++)
				{
					if(_hangingZombie[i] != null && _hangingZombie[i].IsHanging && _hangingZombie[i].IsAlive)
						_hangingZombie[i].Attack();
				}
				
				yield return new WaitForSeconds(0.7f);
				
				// Only zombies still alive and attacking after the 0.7 second wind-up add power;
				// if none remain, the car is not pulled.
				for(int i = firstSlot; i < firstSlot + 2; i++)
				{
					if(_hangingZombie[i] != null && _hangingZombie[i].IsAlive && _hangingZombie[i].isAttacking)
						attackPower += _hangingZombie[i].attackPower;
				}
				
				
				if(attackPower > 0)
				{
					car.pull(isLeft, attackPower);
					
					yield return new WaitForSeconds(0.5f);
					
					for(int i = firstSlot; i < firstSlot + 2; i++)
						if(_hangingZombie[i] != null && _hangingZombie[i].IsAlive)
							_hangingZombie[i].AttackFinish();
				}
					
				break;
			}
			
			_attackLock = false;
		}
	}
	
	/// <summary>
	/// Returns the alive, idle, busy zombie with the lowest z strictly between near and far, or
	/// null.
	/// </summary>
	public ZombieBehaviour FindClosestZombieTo(float near, float far)
	{
		ZombieBehaviour closest = null;
		for(int i = 0; i < _zombiePools.Length; i++)
		{
			var pool = _zombiePools[i];
			var zList = pool.BusyList;
			foreach(var zb in zList)
			{
				if(zb.IsAlive && zb.IsIdle && zb.transform.position.z > near && zb.transform.position.z < far)
				{
					if(closest == null)
						closest = zb;
					else if(zb.transform.position.z < closest.transform.position.z)
						closest = zb;
				}
			}
		}
		return closest;
	}
	
	/// <summary>
	/// Stops at the first zombie for which action returns true.
	/// </summary>
	public void TraverseZombie(Func<ZombieBehaviour, bool> action)
	{
		for(int i = 0; i < _zombiePools.Length; i++)
		{
			var pool = _zombiePools[i];
			var zList = pool.BusyList;
			for(var j = 0; j < zList.Count; j ++)
			{
				var zb = zList[j];
				
				if(action(zb))
					return;
			}
		}
	}
	
	void OnGameEnd(GameEndType type)
	{
		StopAllCoroutines();
		// An attack cut short here releases its lock, so the attacks restarted on recovery can run.
		_attackLock = false;
		foreach(var zom in _hangingZombie)
		{
			if(zom != null)
				zom.collider.enabled = false;
		}
	}
	void OnGameRecovery()
	{
		StartCoroutine(AttackCoroutine(true));
		StartCoroutine(AttackCoroutine(false));
		StartCoroutine(createZombie(10));
		
		// Clears every slot through setHangingZombieIn so the warnings are hidden as well.
		for(int i = 0; i < 4; i++)
		{
			setHangingZombieIn(null, i);
		}
	}
}
