/*
 * Shows noti to first-time users once per run, tracked by a static flag; every other Start hides
 * it.
 */
using UnityEngine;
using Lantevan.Utility;

public class NotificationCtrl : MonoBehaviour 
{
    public FTNotificationEnable noti;

    static bool showed = false;

    void Awake()
	{
	}

	// Use this for initialization
	void Start () 
	{
		if(Global.isFirstUser && !showed)
		{
		   noti.Show();
           showed = true;
		}
		else
		{
			noti.Hide();
		}
	}

}
