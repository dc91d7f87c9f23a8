/*
 * Shows a drift trail for about a second after the latest Show call, then detaches it from the car
 * so it stays behind in the world.
 */
using UnityEngine;
using System.Collections;

public class DriveTrail : MonoBehaviour {
	TrailRenderer _trailRenderer;
	float _timeCount;
	void Awake()
	{
		_trailRenderer = GetComponent<TrailRenderer>();
		_trailRenderer.autodestruct = true;
		_timeCount = 0;
	}
	
	IEnumerator HideCount()
	{
		while(_timeCount < 1.0f)
		{
			_timeCount += Time.deltaTime;
			yield return 0;
		}
		
		Hide();
	}
	
	/// <summary>
	/// Restarts the fade timer when one is already running.
	/// </summary>
	public void Show()
	{
		if(_timeCount != 0){
			_timeCount = 0;
		}else{
			StartCoroutine( HideCount() );
		}
	}
	
	public void Hide()
	{
		transform.parent = null;
	}
}
