/*
 * Runs one paid slot machine whose index sets both the price and the prize table. A click charges
 * through CheckCost. SetToRun then shows the spin and starts RunUntilEnd, which after 3 seconds
 * calls that slot's SetToResult variant. Each variant draws a tier from the shared percent weights
 * and splits it with a second random value. It credits the prize to Profile through the ResultTo
 * helpers, and SlotResult displays it. An active run sprite marks a spin that is not yet settled,
 * and both the click handler and OnDisable read it.
 */
using UnityEngine;
using System.Collections;

public class SlotItem : MonoBehaviour
{
	public Sprite button;
	public Sprite bg;
	public Sprite run;
	public Sprite icon;
	public TextSprite cost;
	public SlotResult result;
	public SlotMaxAward maxAward;
	
	public int index;
	
	public Transform joyStick;
	
	/// <summary>
	/// Tier weights for GetrandomIndex, from tier 0 at 0.1% to tier 7 at 40%. They sum to 1.0
	/// (0.001 + 0.005 + 0.094 + 0.1 + 0.15 + 0.05 + 0.2 + 0.4). The array is static, so every slot
	/// shares it, and a change alters all three prize tables.
	/// </summary>
	static public float[] percent = new float[]{
		0.001f, 0.005f,
		0.094f, 0.1f, 
		0.15f, 0.05f,
		0.2f, 0.4f};
		
	void Awake()
	{
		button.isTouchAble = true;
		
		// While the button is pressed, it and the joystick are mirrored vertically and the icon
		// and cost are hidden; touchUp below undoes each change.
		button.touchDown = (TouchWrapper w)=>{
			button.meshWrapper.ScaleFactor = new Vector2(1, -1);
			icon.gameObject.SetActive(false);
			cost.gameObject.SetActive(false);
			
			joyStick.transform.localScale = new Vector3(1f, -1f, 1f);
			return true;
		};
		
		// A click during a spin only plays the sound. Otherwise CheckCost both tests and deducts
		// the price, so the profile UI refreshes after the charge, and nothing is charged when
		// funds fall short.
		button.touchClick = (TouchWrapper w)=>{
			SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
			if(run.gameObject.activeSelf)
				return true;
			
			if(CheckCost())
			{
				SomeCallBacks.UpdateProfileUI();
				SetToRun();
				DataAnalysis.PlaySlot(index);
			}
			else
			{
				string tip = index == 0 ? "sorry,you don't have enough coins!" : "sorry,you don't have enough glories!";
				UIController.instance().floatTip.Show(new Vector3(30, 100, -100), Vector3.up * 0, tip);
			}
			return true;
		};
		
		button.touchUp = (TouchWrapper w)=>{
			button.meshWrapper.ScaleFactor = new Vector2(1, 1);
			icon.gameObject.SetActive(true);
			cost.gameObject.SetActive(true);
			
			joyStick.transform.localScale = new Vector3(1f, 1f, 1f);
			return true;
		};
		
		SetToIdle();
	}
	
	/// <summary>
	/// Returns false without charging when the balance is short. At exactly 600 gold, slot 0 is
	/// affordable and leaves 0. Any index other than 0, 1 or 2 passes without any charge.
	/// </summary>
	bool CheckCost()
	{
		if(index == 0)
		{
			if(Profile.gold < 600)
				return false;
			Profile.gold -= 600;
		}
		else if(index == 1)
		{
			if(Profile.meritorious < 10)
				return false;
			Profile.meritorious -= 10;
		}
		else if(index == 2)
		{
			if(Profile.meritorious < 40)
				return false;
			Profile.meritorious -= 40;
		}
		
		return true;
	}
	
	/// <summary>
	/// Walks the weights as a running total and returns the first tier whose cumulative bound
	/// exceeds the seed. With seed 0.15 the bounds go 0.001, 0.006, 0.1, 0.2, so tier 3 is
	/// returned. Any seed of 0.6 or more falls through to tier 7.
	/// </summary>
	public int GetrandomIndex()
	{
		float seed = Random.value;
		float accu = percent[0];
		for (int i = 0; i < percent.Length-1 ;++i)
		{
			if (seed < accu)
				return i;
			accu += percent[i+1];
		}
		
		return percent.Length-1;
	}
	
	
	public void SetToIdle()
	{
		bg.gameObject.SetActive(false);
		run.gameObject.SetActive(false);
		result.gameObject.SetActive(false);
		
		
		// The top prize shown is the gun once the PAO1 car is unlocked, otherwise the car;
		// SetToResult3 later reads this choice through isCar.
		if(maxAward != null)
		{
			maxAward.gameObject.SetActive(true);
			if(CarsData.GetCarsUnlock(CarsData.CarType.CAR_INDEX_PAO1))
			{
				maxAward.SetToGun();
			}
			else
			{
				maxAward.SetToCar();
			}
		}
	}
	
	public void SetToRun()
	{
		// Ignores a start while the run sprite is still shown, so a spin in progress is not
		// restarted.
		if(run.gameObject.activeSelf)
			return;
			
		SingletonMonoBehaviour<UISound>.instance.Play("slot_spin");
		
		if(maxAward != null)
			maxAward.gameObject.SetActive(false);
			
		result.gameObject.SetActive(false);
		bg.gameObject.SetActive(true);
		run.gameObject.SetActive(true);
		run.PlayAnimation(0);
		
		StartCoroutine(RunUntilEnd());
	}

	/// <summary>
	/// The spin lasts 3 seconds before the prize is drawn and credited, unless the panel is closed
	/// first (see OnDisable).
	/// </summary>
	IEnumerator RunUntilEnd()
	{
		yield return new WaitForSeconds(3);
		
		if(index == 0)
			SetToResult();
		else if(index == 1)
			SetToResult2();
		else if(index == 2)
			SetToResult3();
			
		SingletonMonoBehaviour<UISound>.instance.Play("slot_stop");
	}
	
	/// <summary>
	/// Closing the panel mid-spin stops RunUntilEnd, so the paid spin's prize is drawn and credited
	/// here instead. A scene being torn down leaves its objects active and is not settled.
	/// </summary>
	void OnDisable()
	{
		// For slots 0 to 2 the result methods hide run. Once a spin is settled, here or by
		// RunUntilEnd, later disables return at the first test.
		if(!run.gameObject.activeSelf || gameObject.activeInHierarchy)
			return;
		
		if(index == 0)
			SetToResult();
		else if(index == 1)
			SetToResult2();
		else if(index == 2)
			SetToResult3();
	}
	
	/// <summary>
	/// Coin and glory prizes also refresh the profile UI; nitro and shock prizes only change their
	/// counts.
	/// </summary>
	void ResultToCoin(int coins)
	{
		result.SetToCoin(coins);
		Profile.gold += coins;
		SomeCallBacks.UpdateProfileUI();
	}
	
	void ResultToGlory(int glory)
	{
		result.SetToGlory(glory);
		Profile.meritorious += glory;
		SomeCallBacks.UpdateProfileUI();
	}
	
	void ResultToNitro(int count)
	{
		result.SetToNitro(count);
		Profile.NitroCount += count;
	}
	
	void ResultToShock(int count)
	{
		result.SetToShock(count);
		Profile.ShockCount += count;
	}
	
	void ResultToCar(int count)
	{
		result.SetToCar();
		CarsData.UnlockCar( CarsData.CarType.CAR_INDEX_PAO1 );
	}
	
	void ResultToGun()
	{
		result.SetToGun();
		GunStore.UnlockGun(GunData.GunType.GUN_INDEX_M60);
		GunStore.BuyGun(GunData.GunType.GUN_INDEX_M60);
	}
	
	public void SetToResult()
	{
		bg.gameObject.SetActive(true);
		run.gameObject.SetActive(false);
		
		// The drawn bucket; the index field still names the slot.
		int bucket = GetrandomIndex();
		float typeSeed = Random.value;
		// The tier picks the prize band and typeSeed picks the kind within it. For slot 0, tier 2
		// with typeSeed 0.6 gives 1500 coins, and tier 0 always gives 20000.
		switch(bucket)
		{
		case 0:
			ResultToCoin(20000);
			break;
		case 1:
			if(typeSeed < 0.5f)
				ResultToGlory(30);
			else
				ResultToCoin(10000);
			break;
		case 2:
			if(typeSeed < 0.25f)
				ResultToNitro(2);
			else if(typeSeed < 0.5f)
				ResultToShock(2);
			else if(typeSeed < 0.75f)
				ResultToCoin(1500);
			else
				ResultToGlory(5);
			break;
		case 3:
			if(typeSeed < 0.25f)
				ResultToShock(1);
			else if(typeSeed < 0.5f)
				ResultToNitro(1);
			else if(typeSeed < 0.75f)
				ResultToCoin(1000);
			else
				ResultToGlory(4);
			break;
			
		case 4:
			if(typeSeed < 0.5f)
				ResultToCoin(700);
			else
				ResultToGlory(2);
			break;
		case 5:
			ResultToCoin(600);
			break;
		case 6:
			if(typeSeed < 0.5f)
				ResultToCoin(300);
			else
				ResultToGlory(1);
			break;
		case 7:
			ResultToCoin(100);
			break;
		}	
		result.gameObject.SetActive(true);
	}
	
	public void SetToResult2()
	{
		bg.gameObject.SetActive(true);
		run.gameObject.SetActive(false);
		
		int bucket = GetrandomIndex();
		float typeSeed = Random.value;
		switch(bucket)
		{
		case 0:
			ResultToGlory(300);
			break;
		case 1:
			if(typeSeed < 0.5f)
				ResultToGlory(120);
			else
				ResultToCoin(40000);
			break;
		case 2:
			if(typeSeed < 0.25f)
				ResultToNitro(8);
			else if(typeSeed < 0.5f)
				ResultToShock(8);
			else if(typeSeed < 0.75f)
				ResultToCoin(6750);
			else
				ResultToGlory(20);
			break;
		case 3:
			if(typeSeed < 0.25f)
				ResultToShock(4);
			else if(typeSeed < 0.5f)
				ResultToNitro(4);
			else if(typeSeed < 0.75f)
				ResultToCoin(4500);
			else
				ResultToGlory(3);
			break;
			
		case 4:
			if(typeSeed < 0.5f)
				ResultToCoin(3000);
			else
				ResultToGlory(12);
			break;
		case 5:
			ResultToGlory(10);
			break;
		case 6:
			if(typeSeed < 0.5f)
				ResultToCoin(1200);
			else
				ResultToGlory(4);
			break;
		case 7:
			ResultToGlory(2);
			break;
		}	
		result.gameObject.SetActive(true);
	}
	
	public void SetToResult3()
	{
		bg.gameObject.SetActive(true);
		run.gameObject.SetActive(false);
		
		int bucket = GetrandomIndex();
		float typeSeed = Random.value;
		switch(bucket)
		{
		case 0:
			// The top tier grants whichever prize SetToIdle showed on maxAward, so the slot that
			// runs this table needs maxAward assigned.
			if(maxAward.isCar)
			{
				ResultToCar(1);
			}
			else
			{
				ResultToGun();
			}
		break;
		case 1:
			if(typeSeed < 0.5f)
				ResultToGlory(450);
			else
				ResultToCoin(150000);
			break;
		case 2:
			if(typeSeed < 0.25f)
				ResultToNitro(30);
			else if(typeSeed < 0.5f)
				ResultToShock(30);
			else if(typeSeed < 0.75f)
				ResultToCoin(22500);
			else
				ResultToGlory(75);
			break;
		case 3:
			if(typeSeed < 0.25f)
				ResultToShock(15);
			else if(typeSeed < 0.5f)
				ResultToNitro(15);
			else if(typeSeed < 0.75f)
				ResultToCoin(12000);
			else
				ResultToGlory(45);
			break;
			
		case 4:
			if(typeSeed < 0.5f)
				ResultToCoin(9000);
			else
				ResultToGlory(30);
			break;
		case 5:
			ResultToCoin(7500);
			break;
		case 6:
			if(typeSeed < 0.5f)
				ResultToCoin(6000);
			else
				ResultToGlory(15);
			break;
		case 7:
			ResultToCoin(1500);
			break;
		}	
		result.gameObject.SetActive(true);
	}
}
