/*
 * Coordinates the menu pages. Static Load methods record the target page in state and
 * firstShowPage and then load a scene; Start opens Factory or Equip when the new scene's
 * controller starts. Static Show and Hide methods reach the controller through instance(), forward
 * to the page delegates and update state, several of them behind a Mask fade. Every frame, Update
 * completes skill upgrades whose finish time has passed. Data is saved on destroy and whenever the
 * app loses focus.
 */
using UnityEngine;
using System;

public class UIController : MonoBehaviour {
    public enum UIState
    {
        None = -1,
        Main = 0,
        Factory = 1,
        Equip = 2,
        GunShop = 3,
        Upgrade = 4,
        Achievement = 5,
        Shop = 6,
        LevelSelect = 7
    };

    public GameObject factoryMenu;

    public GameObject equipMenu;

    public GameObject gunShopMenu;
	
	public LevelSelectPage levelSelectPage;

    public GameObject buyMenu;

    public GameObject confirmMenu;

    public GameObject mask;

	public FloatCost floatTip;
	
    /// <summary>
    /// Both fields are static, so they outlive scene loads: a Load method sets them before loading,
    /// and the next Start reads firstShowPage. state also gates the upgrade dialog in Update.
    /// </summary>
    public static UIState state = UIState.Main;
    public static UIState firstShowPage = UIState.Main;
	
    static private UIController _instance = null;

	[ContextMenu("Test Pref Clear")]
	public void TestClearPref()
	{
		PlayerPrefs.DeleteAll();
	}
	
    /// <summary>
    /// Searches for the controller on first use and caches it. OnDestroy clears the cache, so a
    /// later scene's controller is found afresh instead of a destroyed one being returned.
    /// </summary>
    static public UIController instance()
    {
        if (_instance == null)
        {
            _instance = (UIController)FindObjectOfType(typeof(UIController));
        }

        return _instance;
    }

    void Awake()
    {
        gameObject.SetActiveRecursively(true);				// enable all children
        gameObject.SetActiveRecursively(false);				// disable all children (prevent children awake not call)
        gameObject.active = true;							// enable this                 (prevent this no-active)
		
		mask.SetActiveRecursively(true);
		
		// Time scale persists across scenes, so it is reset here in case an earlier scene slowed
		// or paused time.
		Time.timeScale = 1;
    }

    void Start()
    {
	
        // Main needs no action, and unlisted values such as GunShop open nothing here.
        switch(firstShowPage)
        {
            case UIState.Main:
                break;

            case UIState.Factory:
                ShowFactroyMenu();
                break;

            case UIState.Equip:
                FirstShowEquipMenu();
                break;
        }

		SomeCallBacks.CheckPayItems();
		SomeCallBacks.CheckVirualCash();
    }
	
	void OnDestroy()
	{
		Global.SaveAllData();
		_instance = null;
	}

    static public void LoadToFactoryMenu()
    {
        firstShowPage = UIState.Factory;
        state = UIState.Factory;
        FactoryTouchEventDelegate.autoShowWhenStart = true;
        SimpleLoading.LoadTo("menu");
    }

    static public void LoadToFirstMenu()
    {
        state = UIState.Main;
        MenuBootStrap.hidenFisrt = false;
        SimpleLoading.LoadTo("firstMenu");
    }

    static public void LoadToAchievement(string from)
    {
        state = UIState.Achievement;
		AchievementTouchEventDelegate.from = from;
        SimpleLoading.LoadTo("achievement");
    }

    static public void LoadToUpgrade()
    {
        state = UIState.Upgrade;
        SimpleLoading.LoadTo("upgrade");
    }


    static public void LoadToEquipmenuFromGame()
    {
        state = UIState.Equip;
        firstShowPage = UIState.Equip;
        Loading.LoadTo("menu");
        FactoryTouchEventDelegate.autoShowWhenStart = false;
    }

    static public void LoadToEquipmenuFromAchievement()
    {
        state = UIState.Equip;
        firstShowPage = UIState.Equip;
        SimpleLoading.LoadTo("menu");
        FactoryTouchEventDelegate.autoShowWhenStart = false;
    }
    
    static public void LoadToGame()
    {
        Loading.LoadTo("game");
    }

    /// <summary>
    /// Start calls this with the defaults: fromMenu true, selectedCar -1 and recommand false.
    /// </summary>
    static private void ShowFactroyMenu(bool fromMenu = true, int selectedCar = -1, bool recommand = false)
    {
        instance().factoryMenu.GetComponent<FactoryTouchEventDelegate>().Show(fromMenu, selectedCar, recommand);
        state = UIState.Factory;
    }


    static public void ShowEquipMenu()
    {
        instance().equipMenu.GetComponent<EquipTouchEventDelegate>().Show();
        state = UIState.Equip;
    }
    
    static public void HideLevelSelectPage()
    {
        instance().levelSelectPage.Hide();
    }

    static public void HideEquipMenu(int selectedCar = -1)
    {
        // The factory opens only in the Hide callback, with fromMenu false and the caller's car,
        // so it follows the equip menu's closing.
        instance().equipMenu.GetComponent<EquipTouchEventDelegate>().Hide(
            () => {
                ShowFactroyMenu(false, selectedCar);
            });
    }
	
	
	static public void HideEquipMenuToLevelSelect()
	{
		// Pages switch and state changes inside the fade callback, so state keeps its old value
		// until FadeOut invokes it.
		SingletonMonoBehaviour<Mask>.instance.FadeOut(()=>{
			
			instance().equipMenu.SetActive(false);
			instance().factoryMenu.SetActive(false);
			
			instance().levelSelectPage.Show();
			state = UIState.LevelSelect;
		},true);
	}

	static public void HideGunShopToLevelSelect()
	{
		SingletonMonoBehaviour<Mask>.instance.FadeOut(()=>{
			
			instance().equipMenu.SetActive(false);
			instance().factoryMenu.SetActive(false);
			instance().gunShopMenu.SetActive(false);
			instance().levelSelectPage.Show();
			state = UIState.LevelSelect;
		},true);
	}
	
    static public void HideLevelSelectPageToEquipMenu()
    {
		SingletonMonoBehaviour<Mask>.instance.FadeOut(()=>{
			HideLevelSelectPage();
			FirstShowEquipMenu();
		},true);
    }

    static public void FirstShowEquipMenu()
    {
		
        instance().equipMenu.GetComponent<EquipTouchEventDelegate>().FirstShow();
        state = UIState.Equip;
    }

    static public void ShowGunShop(
        int page, 
        GunData.GunType focusedGun = GunData.GunType.GUN_INDEX_P99,
		int recommand = -1)
    {
        instance().gunShopMenu.GetComponent<GunShopTouchEventDelegate>().Show(page, focusedGun, recommand);
        // The equip menu is focused on the same page, so both menus match.
        instance().equipMenu.GetComponent<EquipTouchEventDelegate>().FocusAt(page);
        state = UIState.GunShop;
    }

    static public void HideGunShop()
    {
        // state falls back to Equip only when Hide reports true; otherwise it stays unchanged.
        if (instance().gunShopMenu.GetComponent<GunShopTouchEventDelegate>().Hide())
        {
            state = UIState.Equip;
        }
    }

	
    #region buy
    static public void ShowBuyMenu(int page, int price)
    {
        instance().buyMenu.GetComponent<BuyTouchEventDelegate>().Show(page, price);
    }
    #endregion

    void Update() {
        // Polls all 8 skill slots each frame, so the bound must match the lengths of isUpgrading
        // and upgradeFinishTime. A finished upgrade raises the level and records the tip. The
        // dialog appears at once only on the Equip page; otherwise only the flags are set.
        for (int i = 0; i < 8; i++) {
            if (TopGunData.isUpgrading[i] && DateTime.Now >= TopGunData.upgradeFinishTime[i]) {
                TopGunData.IncreaseLevel((TopGunData.SkillType)i);
                TopGunData.hasUpgradeTip = true;
                TopGunData.tipType = (TopGunData.SkillType)i;
                
                if (state == UIState.Equip) {
	                SingletonMonoBehaviour<ConfirmDialogCtrl>.instance.ShowUpgradeTip();  
                }
            }
        }
    }

    void OnApplicationFocus(bool focus) {
        // Saves whenever the app loses focus, not only when the controller is destroyed.
        if (!focus)
            Global.SaveAllData();
    }
}
