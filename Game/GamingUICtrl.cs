/*
 * Runs the in-game HUD: warning flashes, the nitro and shock tool panel, the bullet info animation
 * and a pool of miss and crit attack effects. The pooled effects are parented under this object.
 */
using Lantevan.Base;
using UnityEngine;

public class GamingUICtrl : SingletonMonoBehaviour<GamingUICtrl>
{
	public GameObject prefab_attackEffect;

	public WarningFlash[] warnings;
	public Animation tools;
	public Animation bulltInfo;

	private Lantevan.Base.Pool<AttackEffCtrl> attackEff;

	public FloatCost messagePop;

	private void Awake()
	{
		// The factory creates effects on demand, and WhenBusy and WhenFree switch their active
		// state. Two effects are made up front. An effect taken by ShowMissAt or ShowCritAt stays
		// busy until it is passed back to RecycleAttackEff.
		attackEff = new Lantevan.Base.Pool<AttackEffCtrl>(() =>
		{
			var eff = (Instantiate(prefab_attackEffect) as GameObject).GetComponent<AttackEffCtrl>();
			eff.transform.parent = transform;
			return eff;
		});
		attackEff.WhenBusy = obj =>
		{
			obj.gameObject.SetActiveRecursively(true);
		};
		attackEff.WhenFree = obj =>
		{
			obj.gameObject.SetActiveRecursively(false);
		};
		attackEff.IncreaseFreeElement(2);

		bulltInfo.Play();

		messagePop.gameObject.SetActive(false);
	}

	// Use this for initialization
	private void Start()
	{
		foreach (var warning in warnings)
		{
			warning.SetVisiable(false);
		}
		// The tool panel appears at start on any mission after the first. On the first mission it
		// appears only once the ShockWave tutorial step is done.
		if (MissionData.CurrentMissionIndex > 0)
		{
			ShowNitroAndShock();
		}
		else
		{
			if (TutorialCache.isDone(TutorialCache.Step.ShockWave))
			{
				ShowNitroAndShock();
			}
		}
	}

	public void ShowNitroAndShock()
	{
		tools["ShowNitroAndShock"].normalizedTime = 0;
		tools["ShowNitroAndShock"].speed = 1;
		tools.Play();
	}

	public void ShowNitroAndShockRealTime()
	{
		tools["ShowNitroAndShock"].normalizedTime = 0;
		tools["ShowNitroAndShock"].speed = 1;
		tools.GetComponent<AnimationRealTime>().Play("ShowNitroAndShock");
	}

	public void Hide()
	{
		// Plays the same clip backwards from its end.
		tools["ShowNitroAndShock"].normalizedTime = 1;
		tools["ShowNitroAndShock"].speed = -1;
		tools.Play();
	}

	public void ShowWarning(int idx)
	{
		// idx must be a valid index into warnings.
		warnings[idx].SetVisiable(true);
	}

	public void HideWarning(int idx)
	{
		warnings[idx].SetVisiable(false);
	}

	public void ShowMissAt(Transform bind)
	{
		var effect = attackEff.GetFreeElement();
		effect.SetToMiss();
		effect.Show(bind);
	}

	public void ShowCritAt(Transform bindTransform)
	{
		var effect = attackEff.GetFreeElement();
		effect.SetToCrit();
		effect.Show(bindTransform);
	}

	public void RecycleAttackEff(AttackEffCtrl eff)
	{
		attackEff.FreeElement(eff);
	}
}
