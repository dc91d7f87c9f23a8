/*
 * Leans the car body and, through its parent car transform, tips the whole car sideways when a
 * zombie pulls it. ShakeCar runs a fixed sequence: a small body lean, the car tip, a counter-lean,
 * a smaller lean and a settle. A tip that passes 80 degrees calls DriveCar.Rollover and sets _end,
 * which blocks new shakes until OnGameRecovery clears it.
 */
using UnityEngine;
using System.Collections;

public class ShakeBody : MonoBehaviour {
	Transform _carTransform;
	bool _end;
	void Awake()
	{
		_shakeRotation = Quaternion.identity;
		_carTransform = transform.parent;
		_end = false;
	}
	
	/// <summary>
	/// Eases the body's z roll from its current value to the target over about 0.2 seconds; factor
	/// 1.5t - t²/2 starts fast and reaches exactly 1 at t = 1.
	/// </summary>
	IEnumerator ShakeAndKeepToCoroutine(float to)
	{
		float t = 0;
		Quaternion current = _shakeRotation;
		while(true){
			t += Time.deltaTime * 5.0f;
			if(t > 1.0f){
				t = 1.0f;
			}
			float factor = 1.5f * t - t * t / 2f;
			
			
			_shakeRotation = Quaternion.Lerp(current, Quaternion.Euler(0, 0, to), factor);
			transform.localRotation = _shakeRotation;
			if(t == 1){
				break;
			}
			yield return 0;
		}
	}

	Quaternion _shakeRotation;

	bool _inPull;
	
	public bool inPull
	{
		get{
			return _inPull;
		}
	}
	
	IEnumerator ShakeMainCoroutine(bool isLeft, float angle, float halfWidth)
	{
		yield return StartCoroutine( ShakeAndKeepToCoroutine(isLeft ? angle / 5 : -angle / 5)  );
		yield return StartCoroutine( ShakeCarCoroutine(isLeft, angle, halfWidth) );
		yield return StartCoroutine( ShakeAndKeepToCoroutine(isLeft ? -angle / 5 : angle / 5)  );
		yield return StartCoroutine( ShakeAndKeepToCoroutine(isLeft ? angle / 10 : -angle / 10)  );
		yield return StartCoroutine( ShakeAndKeepToCoroutine(0)  );	
	}
	
	/// <summary>
	/// The car's roll starts at four times angle in degrees per second and is slowed each frame by
	/// a cosine term, so it rises, stops and falls back. Factor is 1 when the body faces straight
	/// along z and shifts with heading.
	/// </summary>
	IEnumerator ShakeCarCoroutine(bool isLeft, float angle, float halfWidth)
	{
		_inPull = true;
		
		int side = isLeft ? 1 : -1;
		float currentAngle = 0;
		
		float rotateV = angle * 4;

		while(true)
		{
			Vector3 forward = transform.forward;
			float factor = Mathf.Atan2(forward.z, forward.x) * Mathf.Rad2Deg;
			factor = 1 + side * (factor - 90) / (150);
			rotateV -= 250 * Time.deltaTime * Mathf.Cos(currentAngle * 2 * factor * Mathf.Deg2Rad);
		
			float deltaAngle = rotateV * Time.deltaTime;
			// The roll would go below zero, so the car's z roll is cleared and its height reset to
			// zero.
			if(currentAngle + deltaAngle < 0){
				//stop
				Vector3 rot = _carTransform.transform.localRotation.eulerAngles;
				_carTransform.localRotation = Quaternion.Euler( rot.x, rot.y, 0);
				
				Vector3 pos = _carTransform.position;
				_carTransform.position = new Vector3(pos.x, 0, pos.z);
				
				break;
			}
			// Past 80 degrees the car rolls over; _end blocks any further shakes until a recovery.
			if(currentAngle > 80){
				_carTransform.GetComponent<DriveCar>().Rollover();
				_end = true;
				StopAllCoroutines();		
				break;
			}
			currentAngle += deltaAngle;
			
			// Pivots the car about its wheel edge on the side opposite the lean.
			_carTransform.RotateAround(_carTransform.position + _carTransform.TransformDirection(new Vector3(-side * halfWidth, 0, 0)),
			                           _carTransform.forward,
			                           side * deltaAngle);
			
			yield return 0;
		}
		
		_inPull = false;
	}
	
	public void ShakeCar(bool isLeft, float angle, float halfWidth)
	{
		if(_inPull || _end){
			return;
		}
		
		// Drops the settle steps of an earlier shake so the new sequence starts from the current
		// lean.
		StopAllCoroutines();	
		
		StartCoroutine( ShakeMainCoroutine(isLeft, angle, halfWidth) );		
	}
	
	public void Stop()
	{
		StopAllCoroutines();
		// A tip cut short here no longer holds the car, so later pulls shake it again.
		_inPull = false;
		
		StartCoroutine( ShakeAndKeepToCoroutine(0) );
	}
	
	void OnGameRecovery()
	{
		_end = false;
	}
}
