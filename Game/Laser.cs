/*
 * Fades the attached sprite in and out by alpha. Page 1 flickers it over one second, rising and
 * falling twice in 0.1 s steps and once more over 0.2 s each way, then rising to full by 0.9 s.
 * Page 2 fades it in at three units per second. Hide stops any running fade before fading out, so
 * a fade-in cannot keep raising alpha while it falls.
 */
using UnityEngine;
using System.Collections;

public class Laser : MonoBehaviour
{
	private Sprite _laser;
	
	private void Awake()
	{
		_laser = this.GetComponent(typeof(Sprite)) as Sprite;
		_laser.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}
	
	private IEnumerator Appear(int page)
	{
		if(page == 1)
		{
			float startTime = Time.time;
			
			while(Time.time - startTime < 1.0f)
			{
				if(Time.time - startTime < 0.1)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (Time.time - startTime) / 0.1f);
				}
				else if(Time.time - startTime < 0.2)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (0.2f - Time.time + startTime) / 0.1f);
				}
				else if(Time.time - startTime < 0.3)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (Time.time - startTime - 0.2f) / 0.1f);
				}
				else if(Time.time - startTime < 0.4)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (0.4f - Time.time + startTime) / 0.1f);
				}
				else if(Time.time - startTime < 0.6)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (Time.time - startTime - 0.4f) / 0.2f);
				}
				else if(Time.time - startTime < 0.8)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (0.8f - Time.time + startTime) / 0.2f);
				}
				else if(Time.time - startTime < 0.9)
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, (Time.time - startTime - 0.8f) / 0.1f);
				}
				else
				{
					_laser.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
				
				yield return 1;
			}
		}
		else if(page == 2)
		{
			float alpha = 0.0f;
			
			while(alpha < 1.0f)
			{
				// Because the add comes before the check, the last step can take alpha a little
				// past 1; Disappear mirrors this below 0.
				alpha += Time.deltaTime * 3.0f;
				_laser.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				
				yield return 1;
			}
		}
	}
	
	private void Show(int page)
	{
		StartCoroutine(Appear(page));
	}
	
	private IEnumerator Disappear()
	{
		float alpha = 1.0f;
		
		while(alpha > 0.0f)
		{
			alpha -= Time.deltaTime * 3.0f;
			_laser.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			
			yield return 1;
		}
	}
	
	public void Hide()
	{
		StopAllCoroutines();
		StartCoroutine(Disappear());
	}
}
