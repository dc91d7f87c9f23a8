/*
 * Shrinks its object from a start scale down to 1, after an optional delay.
 */
using UnityEngine;
using System.Collections;

public class SealAnimation : MonoBehaviour
{
	private Transform _transform;
	void Awake()
	{
		_transform = transform;
	}

	public void Play(float startScale, float delay = 0)
	{
		StartCoroutine(AnimCoroutine(startScale, delay));
	}

	IEnumerator AnimCoroutine(float startScale, float delay)
	{
		if(delay>0)
			yield return new WaitForSeconds(delay);
		float scale = startScale;
		_transform.localScale = new Vector3(scale, scale, 1);
		while (scale > 1)
		{
			// Scale drops by startScale*2 per second. From 5 it falls 10 per second and reaches 1
			// after about 0.4 s, then is set to exactly 1.
			scale -= Time.deltaTime * startScale * 2;
			_transform.localScale = new Vector3(scale, scale, 1);
			yield return 0;
		}

		_transform.localScale = new Vector3(1, 1, 1);
	}

	public void Stop()
	{
		StopAllCoroutines();
	}
}
