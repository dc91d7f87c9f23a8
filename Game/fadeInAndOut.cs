/*
 * Fades this object's Sprite alpha in to 1 or out to 0 over about a third of a second. Hide
 * switches the object and its children off once the fade-out finishes.
 */
using UnityEngine;
using System.Collections;

public class FadeInAndOut : MonoBehaviour 
{
	Sprite _sprite;
	
	void Awake()
	{
		_sprite = GetComponent(typeof(Sprite)) as Sprite;
	}
	
	/// <summary>
	/// Because alpha is an int, only whole values such as 0 or the default 1 can be passed.
	/// </summary>
	public void ResetAlpha(int alpha = 1)
	{
		Color now = _sprite.color;
		_sprite.color = new Color(now.r, now.g, now.b, alpha);
	}

    IEnumerator Appear()
    {
		float alpha = 0;

		while(alpha < 1)
		{
			// At 3 per second the fade takes about 0.33 s, and the last step can pass 1 before the
			// loop stops.
			alpha += Time.deltaTime * 3;
			_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, alpha);
			yield return 1;
		}
    }

	IEnumerator Disappear()
	{
		float alpha = 1;
		
		while(alpha > 0)
		{
			alpha -= Time.deltaTime * 3;
			_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, alpha);
			yield return 1;
		}
		
		// Deactivation happens only after alpha reaches 0, so a later Show must reactivate the
		// object itself.
		_sprite.gameObject.SetActiveRecursively(false);
	}
	
	public void Show()
	{
		// A fade-out still running would switch the object off after this fade-in.
		StopAllCoroutines();
		StartCoroutine(Appear());
	}
	
	public void Hide()
	{
		StartCoroutine(Disappear());
	}
	

}
