/*
 * Shows a one-shot prompt panel on the equip page that points the player at a newly unlocked gun,
 * a recommended car or a discounted car. Static setters record which prompt is pending, along with
 * the gun or car and the discount. Show reads that state, fills in the text, image and go button,
 * and then resets the pending type to None so each prompt appears once. Show only displays the
 * panel when both the first shown page and the current UI state are the equip page and no confirm
 * dialog is open.
 */
using UnityEngine;

public class ConductCtrl : SingletonMonoBehaviour<ConductCtrl>
{
	//	弹出文字
	public TextSprite text;
	public Sprite go;
	//	提示的武器图片
	public Sprite image;
	public Sprite close;


	public GameObject disCount;
	public Sprite costIcon;
	public TextSprite originalCost;
	public TextSprite finalCost;
	public Sprite delete;

	public static ConductType type = ConductType.None;
	public static GunData.GunType unlockGunType;

	/// <summary>
	/// desc is indexed by the prompt type's value minus one, so the three entries must stay in the
	/// same order as the UnlockGun, BuyCar and DisCountCar values.
	/// </summary>
	static string[] desc = new string[]{"congrats! you have unlocked  a new weapon, buy it now?", "ahh!we finally earned enough gold to buy a new car!try it now,joe?", "joe! this car is off now! it is your only chance! try to get it!"};

	private RGBARectangle _self;

	void Awake ()
	{
		SingletonMonoBehaviour<ConductCtrl>.instance.transform.localPosition = new Vector3 (0, 0, -40);
		_self = GetComponent<RGBARectangle> ();
		_self.isTouchAble = true;
		_self.touchDown = (TouchWrapper w) => 
		{
			return true;
		};
		go.isTouchAble = true;
		go.touchDown = (TouchWrapper w) => 
		{
			return true;
		};
		// Close shows its pressed image between touch down and touch up; a click only hides the
		// panel.
		close.touchDown = (TouchWrapper w) => 
		{
			close.SetImage(menu.R.shop_close_press);
			return true;
		};
		close.touchClick = (TouchWrapper w) => 
		{
			this.gameObject.SetActive(false);
			return true;
		};
		close.touchUp = (TouchWrapper w) => 
		{
			close.SetImage(menu.R.shop_close);
			return true;
		};
		// Calling Show at the end of Awake displays any prompt that was set before the panel first
		// woke.
		Show ();
	}
	
	public void Show ()
	{
		gameObject.SetActive (true);
		// Leaving the equip page clears any pending prompt instead of keeping it for later.
		if (UIController.firstShowPage != UIController.UIState.Equip) {
			type = ConductType.None;
			gameObject.SetActive (false);
			return;
		}
		if (UIController.state != UIController.UIState.Equip) {
			type = ConductType.None;
			gameObject.SetActive (false);
			return;
		}
		// While a confirm dialog is open the panel hides, but type is still reset at the end, so
		// that prompt is dropped.
		if (type == ConductType.None || ConfirmDialogCtrl.instance.gameObject.activeSelf) {
			gameObject.SetActive (false);
		} else if (type == ConductType.UnlockGun) {
			text.Text = desc [(int)type - 1];
			image.SetImage (GunData.gunSmallImages [(int)unlockGunType]);
			// The go action is reassigned on every Show so that it uses the gun or car of the
			// current prompt.
			go.touchClick = (TouchWrapper w) => {
				gameObject.SetActive (false);
				UIController.ShowGunShop (GunStore.FindPoorestGunPosition (), unlockGunType, (int)unlockGunType);
				return true;
			};
			disCount.SetActive(false);
		} else if (type == ConductType.BuyCar) {
			text.Text = desc [(int)type - 1];
			image.SetImage (CarsData.carsSmallImage [(int)recommandCarType]);
			go.touchClick = (TouchWrapper w) => {
				gameObject.SetActive (false);
				UIController.HideEquipMenu ((int)recommandCarType);
				return true;
			};
			// Showing a car recommendation resets the count of plays since the last
			// recommendation.
			CarsData.playCountSinceLastRecommand=0;
			disCount.SetActive(false);
		} else if (type == ConductType.DisCountCar) {
			text.Text=desc[(int)type-1];
			image.SetImage(CarsData.carsSmallImage[(int)recommandCarType]);
			go.touchClick=(TouchWrapper w)=>
			{
				gameObject.SetActive(false);
				UIController.HideEquipMenu((int)recommandCarType);
				return true;
			};
			disCount.SetActive(true);
			float originalGoldCost=CarsData.FindCarAttr(recommandCarType).unlockGoldCost;
			float originalGloryCost=CarsData.FindCarAttr(recommandCarType).unlockGloryCost;
			// The gold price wins when both prices are set. The shown price is the original times
			// the discount, rounded, so 5000 at 0.7 shows 3500.
			if(originalGoldCost>0)
			{
				costIcon.SetImage(menu.R.common_gold_icon);
				originalCost.prefix="num_golden";
				originalCost.Text=originalGoldCost.ToString();
				finalCost.Text=(originalGoldCost*_disCount).ToString("0");
				delete.color=new Color(0xff/(float)0xff,0xd8/(float)0xff,0/(float)0xff,1);
			}
			else if(originalGloryCost>0)
			{
				costIcon.SetImage(menu.R.common_meritorious_icon);
				originalCost.prefix="num_blue";
				originalCost.Text=originalGloryCost.ToString();
				finalCost.Text=(originalGloryCost*_disCount).ToString("0");
				delete.color=new Color(0x33/(float)0xff,0xff/(float)0xff,0xcb/(float)0xff,1);
			}
		}
		type = ConductType.None;
	}
	private static CarsData.CarType recommandCarType;
	
	public static void SetToUnlockGun (GunData.GunType pType)
	{
		unlockGunType = pType;
		type = ConductType.UnlockGun;
	}
	
	public static void SetToUnlockCar (CarsData.CarType pType)
	{
		type = ConductType.BuyCar;
		recommandCarType = pType;
	}
	private static float _disCount;
	public static void SetToDiscountCar(CarsData.CarType pType,float disCount)
	{
		type=ConductType.DisCountCar;
		recommandCarType=pType;
		_disCount=disCount;
	}
}
