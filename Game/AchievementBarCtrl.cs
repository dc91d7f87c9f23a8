/*
 * Runs a singleton banner that appears when an achievement finishes. Awake hides it and registers
 * Show as AchievementData's finished callback. Show rewinds and plays the banner animation and
 * sound with the achievement's title.
 */
using UnityEngine;

public class AchievementBarCtrl : SingletonMonoBehaviour<AchievementBarCtrl>
{
	private Sprite _title;
	
	private void Awake()
	{
		if(_instance != null && _instance != this)
		{
		    Debug.LogError("More than one AchievementBarCtrl class");
		    // A duplicate destroys only this component and returns before it registers the
		    // callback, so the first instance keeps receiving notifications.
		    Destroy(this);
		    return;
		}
		
		_title = transform.Find("Title").GetComponent<Sprite>();
		gameObject.SetActive(false);
		AchievementData.delegateAchievementFinished = delegate(Achievement ac) {
			Show(ac);
		};
	}
	
	public void Show(Achievement achievement)
	{
		gameObject.SetActive(true);
		_title.SetImage(achievement.titleId);
		animation["ShowAchievementBar"].normalizedTime = 0;
		animation.Play();
		audio.Play();
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
