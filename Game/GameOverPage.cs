/*
 * Runs the end-of-game screen. Show records the end type and current mission, advances the mission
 * on success, activates the page and broadcasts OnShow. The OnShow handler here sets the title,
 * pays coins, merit and items into Profile, and plays the main game UI clip backwards.
 * StartDataAnimation counts up the distance and kill figures. When the kill count finishes, it
 * rolls the coin total, stamps reward seals, grants any gift gun and plays the buttons. The
 * mission rewards array is read by index: 0 coins, 1 merit, 2 nitro, 3 shock.
 */
using System.Collections;
using game;
using UnityEngine;
using Lantevan.Base;

public class GameOverPage : SingletonMonoBehaviour<GameOverPage>
{
	public Sprite title;
	public CoinsAnimation driveDistance;
	public CoinsAnimation zombieKilled;
	public TextSprite coinsValue;
	public Animation gameMainUiAnim;

	public Animation retryBtn;
	public Animation quitBtn;

	public GameObject GLORY_PREFAB;
	public GameObject NITRO_PREFAB;
	public GameObject SHOCK_PREFAB;

	public GameEndType type
	{
		get
		{
			return _type;
		}
	}

	private GameEndType _type;

	private MissionAttribute _currentMission;

	private int initCoinsReward;

	// Use this for initialization
	private void Awake()
	{
		instance.Hide();
		instance.gameObject.transform.position = new Vector3(0.0f, 20.0f, 0.0f);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Reached through the BroadcastMessage in Show. In endless mode only the title is set, and
	/// rewards are paid only for a completed mission outside endless mode.
	/// </summary>
	private void OnShow(GameEndType type)
	{
		initCoinsReward = 0;
		var merito = 0;
		if (Global.gameMode == GameMode.ENDLESS)
		{
			title.SetImage(R.gameover_word_gameover);
		}
		else if (type == GameEndType.MissionComplete)
		{
			title.SetImage(R.gameover_word_complete);
			GameSound.instance.Play("mission_complete");
			initCoinsReward = _currentMission.rewards[0];
			merito = _currentMission.rewards[1];
			AchievementData.CheckMissionCompleted();
			Profile.NitroCount += _currentMission.rewards[2];
            Profile.ShockCount += _currentMission.rewards[3];
		}
		else if (type == GameEndType.MissionFailed)
		{
			title.SetImage(R.gameover_word_missionfail);
			GameSound.instance.Play("mission_fail");
		}

		// Run coins are always added. For example, a 50-coin reward with 30 collected and 20 from
		// distance adds 100 to Profile.gold, and the label starts at x50 for the later count-up.
		int totalCoins = initCoinsReward + Global.collectedCoins + Global.distanceCoins;

		coinsValue.Text = "x" + initCoinsReward;
		Profile.gold += totalCoins;
		Profile.meritorious += merito;

		// Starting at normalizedTime 1 with speed -1 plays the GameMainShow clip backwards.
		gameMainUiAnim["GameMainShow"].speed = -1;
		gameMainUiAnim["GameMainShow"].normalizedTime = 1;
		gameMainUiAnim.Play();
	}

	public void Show(GameEndType type)
	{
		_type = type;
		// Read before NextMission, so the rewards used by OnShow and SealCoroutine belong to the
		// mission that just ended.
		_currentMission = MissionData.CurrentMission;
		
		if (type == GameEndType.MissionComplete)
		{
			DataAnalysis.PassMission(MissionData.CurrentMissionIndex);
			MissionData.NextMission();
		}
		else if (type == GameEndType.MissionFailed)
		{
			DataAnalysis.FailedMission(MissionData.CurrentMissionIndex);
		}

		gameObject.SetActiveRecursively(true);
		transform.position = new Vector3(0, 0, -5);
		animation.Play();

		// The buttons start at zero scale and stay there until retryBtn and quitBtn are played at
		// the end of StartDataAnimation.
		retryBtn.transform.localScale = new Vector3(0, 0, 1);
		quitBtn.transform.localScale = Vector3.zero;

		BroadcastMessage("OnShow", type, SendMessageOptions.RequireReceiver);
		GameSound.instance.background.Stop();

		SlideAdCtrl.instance.Show();
	}

	private void StartDataAnimation()
	{
		retryBtn.transform.localScale = new Vector3(0, 0, 1);

		driveDistance.StartAnimation(0, (int) (Global.distance), 0, Global.distanceCoins, null);
		zombieKilled.StartAnimation(0, Global.killedZombie, 0, Global.collectedCoins, () =>
		{
			StartCoroutine(TextRunAnimation(coinsValue, initCoinsReward,
				initCoinsReward + Global.collectedCoins + Global.distanceCoins));
			if (type == GameEndType.MissionComplete)
			{
				StartCoroutine(SealCoroutine());

				var gift = MissionData.GetGiftGun();
				if (gift.HasValue)
				{
					GiftSend.instance.Show(gift.Value);
					GunStore.BuyGun(gift.Value);
				}
			}
			retryBtn.Play();
			quitBtn.Play();
		});
	}

	/// <summary>
	/// Counts linearly over two seconds, e.g. 100 to 300 moves 100 per second, then shows end.
	/// </summary>
	private IEnumerator TextRunAnimation(TextSprite s, int start, int end)
	{
		float t = 0;
		float v = (end - start)/2.0f;
		while (t < 2.0f)
		{
			s.Text = "x" + ((int) (start + v*t)) + string.Empty;
			t += Time.deltaTime;
			yield return 0;
		}
		s.Text = "x" + end + string.Empty;
	}

	private IEnumerator SealCoroutine()
	{
		// Each seal shown takes the next slot, 140 units to the right of the last, starting at
		// -50. With all three rewards the seals sit at -50, 90 and 230, and a zero reward leaves
		// no gap. There is a 0.5 s wait after each seal.
		var gloryRewards = _currentMission.rewards[1];
		float xPos = -50;
		float delay = 0;
		if (gloryRewards > 0)
		{
			var glory = Instantiate(GLORY_PREFAB) as GameObject;
			glory.transform.parent = transform;
			glory.transform.position = new Vector3(xPos, -80, -10);
			glory.GetComponent<SealAnimation>().Play(5, delay);
			glory.transform.Find("Count").GetComponent<TextSprite>().Text = "x" + gloryRewards;
			xPos += 140;
			GameSound.instance.Play("signature");
			yield return new WaitForSeconds(0.5f);
		}

		var nitroRewards = _currentMission.rewards[2];
		if (nitroRewards > 0)
		{
			var nitro = Instantiate(NITRO_PREFAB) as GameObject;
            nitro.transform.parent = transform;
            nitro.transform.position = new Vector3(xPos, -80, -10);
			nitro.GetComponent<SealAnimation>().Play(5, delay);
	        nitro.transform.Find("Count").GetComponent<TextSprite>().Text = "x" + nitroRewards;
	        xPos += 140;
			GameSound.instance.Play("signature");
			yield return new WaitForSeconds(0.5f);
	    }

		var shockRewards = _currentMission.rewards[3];
		if (shockRewards > 0)
		{
			var shock = Instantiate(SHOCK_PREFAB) as GameObject;
            shock.transform.parent = transform;
            shock.transform.position = new Vector3(xPos, -80, -10);
			shock.GetComponent<SealAnimation>().Play(5, delay);
			shock.transform.Find("Count").GetComponent<TextSprite>().Text = "x" + shockRewards;
			xPos += 140;
			GameSound.instance.Play("signature");
			yield return new WaitForSeconds(0.5f);
	    }
    }
}
