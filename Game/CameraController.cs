using UnityEngine;

/// <summary>
/// Follow camera on the main camera: keeps offset.z behind the car on the road's centre line and
/// only ever moves forward, so a revived car (placed just behind the camera) drives back into view.
/// Nitro pulls it back a little; it stops following when the run ends, so the mission-complete
/// rush drives out of view.
/// </summary>
public class CameraController : SingletonMonoBehaviour<CameraController>
{
	// x and y are fixed; z is the distance from the car (negative: behind it).
	public Vector3 offset = new Vector3(0f, 2.5f, -4f);
	// Extra distance behind the car during nitro, and how fast it is taken up or given back.
	public float accPullBack = 1f;
	public float accPullSpeed = 2f;
	
	float _pull;
	float _targetPull;
	bool _following = true;
	bool _placed;
	
	void LateUpdate()
	{
		if (!_following)
		{
			return;
		}
		GameController gc = SingletonMonoBehaviour<GameController>.instance;
		if (gc == null || gc.driveCar == null)
		{
			return;
		}
		
		float step = accPullSpeed * Time.deltaTime;
		if (_pull < _targetPull)
		{
			_pull = Mathf.Min(_pull + step, _targetPull);
		}
		else if (_pull > _targetPull)
		{
			_pull = Mathf.Max(_pull - step, _targetPull);
		}
		
		float z = gc.driveCar.transform.position.z + offset.z - _pull;
		if (_placed && z < transform.position.z)
		{
			z = transform.position.z;
		}
		_placed = true;
		transform.position = new Vector3(offset.x, offset.y, z);
	}
	
	public void StartAcc()
	{
		_targetPull = accPullBack;
	}
	
	public void StopAcc()
	{
		_targetPull = 0;
	}
	
	void OnGameEnd(GameEndType type)
	{
		_following = false;
	}
	
	void OnGameRecovery()
	{
		_following = true;
	}
}
