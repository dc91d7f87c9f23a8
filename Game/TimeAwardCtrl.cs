/*
 * Runs a timed reward. Awake wires a notification toggle and a get button, sets
 * RewardNotification.lastRewardTime to now if it is 0, and computes the remaining time. Update
 * keeps the countdown refreshed until GetRestTime reaches zero. That sets a PlayerPrefs flag which
 * enables the get button. Claiming the reward adds 3 to Profile.meritorious, clears the flag and
 * restarts the wait from the current ticks.
 */
using UnityEngine;
using System;

public class TimeAwardCtrl : MonoBehaviour
{
    public TextSprite time;
    public Sprite notiSure;
    public Sprite get;

    TimeSpan _restTime;
    /// <summary>
    /// Stored in PlayerPrefs as 1 or 0, so a reward that has arrived but not been claimed stays
    /// claimable after a restart.
    /// </summary>
    static bool isTimeArrived
    {
        get
        {
            return PlayerPrefs.GetInt("crossx_isAwardTimeArrived", 0) == 1 ;
        }
        set
        {
            PlayerPrefs.SetInt("crossx_isAwardTimeArrived", value ? 1 : 0);
        }
    }
	void Awake () 
    {
        // UpdateRestTime overwrites this value at the end of Awake.
        _restTime = new TimeSpan(1, 1, 1);
        UpdateNotiSure();
        notiSure.touchDown = (w) =>
        {
            return true;
        };
        notiSure.touchClick = (w) =>
        {
            Global.isNotificationOn = !(Global.isNotificationOn);
            UpdateNotiSure();
            UISound.instance.Play("upgrade_click");
            return true;
        };


        get.touchDown = (w) =>
        {

            return true;
        };
        get.touchClick = (w) =>
        {
            // The flag is cleared before UpdateGetButton so the button is disabled at once; the
            // new lastRewardTime restarts the countdown on the next Update.
            isTimeArrived = false;

            UpdateGetButton();
            RewardNotification.lastRewardTime = System.DateTime.Now.Ticks;
            UISound.instance.Play("getCoins");
            Profile.meritorious += 3;
            return true;
        };
        UpdateGetButton();
        // A value of 0 means no reward time was ever recorded, so the countdown starts from now.
        if (RewardNotification.lastRewardTime == 0)
        {
            RewardNotification.lastRewardTime = System.DateTime.Now.Ticks;
        }
        UpdateRestTime();
	}

    public void UpdateGetButton()
    {
        if (isTimeArrived)
        {
            get.isTouchAble = true;
            get.SetImage(firstMenu.R.offerwall_get);
        }
        else
        {
            get.isTouchAble = false;
            get.SetImage(firstMenu.R.offerwall_get_disable);
        }
    }
    void UpdateNotiSure()
    {
        if (Global.isNotificationOn)
        {
            notiSure.renderable = true;
        }
        else
        {
            notiSure.renderable = false;
        }
    }
	void UpdateRestTime () 
    {

            _restTime = RewardNotification.GetRestTime();

            if (_restTime.TotalSeconds <= 0)
            {
                // At zero or below, all three fields read 0, and the reward becomes claimable.
                time.Text = "0" + "@" + "0" + "@" + "0";
                isTimeArrived = true;
                UpdateGetButton();
            }
            else
            {
                // Only the Hours, Minutes and Seconds components are shown, so a rest time of 1
                // day 2 hours reads "2@0@0".
                time.Text = _restTime.Hours + "@" + _restTime.Minutes + "@" + _restTime.Seconds;
            }

	}
	void Update () 
    {

        // The countdown stops once the reward arrives and resumes only after get is clicked.
        if (!isTimeArrived)
        {
            UpdateRestTime();
        }
	}
}
