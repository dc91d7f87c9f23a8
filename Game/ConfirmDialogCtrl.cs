/*
 * Provides a singleton modal dialog with three layouts: default, with a description image plus a
 * cost icon and value; message, with a text label; and upgrade, with a tip image. SetToDefalut,
 * SetToMessage and SetToUpgrade each switch layout and also activate the dialog. Each Show method
 * assigns its own delegate to ok.touchClick, so OK runs whatever the most recent Show set, while
 * cancel only hides. Several Show methods return early when the dialog is already active or the
 * ConductCtrl singleton's object is active. Some also set persistent flags that stop the same
 * prompt from showing again.
 */
using UnityEngine;
using System;

public class ConfirmDialogCtrl : SingletonMonoBehaviour<ConfirmDialogCtrl> {
		public Sprite des;
		public Sprite cancel;
		public Sprite ok;
		public Sprite icon;
		public TextSprite value;
		public GameObject pressLight;
		public GameObject defalut;
		public GameObject message;
		public GameObject upgrade;
		public TextSprite messageLabel;
		
		private void Awake(){
			// The first instance registers itself; a later one leaves the existing _instance in
			// place.
			if (SingletonMonoBehaviour<ConfirmDialogCtrl>._instance == null) {
				SingletonMonoBehaviour<ConfirmDialogCtrl>._instance = this;
			}
			
			GetComponent<RGBARectangle>().touchDown = delegate(TouchWrapper w) {
				return true;
			};
			
			pressLight.SetActive(false);
			
			cancel.isTouchAble = true;
			cancel.touchDown = delegate(TouchWrapper w) {
				cancel.SetImage(menu.R.confirm_cancel_press);				
				return true;
			};
			
			cancel.touchUp = delegate(TouchWrapper w) {
				cancel.SetImage(menu.R.confirm_cancel);				
				return true;
			};
			
			cancel.touchClick = delegate(TouchWrapper w) {
				Hide();		
				SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
				return true;
			};
			
			ok.touchDown = delegate(TouchWrapper w) {
				pressLight.SetActive(true);		
				return true;
			};
			
			// OK plays its sound on touch-up; its click action is assigned separately by each Show
			// method.
			ok.touchUp = delegate(TouchWrapper w) {
				pressLight.SetActive(false);
				SingletonMonoBehaviour<UISound>.instance.Play("upgrade_click");
				return true;
			};	
			
			// Awake has already registered the singleton, so callers can reach the dialog while it
			// starts hidden.
			gameObject.SetActive(false);
		}
		
		private void SetToDefalut(){
			gameObject.SetActive(true);
			defalut.SetActive(true);
			// Each layout method null-checks message, so the message layout is optional; defalut
			// and upgrade are used unchecked.
			if (message != null)
            {
                message.SetActive(false);
            }
			upgrade.SetActive(false);
		}
		
		public void SetToMessage()
		{
			gameObject.SetActive(true);
			defalut.SetActive(false);
			if (message != null)
            {
                message.SetActive(true);
            }
			upgrade.SetActive(false);
		}
		
		public void SetToUpgrade()
		{
			gameObject.SetActive(true);
			defalut.SetActive(false);
			if (message != null)
            {
                message.SetActive(false);
            }
			upgrade.SetActive(true);
		}
		
		private void UpdateIconAndValue(int coinCost, int gloryCost){
			icon.gameObject.SetActive(true);
	
			// Any positive coinCost wins and shows gold, otherwise the glory cost shows in blue.
			// For example (100, 30) shows 100 with the gold icon, and (0, 30) shows 30 with the
			// blue icon.
			if(coinCost > 0){
				icon.SetImage(menu.R.common_gold_icon);
				value.prefix = "num_golden";
				value.Text = coinCost + "";
			}else {
				icon.SetImage(menu.R.common_meritorious_icon);
				value.prefix = "num_blue";
				value.Text = gloryCost + "";
			}
		}
		
		public void ShowBuyGun(int coinCost, int gloryCost, Action action){
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_cost_buy_text);			
			UpdateIconAndValue(coinCost, gloryCost);			
			// The icon position is set after UpdateIconAndValue, and each description image uses
			// its own offset.
			icon.localPosition = new Vector2(-106, 28);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				// Hide runs before the action, so an action that opens this dialog again leaves it
				// visible with the new content.
				action();
				return true;
			};
		}
		
		public void ShowNoEnoughGold(){
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_no_coin_text);
			// This prompt has no cost to show, so the icon is hidden; OK closes the dialog and
			// opens the shop.
			icon.gameObject.SetActive(false);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();	
				
				SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.Show();
				return true;
			};
		}
		
		public void ShowNoEnoughGlory(){
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_no_glory_text);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				
				SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.Show();
				return true;
			};
			
			icon.gameObject.SetActive(false);
		}
		
		public void ShowUnlockCar(int coinCost, int gloryCost, Action action){
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_cost_unlockcar_text);			
			UpdateIconAndValue(coinCost, gloryCost);			
			icon.localPosition = new Vector2(-106, 28);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				action();
				return true;
			};
		}
		
		public void ShowUnlockGun(int coinCost, int gloryCost, Action action){
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_cost_unlockgun_text);
			UpdateIconAndValue(coinCost, gloryCost);			
			icon.localPosition = new Vector2(-90, 49);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				action();
				return true;
			};
		}
		
		public void ShowFinishNow(int gloryCost, Action action){
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_cost_finish_text);			
			// Passing 0 as the coin cost forces the glory branch, so the finish cost always shows
			// with the blue icon.
			UpdateIconAndValue(0, gloryCost);			
			icon.localPosition = new Vector2(-66, 49);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				action();
				return true;
			};
		}
		
		public void ShowUpgrade(int coinCost, int gloryCost, Action action){
			// When the dialog is already showing, this returns unchanged, so an open prompt is not
			// replaced; ShowUpgradeGun has no such check.
			if(gameObject.activeSelf){
				return;
			}			
			
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_cost_upgrade_lasergun);			
			UpdateIconAndValue(coinCost, gloryCost);			
			icon.localPosition = new Vector2(-66, 49);			
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				action();
				return true;
			};
		}
		
		public void ShowUpgradeGun(int coinCost, int gloryCost, Action action)
		{
			SetToDefalut();
			
			des.SetImage(menu.R.confirm_upgrade_box_text);			
			UpdateIconAndValue(coinCost, gloryCost);			
			icon.localPosition = new Vector2(-66, 49);		
			ok.touchClick = delegate(TouchWrapper w) {
				Hide();
				action();
				return true;
			};
		}
		
		public void ShowEquipNewGun()
		{
			// The flag is set when the prompt appears, not when OK is pressed, so cancelling also
			// prevents a repeat.
			if(GiftSend.hasBeenRecommand){
				return;
			}
			
			if (SingletonMonoBehaviour<ConductCtrl>.instance.gameObject.activeSelf)
            {
                return;
            }
			
			SetToMessage();
			messageLabel.Text = "equip the new gun right now?";			
			
			GiftSend.hasBeenRecommand = true;
			
			ok.touchClick = delegate(TouchWrapper w) {
				// Opens the gun shop at the slot from FindPoorestGunPosition, passing the last
				// gifted gun both as its enum value and as an int.
				UIController.ShowGunShop(GunStore.FindPoorestGunPosition(), GiftSend.lastGift, (int)GiftSend.lastGift);
				Hide();
				return true;
			};
		}
		
		public void ShowEquipRightNow(Action okAction, bool isGun = true)
		{
			SetToMessage();
			messageLabel.Text = isGun ? "equip the gun rightnow?" : "equip the car rightnow?";
			
			ok.touchClick = delegate(TouchWrapper w) {
				// Here the action runs before Hide, the reverse of the cost dialogs, so Hide
				// closes anything the action reopened in this dialog.
				okAction();
				Hide();
				return true;
			};
		}
		
		public void ShowUpgradeTip()
		{
			if (SingletonMonoBehaviour<ConductCtrl>.instance.gameObject.activeSelf)
            {
                return;
            }
			
			if(gameObject.activeSelf){
				return;
			}
			
			
			SetToUpgrade();
			
			TopGunData.hasUpgradeTip = false;
			// hasUpgradeTip is cleared as soon as the tip shows. The image name comes from
			// indexing TopGunData.imageName with the integer value of tipType.
			upgrade.transform.Find("Image").GetComponent<Sprite>().SetImage(TopGunData.imageName[(int)TopGunData.tipType]);
			ok.touchClick = delegate(TouchWrapper w) {
				UIController.LoadToUpgrade();
				Hide();
				return true;
			};
		}
		
		public void ShowOnlyChanceForGun(Action action)
		{
			if (SingletonMonoBehaviour<ConductCtrl>.instance.gameObject.activeSelf)
            {
                return;
            }
			if(gameObject.activeSelf){
				return;
			}
			SetToMessage();
			messageLabel.Text = "there is a gun on sale, take the onlychance!           now or never!";
			ok.touchClick = delegate(TouchWrapper w) {
				action();
				Hide();
				return true;
			};
		}
		
		public void ShowOnlyChanceForCar(Action action)
		{
			if (SingletonMonoBehaviour<ConductCtrl>.instance.gameObject.activeSelf)
            {
                return;
            }
			if(gameObject.activeSelf){
				return;
			}
			SetToMessage();
			messageLabel.Text = "there is a car on sale, take the onlychance!           now or never!";
			ok.touchClick = delegate(TouchWrapper w) {
				action();
				Hide();
				return true;
			};
		}
		
		public void ShowRate()
		{
			
			if (SingletonMonoBehaviour<ConductCtrl>.instance.gameObject.activeSelf)
            {
                return;
            }
			
			
			
			if(gameObject.activeSelf){
				return;
			}
			
			// Global.isRated is set when the prompt appears, so it shows at most once while the
			// flag persists. OK calls ToRate without hiding, so only cancel closes the dialog.
			if(Global.isRated){
				return;
			}
			
			SetToMessage();
			messageLabel.Text = "if you like this   game,please rate  for us!";
			ok.touchClick = delegate(TouchWrapper w) {
				Lantevan.BannerAd.BannerUtil.ToRate();
				return true;
			};
				
			
			Global.isRated =true;
		}
		
		public void ShowDiscount()
		{
			if(gameObject.activeSelf){
				return;
			}
			
			// Shows only for a newer discount version, e.g. 3 against 2 shows and records 3, and a
			// later call with 3 against 3 returns.
			if(ShopData.disCountVersion <= ShopData.lastDiscountVersion){
				return;
			}
			
			SetToMessage();
			messageLabel.Text = "on sale now! go tothe shop hurry up!";
			
			ShopData.lastDiscountVersion = ShopData.disCountVersion;
			ok.touchClick = delegate(TouchWrapper w) {
				SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.Show();
				Hide();
				return true;
			};
		}
		
		
		public void Hide(){			
			gameObject.SetActive(false);
		}
}
