using UnityEngine;
using System.Collections.Generic;
using Lantevan.Base;

/// <summary>
/// Pooled effects of the game scene: zombie blood, blood stains, gun fire, laser explosions and
/// the shock wave, plus the nitro wind box. An effect goes back to its pool after
/// effectLifetime, once it is behind the camera, or when a freed zombie hands it back.
/// </summary>
public class EffectManager : SingletonMonoBehaviour<EffectManager>
{
	// Zombie blood effects 0..3, indexed as the zombies ask for them.
	public GameObject[] bloodPrefabs;
	public GameObject bloodStainPrefab;
	public GameObject firePrefab;
	public GameObject shockWavePrefab;
	// Nitro speed lines, a scene object (e.g. under the camera), hidden until nitro.
	public GameObject windBox;
	
	public float effectLifetime = 2f;
	// Zombies within this many units along the road of the shock wave's centre are killed.
	public float shockWaveRange = 5f;
	
	Pool<GameObject>[] _bloods;
	Pool<GameObject> _stains;
	Pool<GameObject> _fires;
	Pool<GameObject> _shockWaves;
	Pool<GameObject> _explosions;
	
	readonly List<Pool<GameObject>> _pools = new List<Pool<GameObject>>();
	readonly Dictionary<GameObject, Pool<GameObject>> _owner = new Dictionary<GameObject, Pool<GameObject>>();
	readonly Dictionary<GameObject, float> _freeTime = new Dictionary<GameObject, float>();
	
	void Awake()
	{
		int count = bloodPrefabs == null ? 0 : bloodPrefabs.Length;
		_bloods = new Pool<GameObject>[count];
		for (int i = 0; i < count; i++)
		{
			_bloods[i] = CreatePool(bloodPrefabs[i]);
		}
		_stains = CreatePool(bloodStainPrefab);
		_fires = CreatePool(firePrefab);
		_shockWaves = CreatePool(shockWavePrefab);
		_explosions = CreatePool(EffectData.LoadExplosionPrefab());
		
		if (windBox != null)
		{
			windBox.SetActive(false);
		}
	}
	
	/// <summary>
	/// A pool of clones of prefab kept under this object; null when the prefab is missing, and
	/// that effect is then skipped.
	/// </summary>
	Pool<GameObject> CreatePool(GameObject prefab)
	{
		if (prefab == null)
		{
			return null;
		}
		Pool<GameObject> pool = null;
		pool = new Pool<GameObject>(() => {
			GameObject go = Instantiate(prefab) as GameObject;
			go.transform.parent = transform;
			_owner[go] = pool;
			return go;
		});
		pool.WhenBusy = (go) => {
			go.SetActiveRecursively(true);
		};
		pool.WhenFree = (go) => {
			ParticleSystem ps = go.GetComponent<ParticleSystem>();
			if (ps != null)
			{
				ps.Stop();
			}
			go.transform.parent = transform;
			go.SetActiveRecursively(false);
		};
		_pools.Add(pool);
		return pool;
	}
	
	GameObject Play(Pool<GameObject> pool, Transform parent, Vector3 position, Quaternion rotation, bool local)
	{
		if (pool == null)
		{
			return null;
		}
		GameObject go = pool.GetFreeElement();
		Transform t = go.transform;
		t.parent = parent != null ? parent : transform;
		if (local)
		{
			t.localPosition = position;
			t.localRotation = rotation;
		}
		else
		{
			t.position = position;
			t.rotation = rotation;
		}
		_freeTime[go] = Time.time + effectLifetime;
		
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		if (ps != null)
		{
			ps.Play();
		}
		return go;
	}
	
	void Free(GameObject go)
	{
		_freeTime.Remove(go);
		_owner[go].FreeElement(go);
	}
	
	void Update()
	{
		Camera cam = Camera.main;
		float cameraZ = cam != null ? cam.transform.position.z : float.MinValue;
		foreach (Pool<GameObject> pool in _pools)
		{
			List<GameObject> busy = pool.BusyList;
			for (int i = busy.Count - 1; i >= 0; i--)
			{
				GameObject go = busy[i];
				if (go == null)
				{
					continue;
				}
				if (Time.time >= _freeTime[go] || go.transform.position.z < cameraZ)
				{
					Free(go);
				}
			}
		}
	}
	
	/// <summary>
	/// Blood effect index (0..3) on a zombie, at a local offset and rotation.
	/// </summary>
	public void PlayZombieBloodAt(int index, Vector3 localOffset, Quaternion rotation, Transform parent)
	{
		if (index < 0 || index >= _bloods.Length)
		{
			return;
		}
		Play(_bloods[index], parent, localOffset, rotation, true);
	}
	
	/// <summary>
	/// A stain on the road; it stays until it is behind the camera.
	/// </summary>
	public void ShowBloodStainAt(Vector3 position)
	{
		GameObject go = Play(_stains, null, position, Quaternion.identity, false);
		if (go != null)
		{
			_freeTime[go] = float.MaxValue;
		}
	}
	
	/// <summary>
	/// Side-gun muzzle flash at a world position.
	/// </summary>
	public void PlayFireAt(Vector3 position)
	{
		Play(_fires, null, position, Quaternion.identity, false);
	}
	
	/// <summary>
	/// Laser hit.
	/// </summary>
	public void PlayExplosionAt(Vector3 position, Quaternion rotation)
	{
		Play(_explosions, null, position, rotation, false);
	}
	
	/// <summary>
	/// Shock wave on target (the car) at a local offset; it kills every living zombie within
	/// shockWaveRange along the road, hanging ones included.
	/// </summary>
	public void PlayShockWave(Transform target, Vector3 offset)
	{
		Play(_shockWaves, target, offset, Quaternion.identity, true);
		
		GameController gc = SingletonMonoBehaviour<GameController>.instance;
		if (gc == null || gc.zombieManager == null)
		{
			return;
		}
		float z = target.position.z;
		gc.zombieManager.TraverseZombie((zombie) => {
			if (zombie.IsAlive && Mathf.Abs(zombie.transform.position.z - z) < shockWaveRange)
			{
				zombie.Die();
			}
			// Never stop early: every zombie is visited.
			return false;
		});
	}
	
	/// <summary>
	/// Gives back a pooled effect found under a freed zombie; other particle systems are left
	/// alone.
	/// </summary>
	public void FreeParticleSystem(ParticleSystem ps)
	{
		if (ps == null)
		{
			return;
		}
		GameObject go = ps.gameObject;
		if (_owner.ContainsKey(go) && _freeTime.ContainsKey(go))
		{
			Free(go);
		}
	}
	
	public void ShowWindBox()
	{
		if (windBox != null)
		{
			windBox.SetActive(true);
		}
	}
	
	public void HideWindBox()
	{
		if (windBox != null)
		{
			windBox.SetActive(false);
		}
	}
}
