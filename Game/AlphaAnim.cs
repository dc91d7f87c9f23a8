/*
 * Fades the Sprite component found in Awake by setting its color to white with a chosen alpha. It
 * can fade in or out once over a given time, or loop out and then in without end.
 */
using UnityEngine;
using System.Collections;

public class AlphaAnim : MonoBehaviour
{
	private Sprite _sprite;
	void Awake()
	{
		_sprite = GetComponent<Sprite>();
	}

	public void SetAlpha(float alpha)
	{
		_sprite.color = new Color(1, 1, 1, alpha);
	}

	public void FadeIn(float time)
	{
		SetAlpha(0);
		StartCoroutine(FadeInCoroutine(time));
	}

	public void FadeOut(float time)
	{
		SetAlpha(1);
		StartCoroutine(FadeOutCoroutine(time));
	}

	public void FadeInAndOutLoop(float loopTime)
	{
		StartCoroutine(FadeInAndOutCoroutine(loopTime));
	}
	IEnumerator FadeInCoroutine(float time)
	{
		float t = 0;
		while (t < time)
		{
			// Alpha grows linearly with elapsed time, so with time 2 it is 0.25 after 0.5 s. The
			// SetAlpha(1) after the loop covers the last frame, which overshoots.
			SetAlpha(t / time);
			t += Time.deltaTime;
			yield return 0;
		}

		SetAlpha(1);
	}

	IEnumerator FadeOutCoroutine(float time)
	{
		float t = 0;
		while (t < time)
		{
			SetAlpha(1 - t / time);
			t += Time.deltaTime;
			yield return 0;
		}

		SetAlpha(0);
	}

	IEnumerator FadeInAndOutCoroutine(float time)
	{
		while (true)
		{
			// Each half takes time/2, so a loopTime of 2 gives one second out and then one second
			// in.
			yield return StartCoroutine(FadeOutCoroutine(time / 2));
			yield return StartCoroutine(FadeInCoroutine(time / 2));
		}
	}
}
