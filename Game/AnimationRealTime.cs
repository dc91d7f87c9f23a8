/*
 * Plays an Animation clip on real time rather than scaled game time, so it keeps moving while
 * Time.timeScale is 0. Play restarts the driving coroutine and Stop ends it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animation))]
public class AnimationRealTime : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if (animation.playAutomatically) 
		{
			Play(animation.clip.name);
		}
	}
	
	public void Play(string name)
	{
		StopAllCoroutines();
		StartCoroutine(AnimCoroutine(name));
	}
	
	public void Stop()
	{
		StopAllCoroutines();
	}
	
	IEnumerator AnimCoroutine(string name)
	{
		float time = 0f;
		float lastTime = Time.realtimeSinceStartup;
		
		animation.Play(name);
		while(animation.isPlaying)
		{
			// The time is written before it grows, so the first frame shows the clip at 0.
			animation[name].time = time;
			time += Time.realtimeSinceStartup - lastTime;
			lastTime = Time.realtimeSinceStartup;
			yield return 0;
		}
	}
}
