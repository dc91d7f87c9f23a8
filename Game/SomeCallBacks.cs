/*
 * Applies purchases and offer-wall rewards to the profile. On resume, on focus or from one of the
 * private callbacks, it asks the payment and reward helpers for pending items, credits them and
 * refreshes whichever profile views are open.
 */
using UnityEngine;
using Lantevan;

public class SomeCallBacks : MonoBehaviour
{

	private void PaidSuccess ()
	{
		CheckPayItems();
	}
	
	private void AddVirtualCash ()
	{
		Debug.Log("Received Virtual Cash");
		CheckVirualCash();
	}
	
	private void AddAarkiCash ()
	{
		Debug.Log ("Received Aarki Cash");
		CheckVirualCash ();
	}
	
	void OnApplicationPause (bool isPause)
	{
		if (!isPause) {
			CheckPayItems ();
			CheckVirualCash ();
		}
	}
	
	void OnApplicationFocus (bool focus)
	{
		if (focus) {
			CheckPayItems ();
			CheckVirualCash ();
		}
	}

	public static void UpdateProfileUI ()
	{
		// Each view is refreshed only if it exists; the factory menu and slot views are refreshed
		// only while they are active.
		if (UIController.instance () != null && UIController.instance().factoryMenu.activeSelf) {	
			UIController.instance().factoryMenu.GetComponent<FactoryTouchEventDelegate> ().UpdateProfile ();
		}
		if (SingletonMonoBehaviour<ShopTouchEventDelegate>.instance != null) {
			SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.UpdateProfile ();
		}
		if (SingletonMonoBehaviour<UpgradeTouchEventDelegate>.instance != null) {
			SingletonMonoBehaviour<UpgradeTouchEventDelegate>.instance.UpdateProfile ();
		}
		if(SingletonMonoBehaviour<SlotCtrl>.instance!=null&&SingletonMonoBehaviour<SlotCtrl>.instance.gameObject.activeSelf)
		{
			SingletonMonoBehaviour<SlotCtrl>.instance.UpdateCoinAndGloryDisplay();
		}
	}

	public static void CheckPayItems ()
	{
		AndroidUtil.CheckPayItems (item => {
			// A player who is not yet a paid user gets a bonus of 10000 gold, 5 nitro and 5 shock
			// on top of the purchase.
			if (!Profile.isPaidUser) {
				Profile.gold += 10000;
				Profile.NitroCount += 5;
				Profile.ShockCount += 5;
			}
			var itemName = ShopData.GetName (item.index);
			// Any item not named "coins" is credited as glory.
			if (itemName == "coins") {
				Profile.BuyCoins (ShopData.FinalGet (item.index));
			} else {
				Profile.BuyGlory (ShopData.FinalGet (item.index));
			}
			UpdateProfileUI ();
			DataAnalysis.CompleteToBuy(item.price, itemName=="coins"?"Coin":"Glory",MissionData.CurrentMissionIndex);
			Global.SaveAllData ();
		});
	}

	public static void CheckVirualCash ()
	{
		// Rewards from the points check go to glory (meritorious), and those from the second check
		// go to gold; neither path saves data here.
		ThirdPartUtil.CheckTJAndSPPoints (count => {
			
			DataAnalysis.CompleteOfferWall(count,"glory");
			Profile.meritorious += count;
			UpdateProfileUI();
		});
		
		
		AarkiUtil.Check (count => {
			
			DataAnalysis.CompleteOfferWall(count,"coin");
			Profile.gold+=count;
			UpdateProfileUI();	
		});
	}
}
