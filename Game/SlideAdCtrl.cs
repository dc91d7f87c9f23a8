/*
 * Shows an ad on request, choosing at random with even odds between the ThirdPartUtil banner at
 * position 0,0 and the attached slide ad. Hide turns both off, and Awake starts hidden.
 */
using UnityEngine;

public class SlideAdCtrl : SingletonMonoBehaviour<SlideAdCtrl>
{   
	public FTSlideAd slideAd;

	void Awake ()
	{
		slideAd = GetComponent<FTSlideAd> ();
		slideAd.transform.position = new Vector3 (-40 + 560, 0, 0);
		slideAd.scale = 0.8f;
		Hide ();
	}				

	public void Show ()
	{
		var adMobRate=0.5f;
		
		if(Random.value<adMobRate)
		{			
			ThirdPartUtil.SetAdMobPosition(0,0);
			ThirdPartUtil.ShowAdMob();
		}
		else
		{
			slideAd.enabled=true;
			
		}
	}

	public void Hide ()
	{
		slideAd.enabled = false;
		ThirdPartUtil.HideAdMob();
	}
}
