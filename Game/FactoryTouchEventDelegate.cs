/*
 * Drives the car factory screen: Awake wires touch handlers on its sprites, Show lays out the car
 * carousel, stats and buy button for a requested or equipped car, and Hide plays the reverse
 * animations. selectedCarIndex is the state most methods share, so UpdateAttribute writes it only
 * after it has used the old value. The buy button's click handler is replaced by UpdateAttribute,
 * SetBuyTouchEvent and UpdateLock as the shown car's lock state changes. Update spins the
 * displayed car with the momentum left by a drag, toggles the carousel edge lights and maps Escape
 * to the same navigation as the back button.
 */
using UnityEngine;
public class FactoryTouchEventDelegate : MonoBehaviour
{
	public GameObject controller;	
	public GameObject factoryMenu;
	public RGBARectangle mask;
	public GameObject equipMenu;
	public GameObject gunShopMenu;
	public GameObject background;
	
    public Rectangle freeDiamondBtn;
	public Sprite freeDiamondPress;
	
    public Sprite backBtn;
    
	public NextBtnState nextBtnState;
	
	public BuyButton buyBtn;
    
	public GameObject attribute;
	public GameObject nextBtnCenter;
	public Sprite connector2;
	public PropBtnState nitroBtn;
	public PropBtnState shockBtn;
	public Sprite laser;
	public Sprite carList;
	public Sprite main;
	public Sprite firstCar;
	public Sprite lastCar;
	public MissionText missionText;
	public GameObject lightLeft;
	public GameObject lightRight;
	public TextSprite meritoriousValue;
	public TextSprite goldValue;
	public GunStar handlingValue;
	public GunStar weightValue;
	public GunStar speedValue;
	public Sprite[] carListItem;
	public RGBARectangle mask0;
	public RGBARectangle mask1;
	public RGBARectangle mask2;
	public RGBARectangle mask3;
	public RGBARectangle mask4;
	public RGBARectangle mask5;
	public RGBARectangle mask6;
	public RGBARectangle mask7;

	/// <summary>
	/// Per-car lock overlays indexed by car type, filled from mask0 to mask7 in Awake; _lock below
	/// is filled the same way.
	/// </summary>
	private RGBARectangle[] _mask = new RGBARectangle[CarsData.CARS_COUNT];

	public Sprite lock0;
	public Sprite lock1;
	public Sprite lock2;
	public Sprite lock3;
	public Sprite lock4;
	public Sprite lock5;
	public Sprite lock6;
	public Sprite lock7;
	
	private Sprite[] _lock = new Sprite[CarsData.CARS_COUNT];
	
	public GameObject[] showCar;
	
	public GameObject freeGloryText;
	
	public Sprite addBtn;
	public GameObject freeCoins;
	
	/// <summary>
	/// Index of the car flagged as recommended on the buy button, or -1 for none; Show sets it and
	/// UpdateAttribute compares it with the car being shown.
	/// </summary>
	public int recommandCar = -1;

	/// <summary>
	/// Smoothed horizontal drag speed of the showcase car; touchUp clamps it to ±30 and Update
	/// decays it to zero while turning the car.
	/// </summary>
	private float _movingV;
	
	private bool isLightLeft = false;
	private bool isLightRight = false;
		
	public int selectedCarIndex = 0;
	/// <summary>
	/// True only between a finger lift and the frame in which Update has decayed _movingV to
	/// exactly zero.
	/// </summary>
	private bool _autoRotate = false;
	
	/// <summary>
	/// Static, so every instance shares it; when false, Start skips Show and something else must
	/// show the menu.
	/// </summary>
	public static bool autoShowWhenStart = true;
	
	private void Awake()
	{
		// Both arrays have CarsData.CARS_COUNT slots and eight are written here, so that count
		// must be at least 8 or Awake throws.
		_mask[0] = mask0;
		_mask[1] = mask1;
		_mask[2] = mask2;
		_mask[3] = mask3;
		_mask[4] = mask4;
		_mask[5] = mask5;
		_mask[6] = mask6;
		_mask[7] = mask7;

		_lock[0] = lock0;
		_lock[1] = lock1;
		_lock[2] = lock2;
		_lock[3] = lock3;
		_lock[4] = lock4;
		_lock[5] = lock5;
		_lock[6] = lock6;
		_lock[7] = lock7;

		// Each Init method attaches closures that read the fields at touch time, not at wiring
		// time.
		InitFreeDiamondTouchEvent();
		InitBackTouchEvent();
		InitNextTouchEvent();
		InitNitroTouchEvent();
		InitShockTouchEvent();
		InitMainTouchEvent();
		InitAddBtnEvent();
	}

	private void Start()
	{
		if(autoShowWhenStart){
			Show();
		}
	}

	private void InitFreeDiamondTouchEvent(){
		// The pressed overlay is visible from touch down to touch up; these handlers are added
		// with +=, so any others on the button still run.
		freeDiamondBtn.touchDown += delegate(TouchWrapper wrapper) {
			freeDiamondPress.gameObject.SetActive(true);
			
			return true;
		};
		
		freeDiamondBtn.touchUp += delegate(TouchWrapper wrapper) {
			freeDiamondPress.gameObject.SetActive(false);
			
			return true;
		};
		
		freeDiamondBtn.touchClick += delegate(TouchWrapper wrapper) {	
			SingletonMonoBehaviour<UISound>.instance.Play("common_button");
			DataAnalysis.OpenOfferWallSelect("factory");
			SingletonMonoBehaviour<OfferWallPanel>.instance.Show();
			
			return true;
		};
		
		// The Bg child of freeCoins is made touchable and its handlers are assigned with =,
		// replacing any attached before. It opens the same offer wall as the diamond button but
		// reports a different source to analytics. freeCoins needs a child named Bg with a Sprite
		// component, or Awake throws here.
		Transform bg = freeCoins.transform.Find("Bg");
		Sprite bgSprite = bg.GetComponent<Sprite>();
		bgSprite.isTouchAble = true;
		bgSprite.touchDown = delegate(TouchWrapper w) { return true; };
		
		bgSprite.touchClick = delegate(TouchWrapper w) {
			SingletonMonoBehaviour<UISound>.instance.Play("common_button");
			DataAnalysis.OpenOfferWallSelect("factory_glory");
			SingletonMonoBehaviour<OfferWallPanel>.instance.Show();
			return true;
		};
	}
	
    private void InitBackTouchEvent()
    {
        backBtn.touchDown += delegate(TouchWrapper wrapper) {
            backBtn.SetImage(menu.R.common_back_press);
            
            return true;
        };
        
        backBtn.touchUp += delegate(TouchWrapper wrapper) {
            backBtn.SetImage(menu.R.common_back);
            
            return true;
        };
        
        // Back navigation depends on which sub-menu currently owns the screen; Update repeats the
        // same branching for the Escape key.
        backBtn.touchClick += delegate(TouchWrapper wrapper) {
            if(UIController.state == UIController.UIState.Factory)
            {
                // With a car discount pending, CheckHasSaleCar opens a dialog and returns true,
                // and the menu is left only through the callback; otherwise it is left at once.
                if(CheckHasSaleCar(delegate() {
                    UIController.LoadToFirstMenu();
                })){
                }else{
                    UIController.LoadToFirstMenu();
                }
            }
            else if(UIController.state == UIController.UIState.Equip)
            {
                UIController.HideEquipMenu();
            }
            else if(UIController.state == UIController.UIState.GunShop)
            {
                UIController.HideGunShop();
            }
			
			SingletonMonoBehaviour<UISound>.instance.Play("common_button");
            
            return true;
        };
    }

    /// <summary>
    /// Returns true when a discounted gun is pending, after opening a dialog whose callback clears
    /// the discount and loads the game scene; callers start the game themselves only on false.
    /// </summary>
    bool CheckHasSaleGun()
    {
        if(MissionData.discountGun.HasValue){
            SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowOnlyChanceForGun(delegate() {
                MissionData.ClearDiscountData();
                Loading.LoadTo("game");
            });
            return true;
        }else{
            return false;
        }
    }

    /// <summary>
    /// Same pattern for cars, except that the follow-up is the caller's okAction, run after the
    /// discount data is cleared.
    /// </summary>
    bool CheckHasSaleCar(System.Action okAction)
    {
        if(MissionData.discountCar.HasValue){
            SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowOnlyChanceForCar(delegate() {
                MissionData.ClearDiscountData();
                okAction();
            });
            return true;
        }else{
            return false;
        }
    }
	
	private void InitNextTouchEvent()
	{
		// Assigned with =, so it replaces any earlier click handler on the next button's sprite.
		nextBtnState.sprite.touchClick = delegate(TouchWrapper wrapper) {
		    if(UIController.state == UIController.UIState.Factory)
			{
                // From the factory this only starts Hide; OnHideEnd is where the equip menu is
                // opened.
                if(CheckHasSaleCar(delegate() {
					Hide();
				})){
				}else{
					Hide();
				}
			}
			else if(UIController.state == UIController.UIState.Equip)
			{
                // Only mission mode starts a game straight from here; other modes go back to level
                // select.
                if(Global.gameMode == GameMode.MISSION)
                {
                    // The tutorial step is marked done only when the game loads directly, not when
                    // the discount dialog intercepts.
                    if(!CheckHasSaleGun()){
                        Loading.LoadTo("game");
                        TutorialCache.Done(TutorialCache.Step.NextAndStart);
                    }
                }
                else
                {
                    UIController.HideEquipMenuToLevelSelect();
                }
			}
			else if(UIController.state == UIController.UIState.GunShop)
			{
                if(Global.gameMode == GameMode.MISSION)
                {
                    if(!CheckHasSaleGun()){
                        Loading.LoadTo("game");
                        TutorialCache.Done(TutorialCache.Step.NextAndStart);
                    }
                }
                else
                {
                    UIController.HideGunShopToLevelSelect();
                }
			}
			
			SingletonMonoBehaviour<UISound>.instance.Play("common_button");
			
			return true;
		};
	}
	
	private void InitNitroTouchEvent()
	{
		// Both prop buttons open the same buy menu, passing 1 for nitro and 2 for shock with the
		// same second argument.
		nitroBtn.SetClickListener(delegate(TouchWrapper wrapper) {
			UIController.ShowBuyMenu(1, 3);
			
			return true;
		});
	}
	
	private void InitShockTouchEvent()
	{
		shockBtn.SetClickListener(delegate(TouchWrapper wrapper) {
			UIController.ShowBuyMenu(2, 3);
			
			return true;
		});
	}
	
	private void InitMainTouchEvent()
	{
		// Touch down stops any coasting spin and zeroes the momentum, so each new drag starts from
		// rest.
		main.touchDown += delegate(TouchWrapper wrapper) {
			_movingV = 0.0f;
			_autoRotate = false;
			return true;
		};
		
		main.touchUp += delegate(TouchWrapper wrapper) {
			_autoRotate = true;
			
			// The clamp bounds the coasting spin: at 30 the car turns 7.5 per frame at first and,
			// decaying at 20 per second, stops after about 1.5 seconds.
			if( _movingV > 30.0f )
			{
				_movingV = 30.0f;
			}
			else if( _movingV < -30.0f )
			{
				_movingV = -30.0f;
			}
			
			return true;
		};
		
		main.touchMove += delegate(TouchWrapper wrapper) {
			// The car turns by half the horizontal finger movement, opposite in sign to the drag.
			showCar[selectedCarIndex].transform.Rotate(0, -wrapper.deltaPosition.x / 2.0f, 0);
			
			// Exponential smoothing of the drag speed: starting from 0, two moves of -20 give 10
			// and then 15, so the value leans toward recent movement.
			_movingV = (_movingV - wrapper.deltaPosition.x) / 2.0f;
			
			return true;
		};
	}
	
	private void InitAddBtnEvent()
	{
		addBtn.touchDown = delegate(TouchWrapper w) {
			addBtn.SetImage(menu.R.common_add_press);
			return true;
		};
		
		addBtn.touchUp = delegate(TouchWrapper w) {
			addBtn.SetImage(menu.R.common_add);
			return true;
		};
		
		addBtn.touchClick = delegate(TouchWrapper w) {
			SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.Show();
			return true;
		};
	}

	public void UpdateNitroValue()
	{
		nitroBtn.Refresh(Profile.NitroCount);
	}
	
	public void UpdateShockValue()
	{
		shockBtn.Refresh(Profile.ShockCount);
	}
	
	/// <summary>
	/// disCount scales both unlock costs; the default of 1 means full price.
	/// </summary>
	void SetBuyTouchEvent(float disCount=1f)
	{
		// The closure reads selectedCarIndex when clicked, so it buys whichever car is selected at
		// that moment.
		buyBtn.self.touchClick = delegate(TouchWrapper w) {
			SingletonMonoBehaviour<UISound>.instance.Play("common_button");
			
			CarsData.CarAttr carAttr = CarsData.FindCarAttr((CarsData.CarType)selectedCarIndex);
			// The int cast truncates, so a cost of 1999 with disCount 0.5 becomes 999.
			int unlockGoldCost = (int)(carAttr.unlockGoldCost * disCount);
			int unlockGloryCost = (int)(carAttr.unlockGloryCost * disCount);
			
			// Funds are checked only when the unlock dialog confirms, gold first, so a player
			// short of both sees only the gold message.
			SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowUnlockCar(unlockGoldCost, unlockGloryCost, delegate() {
				if(Profile.gold < unlockGoldCost)
                {
                    SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.Hide();
                    SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowNoEnoughGold();
                }
				else if(Profile.meritorious < unlockGloryCost)
				{
					SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.Hide();
                    SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowNoEnoughGlory();
				}
                else
                {
                    SingletonMonoBehaviour<UISound>.instance.Play("unlock_car");

                    // The car is unlocked and paid for before UpdateLock and UpdateProfile redraw
                    // the overlay, button and balances, and the discount is cleared only after
                    // analytics has recorded whether one applied.
                    CarsData.UnlockCar((CarsData.CarType)selectedCarIndex);

                    Profile.gold -= unlockGoldCost;
					Profile.meritorious -= unlockGloryCost;
                    UpdateLock();
                    UpdateProfile();

					DataAnalysis.BuyCar(selectedCarIndex, disCount < 1f, MissionData.CurrentMissionIndex);
					
					MissionData.ClearDiscountData();
					
					// The equip prompt's callback equips the car and forces a stats refresh, which
					// hides the buy button because the car is now the equipped one.
					SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowEquipRightNow(delegate() {
						SelectCar((CarsData.CarType)selectedCarIndex);
                        UpdateAttribute(selectedCarIndex, true);
                    }, false);
                }
			});
			
			return true;
		};
	}
	
	/// <summary>
	/// Does nothing if the car is already equipped; otherwise restores the old list item's normal
	/// image before marking the new one as equipped.
	/// </summary>
	public void SelectCar(CarsData.CarType type)
	{
		if(CarsData.equipedDriveCarIndex != type)
		{
			carListItem[(int)CarsData.equipedDriveCarIndex].SetImage(menu.R.factory_car_item);
			CarsData.equipedDriveCarIndex = type;
			carListItem[(int)type].SetImage(menu.R.factory_car_item_equiped);
		}
	}
	
	/// <summary>
	/// Without force, reselecting the current car is ignored. Each star bar gets the equipped car's
	/// value and the candidate's value, divided by 3, 2000 and 100 respectively, so the two can be
	/// compared.
	/// </summary>
	public void UpdateAttribute(int newSelectedCarIndex, bool force = false)
	{
		if(selectedCarIndex != newSelectedCarIndex || force)
		{		
			handlingValue.Set(CarsData.EquipedCarAttr.handle / 3.0f, CarsData.FindCarAttr((CarsData.CarType)newSelectedCarIndex).handle / 3.0f);
			weightValue.Set(CarsData.EquipedCarAttr.weight / 2000.0f, CarsData.FindCarAttr((CarsData.CarType)newSelectedCarIndex).weight / 2000.0f);
			speedValue.Set(CarsData.EquipedCarAttr.speed / 100.0f, CarsData.FindCarAttr((CarsData.CarType)newSelectedCarIndex).speed / 100.0f);
			
			// -1 means no car is shown yet (Show sets it first), so there is no previous item to
			// reset or car to hide.
			if(selectedCarIndex != -1)
			{
				carListItem[selectedCarIndex].SetImage("factory_car_item");
				showCar[selectedCarIndex].animation.Play("ShowCarHide0");
			}
			
			carListItem[newSelectedCarIndex].SetImage("factory_car_item_select");
			showCar[newSelectedCarIndex].SetActiveRecursively(true);
			showCar[newSelectedCarIndex].transform.position = new Vector3(0, 0, -100);
			showCar[newSelectedCarIndex].animation.Play("ShowCarShow0");
			// Applied after the selection image so the equipped car's list item keeps its equipped
			// look even when it is also the selected one.
			carListItem[(int)CarsData.equipedDriveCarIndex].SetImage(menu.R.factory_car_item_equiped);
			
			// The button has three states: hidden for the equipped car, select for another
			// unlocked car, buy for a locked car.
			if(CarsData.GetCarsUnlock((CarsData.CarType)newSelectedCarIndex))
			{
				if(CarsData.equipedDriveCarIndex == (CarsData.CarType)newSelectedCarIndex)
				{
					buyBtn.Hide();
				}
				else
				{
					buyBtn.Show(this.recommandCar == newSelectedCarIndex);
					buyBtn.SetToSelect();
					
					buyBtn.self.touchClick = delegate(TouchWrapper w) {
                        SelectCar((CarsData.CarType)selectedCarIndex);
                        UpdateAttribute(selectedCarIndex, true);
                        return true;
                    };
				}
			}
			else
			{
				CarsData.CarAttr carAttr = CarsData.FindCarAttr((CarsData.CarType)newSelectedCarIndex);
				
				buyBtn.Show(recommandCar == newSelectedCarIndex);
				
				float disCount = 1f;
				// The discount applies only when the pending discounted car is the one being
				// shown; any other car is at full price.
				if(MissionData.discountCar.HasValue && (int)MissionData.discountCar.Value == newSelectedCarIndex){
				    disCount = CarNumbericPlaning.disCountPercent[(int)MissionData.discountCar.Value];
				}
				
				buyBtn.SetToBuy(carAttr.unlockGoldCost, carAttr.unlockGloryCost, disCount);
				SetBuyTouchEvent(disCount);
			}
			
			SingletonMonoBehaviour<UISound>.instance.Play("factory_force_car");
			
			// Set last because the code above still needs the previous index.
			selectedCarIndex = newSelectedCarIndex;
		}
	}
	
	public void UpdateProfile()
	{
		if(Global.gameMode == GameMode.ENDLESS)
		{
			missionText.SetToEndless();
		}
		else
		{
			missionText.SetToMission();
		}
		
		meritoriousValue.Text = Profile.meritorious.ToString();
		goldValue.Text = Profile.gold.ToString();
	}
	
	/// <summary>
	/// A pending car discount overrides the parameters and forces that car to be selected,
	/// recommended and marked on sale.
	/// </summary>
	public void Show(bool frommenu = false, int selected=-1, bool recommand=false, bool sale=false)
	{
		selectedCarIndex = -1;//必须，放在前面
		// Set from the parameters first; a pending discount below sets it again to the discounted
		// car.
		recommandCar = recommand ? selected : -1;

        if(MissionData.discountCar.HasValue){
            selected = (int)MissionData.discountCar.Value;
            recommand = true;
            sale = true;
            recommandCar = selected;
        }
		
		mask.isTouchAble = true;
		
		factoryMenu.SetActiveRecursively(true);
		
		nextBtnState.Reset();
		
		freeDiamondPress.gameObject.SetActive(false);
		
		for(int i = 0; i < CarsData.CARS_COUNT; ++i)
		{
			showCar[i].SetActive(false);
			
			// Only unlocked cars lose their overlays here; locked cars keep whatever state their
			// overlays already had.
			if(CarsData.GetCarsUnlock((CarsData.CarType)i))
			{
				_mask[i].gameObject.SetActive(false);
				_lock[i].gameObject.SetActive(false);
			}
			
			// Every sale flag is cleared first, so when sale is true at most one item, the
			// selected one, is marked.
			carListItem[i].GetComponent<CarAttribute>().IsSale = false;
			if(sale && selected == i){
			    carListItem[i].GetComponent<CarAttribute>().IsSale = true;
			}
		}
		
		nitroBtn.Init();
		shockBtn.Init();
		UpdateNitroValue();
		UpdateShockValue();
		
		// Falls back to the equipped car when selected is negative.
		UpdateAttribute(selected >= 0 ? selected : ((int)CarsData.equipedDriveCarIndex), true);
		UpdateProfile();
		
		lightLeft.SetActive(false);
		lightRight.SetActive(false);
		
		carList.animation.Play("CarListShow");
		
		// Speed is reset to 1 because Hide plays this clip backwards with speed -1.
		attribute.animation["AttributeShow"].speed = 1.0f;
		attribute.animation.Play("AttributeShow");
		
		nextBtnState.SetToNext();

		if(frommenu){
			nextBtnCenter.animation.Play("Connector1Show");
		}
		
		connector2.animation["Connector2Show"].speed = 1.0f;
		connector2.animation.Play("Connector2Show");
		
		nitroBtn.animation.Play("NitroBtnShow");
		shockBtn.animation.Play("ShockBtnShow");
		
		laser.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		laser.animation.Play("LaserShow");
		
		factoryMenu.animation.Play("FactoryMenuShow");
		
		SingletonMonoBehaviour<UISound>.instance.Play("factory_show");
		
		freeGloryText.GetComponent<FreeGloryText>().Show();
		freeCoins.SetActive(false);
		
		UIList list = carList.transform.Find("CarList").GetComponent<UIList>();
		// Scrolls the list by 195 units per item so the equipped car is in view; with car 3
		// equipped it moves by -585.
		list.MoveChildren(-((int)CarsData.equipedDriveCarIndex) * 195, 0);
		list.StartAutoLayout();
		
		// Runs after UpdateAttribute has set selectedCarIndex, so it checks the car just selected.
		if(CarsData.GetCarsUnlock((CarsData.CarType)selectedCarIndex))
		{
			buyBtn.Hide();
		}
		else{
		    buyBtn.Show(recommandCar == this.selectedCarIndex);
		}
		
	    SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowDiscount();
	}
	
	/// <summary>
	/// Reverses the show animations: a normalizedTime of 1 with a speed of -1 plays a clip from its
	/// end back to its start.
	/// </summary>
	public void Hide()
	{
		mask.isTouchAble = true;
		
        laser.animation.Stop();
        laser.GetComponent<Laser>().Hide();
		
		nitroBtn.animation.Play("NitroBtnHide");
		shockBtn.animation.Play("ShockBtnHide");
		
		connector2.animation["Connector2Show"].normalizedTime = 1.0f;
		connector2.animation["Connector2Show"].speed = -1.0f;
		connector2.animation.Play();
		
		attribute.animation["AttributeShow"].normalizedTime = 1.0f;
		attribute.animation["AttributeShow"].speed = -1.0f;
		attribute.animation.Play("AttributeShow");
		
		carList.animation.Play("CarListHide");
		
		factoryMenu.animation.Play("FactoryMenuHide");
		
		showCar[selectedCarIndex].animation.Play("ShowCarHide0");
		
		buyBtn.Hide();
	}
	
	/// <summary>
	/// Clears the touchable flag that Show sets on mask at its start.
	/// </summary>
	private void OnShowEnd()
	{
		mask.isTouchAble = false;
	}
	
	/// <summary>
	/// Deactivates the showcase and the displayed car, then opens the equip menu, finishing the
	/// factory-to-equip transition that Hide starts.
	/// </summary>
	private void OnHideEnd()
	{
		main.gameObject.SetActiveRecursively(false);
		showCar[selectedCarIndex].SetActiveRecursively(false);
		
		mask.isTouchAble = false;
		
		UIController.ShowEquipMenu();
	}
	
	/// <summary>
	/// Sets up the factory hierarchy with the background, every showcase car and the buy button
	/// turned off.
	/// </summary>
	public void FirstShowEquipMenu()
	{
		factoryMenu.SetActive(true);
		background.SetActive(false);
		
		for(int i = 0; i < CarsData.CARS_COUNT; ++i)
		{
			showCar[i].SetActive(false);
		}
		
		buyBtn.gameObject.SetActive(false);
		buyBtn.Hide();
	}
	
	/// <summary>
	/// Called right after a purchase: removes the selected car's overlays and turns the buy button
	/// into a select button that equips it.
	/// </summary>
	public void UpdateLock()
	{
		_mask[selectedCarIndex].gameObject.SetActiveRecursively(false);
		_lock[selectedCarIndex].gameObject.SetActiveRecursively(false);
		
		nextBtnState.SetToNext();
		buyBtn.SetToSelect();
		buyBtn.self.touchClick = delegate(TouchWrapper w) {
            SelectCar((CarsData.CarType)selectedCarIndex);
            UpdateAttribute(selectedCarIndex, true);
            return true;
        };
	}
	
	private void Update()
	{
		// Momentum decays by 20 per second, independent of frame rate.
		float step = Time.deltaTime * 20.0f;
		
		if(_autoRotate)
		{
			if(_movingV > 0.0f)
			{
				// Each branch stops at zero instead of overshooting, so _movingV reaches exactly 0
				// and the check below can end the spin.
				_movingV = _movingV - step >= 0.0f ? _movingV - step : 0.0f;
			}
			else if(_movingV < 0.0f)
			{
				_movingV = _movingV + step <= 0.0f ? _movingV + step : 0.0f;
			}
			
			// Values within ±1 still decay but no longer turn the car.
			if(_movingV > 1.0f || _movingV < -1.0f)
			{
				showCar[selectedCarIndex].transform.Rotate(0.0f, _movingV / 4.0f, 0.0f);
			}
			
			if(_movingV == 0.0f)
			{
				_autoRotate = false;
			}
		}
		
		// show light
		if(firstCar.position.x < -514.5f)
		{
			// The left light is on while the first car is scrolled past x -514.5 and the right
			// light while the last car is past 265.5; the flags make SetActive run only when the
			// state changes.
			if(!isLightLeft)
			{
				lightLeft.SetActive(true);
				isLightLeft = true;
			}
		}
		else
		{
			if(isLightLeft)
			{
				lightLeft.SetActive(false);
				isLightLeft = false;
			}
		}
		
		if(lastCar.position.x > 265.5f)
		{
			if(!isLightRight)
			{
				lightRight.SetActive(true);
				isLightRight = true;
			}
		}
		else
		{
			if(isLightRight)
			{
				lightRight.SetActive(false);
				isLightRight = false;
			}
		}

		// Escape first closes the offer wall if it is open and does nothing else that frame;
		// otherwise it navigates like the back button.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
		    if(SingletonMonoBehaviour<OfferWallPanel>.instance.gameObject.activeSelf){
		        SingletonMonoBehaviour<OfferWallPanel>.instance.Hide();
                return;
            }
		    
            if(UIController.state == UIController.UIState.Factory)
            {
                if(CheckHasSaleCar(delegate() {
                    UIController.LoadToFirstMenu();
                })){
                }else{
                    UIController.LoadToFirstMenu();
                }
            }
            else if(UIController.state == UIController.UIState.Equip)
            {
                UIController.HideEquipMenu();
            }
            else if(UIController.state == UIController.UIState.GunShop)
            {
                UIController.HideGunShop();
            }
			
			SingletonMonoBehaviour<UISound>.instance.Play("common_button");
		}
	}
}
