/*
 * Flashes the attached sprite over half a second: alpha rises from 0.25 to 1 in the first 0.25 s,
 * falls back to 0.25 by 0.5 s, then drops to 0. Awake starts the sprite transparent.
 */
using UnityEngine;
using System.Collections;

public class FreeGloryLight : MonoBehaviour
{
	private Sprite _freeGloryLight;
	
	private void Awake()
	{
		_freeGloryLight = this.GetComponent(typeof(Sprite)) as Sprite;
		_freeGloryLight.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}
	
	private IEnumerator Appear()
	{
		float startTime = Time.time;
		
		while(Time.time - startTime < 0.5f)
		{
			if(Time.time - startTime < 0.25f)
			{
				_freeGloryLight.color = new Color(1.0f, 1.0f, 1.0f, 0.25f + 3.0f * (Time.time - startTime));
			}
			else
			{
				_freeGloryLight.color = new Color(1.0f, 1.0f, 1.0f, 1.0f - 3.0f * (Time.time - startTime - 0.25f));
			}
			
			yield return 1;
		}
		
		_freeGloryLight.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}
	
	private void Show()
	{
		StartCoroutine(Appear());
	}
	
	private void Update()
	{
	}
}
