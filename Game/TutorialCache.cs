/*
 * Records which tutorial tips have been shown, one flag per Step, saved in PlayerPrefs as a JSON
 * array of booleans. The static constructor loads the record on first use. Done changes only
 * memory, so Save must be called for the record to last. Gameplay calls the Check methods with the
 * current context (distances, gun slot, hang positions), and they call a Show method only for a
 * step not yet done. Most Show methods instantiate a prefab from Prefabs/Tutorial, set
 * Global.isPaused, mark their step done when shown rather than when dismissed, and unpause when
 * the tip is clicked away.
 */
using UnityEngine;
using Lantevan.Base;
using LitJson;

public static class TutorialCache
{
	public enum Step
	{
		NextAndStart,
		GameControl,
		ZombieNormal,
		ZombieMiss,
		ZombieRecovery,
		ZombieStrength,
		ZombieBehaviour,
		HitZombie,
		ShockWave,
		Nitro,
		UpgradeLaser,
		GameShoot,
		Story0,
		TalkAtScene0,
		Story1,
		Story2,
		DoubleHurt
	}

	const string tutorialSaveKey = "CrossX_Tutorial_Preference";
	/// <summary>
	/// There are 17 entries, one for each Step, indexed by (int)step, so adding a Step means
	/// growing this array too.
	/// </summary>
	static bool[] showedRecord = new bool[17];

	public static bool isDone(Step step)
	{
		return showedRecord[(int)step];
	}
	
	public static void Done(Step step)
	{
		showedRecord[(int)step] = true;
	}

	static TutorialCache()
	{
		// Load
		string content = PlayerPrefs.GetString(tutorialSaveKey, string.Empty);
		if (string.IsNullOrEmpty(content))
		{
			return;
		}
		JsonData jd = LitJson.JsonMapper.ToObject(content);
		// A saved array shorter than 17 entries (an older version's) loads what it holds and
		// leaves the newer steps undone; new Step values therefore have to be appended at the end.
		jd.SetJsonType(JsonType.Array);
		
		// Stops at whichever is shorter, the record or the saved array, so a longer saved array
		// leaves its extra entries unread.
		for (int i = 0; i < showedRecord.Length && i < jd.Count; i++)
		{
			showedRecord[i] = (bool)jd[i];
		}
	}

	public static void Save()
	{
		// Save
		JsonData jd = new JsonData();
		for (int i = 0; i < showedRecord.Length; i++)
		{
			jd.Add(showedRecord[i]);
		} 
		jd.ToJson();

		PlayerPrefs.SetString(tutorialSaveKey, jd.ToJson());
	}
	
	/// <summary>
	/// Only these five steps count; GameShoot, the story steps and the others are not required.
	/// </summary>
	public static bool isTutorialFinished
	{
		get
		{
			return isDone(Step.GameControl) && isDone(Step.ZombieNormal) && isDone(Step.HitZombie) && isDone(Step.ShockWave) && isDone(Step.Nitro);
		}
	}

	/// <summary>
	/// Returns the spawned animation so the caller can hide it later, or null if the step is done.
	/// Neither this method nor ShowNext marks NextAndStart done.
	/// </summary>
	public static TutorialNextAnim CheckNextAndStart()
	{
		if (!isDone(Step.NextAndStart))
		{
			return ShowNext();
		}
		
		return null;
	}
	
	public static void CheckShake()
	{
		if (!isDone(Step.GameControl))
		{
			ShowShake();
		}
	}
	public static void CheckTalkAtScene0()
	{
		if(!isDone(Step.TalkAtScene0))
		{
			SingletonMonoBehaviour<TalkCtrl>.instance.Show();
		}
	}
	
	public static void CheckShoot()
	{
		if (!isDone(Step.GameShoot))
		{
			ShowShoot();
		}
	}
	
	public static void CheckZombie(ZombieBehaviour zombie)
	{
		if (!isDone(Step.ZombieNormal))
		{
			// Triggers once the zombie is less than 5 units ahead of the camera on z, and also
			// when it is behind the camera. The point one unit above the zombie is turned into UI
			// coordinates measured from the screen centre.
			if ((zombie.transform.position.z - Camera.main.transform.position.z) < 5)
			{
				Vector3 screenPos = Camera.main.WorldToScreenPoint(zombie.transform.position + new Vector3(0, 1, 0));
				// Screen.width / 2 is integer division; for example, width 1280 and screenPos.x
				// 800 give 160 / rateX.
				float x = (screenPos.x - (Screen.width / 2)) / ScreenUtil.rateX;
				float y = (screenPos.y - (Screen.height / 2)) / (ScreenUtil.rateY);
				ShowZombieTip(x, y);
			}
		}
	}
	
	public static void CheckHitZombie(ObstacleCombine obs)
	{
		if (isDone(Step.HitZombie)) return;
		
		if ((obs.transform.position.z - Camera.main.transform.position.z) < 8)
		{
			ShowKnockDownZombie();
		}
	}
	
	public static void CheckShockWave()
	{
		if (isDone(Step.ShockWave)) return;
		
		bool anyHanging = false;
		// Checks the four hang positions 0 to 3; any occupied one is enough to show the tip.
		for (int i = 0; i < 4; i++)
		{
			if (!SingletonMonoBehaviour<GameController>.instance.zombieManager.isHangPositionFree(i))
			{
				anyHanging = true;
			}
		}
		if (anyHanging)
		{
			ShowShockWave();
		}
	}
	
	public static void CheckNitro(float z)
	{
		if (isDone(Step.Nitro)) return;
		
		if ((z - Camera.main.transform.position.z) < 8)
		{
			ShowNitro();
		}
	}

	/// <summary>
	/// A missing gun returns before Done, so a later call can try again. With a gun equipped the
	/// step is marked done even when it has no ammo and no tip appears.
	/// </summary>
	public static void CheckDoubleHurt(int posIdx)
	{
		if (isDone(Step.DoubleHurt)) return;

		GunAttribute gunAttr = GunStore.GetEquipedGunAt(posIdx);
		if (gunAttr == null)
		{
			return;
		}
		if (gunAttr.RestBullet > 0 || gunAttr.CurrentClipBulletNum > 0)
		{
			ShowTutorialDoubleHurt();
		}
		Done(Step.DoubleHurt);
	}

	public static void CheckUpgradeLaser()
	{
		if (isDone(Step.UpgradeLaser)) return;
		
		ShowUpgradeLaser();
		
		Done(Step.UpgradeLaser);
	}

	public static TutorialNextAnim ShowNext()
	{
		var next = LoadTutorial<TutorialNextAnim>("TutorialNext");
		next.transform.position = new Vector3(352, 117, -30);
		next.Show();
		
		return next;
	}
	
	public static void ShowShake()
	{
		var tip = LoadTutorial("TutorialShake");
		tip.transform.position = new Vector3(0, -30, -15);
		Global.isPaused = true;
		
		// The backdrop's touchDown returns true. Continue grows to 1.2 while pressed, and its
		// click unpauses the game and then chains into the shoot tip.
		tip.GetComponent<Sprite>().touchDown = (w) => true;
		var ct = tip.transform.Find("Continue").GetComponent<Sprite>();
		ct.touchDown = (w) => { ct.transform.localScale = new Vector3(1.2f, 1.2f, 1f); return true; };
		ct.touchUp = (w) => { ct.transform.localScale = new Vector3(1f, 1f, 1f); return true; };
		ct.touchClick = (w) => 
		{
			Object.Destroy(tip);
			Global.isPaused = false;
			CheckShoot();
			return true;
		};
		
		Done(Step.GameControl);
	}
	
	/// <summary>
	/// Unlike most Show methods, this one does not call Done, so GameShoot stays undone after it is
	/// shown.
	/// </summary>
	public static void ShowShoot()
	{
		var tip = LoadTutorial("TutorialShoot");
		tip.transform.position = new Vector3(0, 0, -15);
		Global.isPaused = true;
		
		SingletonMonoBehaviour<GameTouchDelegate>.instance.ShowShootBtn();
		tip.GetComponent<Sprite>().touchDown = (w) => true;
		tip.GetComponent<Sprite>().touchClick = (w) => 
		{
			Object.Destroy(tip);
			Global.isPaused = false;
			return true;
		};
	}
	
	public static void ShowZombieTip(float x, float y)
	{
		var tip = LoadTutorial<TutorialZombieTip>("ZombieTip");
		tip.Show();
		tip.transform.position = new Vector3(0, 0, -10);
		tip.self.touchDown = (w) => true;
		var ct = tip.transform.Find("Continue").GetComponent<Sprite>();
		ct.isTouchAble = true;
		ct.touchDown = (w) => { ct.transform.localScale = new Vector3(1.2f, 1.2f, 1f); return true; };
		ct.touchUp = (w) => { ct.transform.localScale = new Vector3(1f, 1f, 1f); return true; };
		ct.touchClick = (w) => 
		{
			Object.Destroy(tip.gameObject);
			Global.isPaused = false;
			return true;
		};
		
		Global.isPaused = true;
		
		Done(Step.ZombieNormal);
	}
	
	public static void ShowKnockDownZombie()
	{
		var tip = LoadTutorial<RGBARectangle>("TutorialKnockDown");
		tip.transform.position = new Vector3(0, 30, -10);
		tip.touchDown = (w) => true;
		var ct = tip.transform.Find("Continue").GetComponent<Sprite>();
		ct.isTouchAble = true;
		ct.touchDown = (w) => { ct.transform.localScale = new Vector3(1.2f, 1.2f, 1f); return true; };
		ct.touchUp = (w) => { ct.transform.localScale = new Vector3(1f, 1f, 1f); return true; };
		ct.touchClick = (w) => 
		{
			Object.Destroy(tip.gameObject);
			Global.isPaused = false;
			return true;
		};
		
		Global.isPaused = true;
		
		Done(Step.HitZombie);
	}
	
	public static void ShowShockWave()
	{
		var tip = LoadTutorial<RGBARectangle>("TutorialShockWave");
		var circle = tip.transform.Find("WhiteCircle").GetComponent<Sprite>();
		tip.transform.position = new Vector3(0, 0, -10);
		tip.isTouchAble = true;
		// The backdrop's touchDown returns true only outside the white circle, and the circle's
		// click dismisses the tip, so the tip closes by tapping the circle.
		tip.touchDown = (w) => !circle.Contains(TouchWrapper.position);
		circle.isTouchAble = true;
		circle.touchDown = (w) => false;
		circle.touchClick = (w) => 
		{
			Object.Destroy(tip.gameObject);
			Global.isPaused = false;
			return true;
		};
		
		Global.isPaused = true;
		
		Done(Step.ShockWave);
		// Once the step is done, the gaming UI is told to show the nitro and shock controls.
		SingletonMonoBehaviour<GamingUICtrl>.instance.ShowNitroAndShockRealTime();
	}
	
	public static void ShowNitro()
	{
		// Works the same way as ShowShockWave, with a different prefab and Step.Nitro.
		var tip = LoadTutorial<RGBARectangle>("TutorialShockNitro");
		var circle = tip.transform.Find("WhiteCircle").GetComponent<Sprite>();
		tip.transform.position = new Vector3(0, 0, -10);
		tip.isTouchAble = true;
		tip.touchDown = (w) => !circle.Contains(TouchWrapper.position);
		circle.isTouchAble = true;
		circle.touchDown = (w) => false;
		circle.touchClick = (w) => 
		{
			Object.Destroy(tip.gameObject);
			Global.isPaused = false;
			return true;
		};
		
		Global.isPaused = true;
		
		Done(Step.Nitro);
	}
	
	public static void ShowUpgradeLaser()
	{
		// Does not pause the game; TutorialCtrl's Awake sets the backdrop and circle touch rules,
		// and this method only adds the circle click that destroys the tip.
		var tip = LoadTutorial<TutorialCtrl>("TutorialLaser");
		tip.transform.position = new Vector3(0, 0, -30);
		tip.circle.touchClick = (w) => 
		{
			Object.Destroy(tip.gameObject);
			return true;
		};
	}

	static void ShowTutorialDoubleHurt()
	{
		var rect = LoadTutorial<RGBARectangle>("TutorialDoubleHurt");
		rect.transform.localPosition = new Vector3(0, 0, -20);
		
		rect.touchDown = (w) => true;
		var ct = rect.transform.Find("Continue").GetComponent<Sprite>();
		ct.isTouchAble = true;
		ct.touchDown = (w) => { ct.transform.localScale = new Vector3(1.2f, 1.2f, 1f); return true; };
		ct.touchUp = (w) => { ct.transform.localScale = new Vector3(1f, 1f, 1f); return true; };
		ct.touchClick = (w) => 
		{
			Global.isPaused = false;
			Object.Destroy(rect.gameObject);
			return true;
		};
		
		Global.isPaused = true;
	}
	
	/// <summary>
	/// Instantiates the named prefab and returns component T from its root object, or null if the
	/// root lacks one.
	/// </summary>
	static T LoadTutorial<T>(string name) where T : Component
	{
		var tutorial = Object.Instantiate(Global.LoadPrefab("Prefabs/Tutorial/" + name)) as GameObject;
		
		return tutorial.GetComponent<T>();
	}
	
	static GameObject LoadTutorial(string name)
	{
		return Object.Instantiate(Global.LoadPrefab("Prefabs/Tutorial/" + name)) as GameObject;
	}
}
