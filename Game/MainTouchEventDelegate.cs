/*
 * Runs the main menu. Awake wires touch-down, touch-up and click handlers onto five button
 * sprites. Show brings the menu back by hiding the press overlays, playing the entry animations,
 * refreshing the endless button's lock state and showing the achievement cup. The mode and
 * achievement buttons fade out through Mask, then deactivate this object and load the next menu,
 * so Show must be called to return. Start checks pay items and virtual cash, OnDestroy saves all
 * data, and pressing Escape opens the exit dialog or quits.
 */
using UnityEngine;

public class MainTouchEventDelegate : MonoBehaviour
{
    public Sprite endlessModeBtn;
    public Sprite taskModeBtn;
    public Sprite achievementBtn;
    public Sprite quitBtn;
    public Sprite shopBtn;
    public Sprite ShopText;

    public Sprite endlessModePress;
    public Sprite taskModePress;
    public Sprite achievementPress;
    public Sprite quitPress;

    public GameObject achievementCup;

    /// <summary>
    /// Used by Update when Escape is pressed; if its Show returns false, the app quits.
    /// </summary>
    public FTExitDialogAdLandscape exitDialog;

	// Use this for initialization
	void Awake ()
    {
        // Handlers are added with +=, so each Init method must run only once, or every touch would
        // fire duplicate handlers.
        InitEndlessTouchEvent();
        InitTaskTouchEvent();
        InitAchievementTouchEvent();
        InitQuitTouchEvent();
        InitShopTouchEvent();
        
	}

    void OnApplicationFocus(bool focus)
    {
        Debug.Log("application focus:" + focus);
    }

    void Start()
    {
        Debug.Log("start");
        SomeCallBacks.CheckPayItems();
        SomeCallBacks.CheckVirualCash();
    }

    void OnDestroy()
    {
        // Saves all global data whenever this menu object is destroyed.
        Global.SaveAllData();
    }

    #region five button's touch delegate
    void InitEndlessTouchEvent()
    {

        // Each handler returns true. The press overlay is shown on touch-down and hidden on
        // touch-up, which gives pressed feedback without swapping the button image.
        endlessModeBtn.touchDown += (wrapper) =>
        {
            endlessModePress.gameObject.SetActive(true);
            return true;
        };
        endlessModeBtn.touchUp += (wrapper) =>
        {
            endlessModePress.gameObject.SetActive(false);
            return true;
        };
        endlessModeBtn.touchClick += (wrapper) =>
        {

            endlessModePress.gameObject.SetActive(false);
            
            // Deactivation and the scene load wait for the fade callback, so the menu stays active
            // until the mask has finished fading.
            Mask.instance.FadeOut(() =>
            {
                this.gameObject.SetActive(false);
                UIController.LoadToFactoryMenu();
            });
            UISound.instance.Play("common_button");
            // The mode is set right away, before the fade callback runs, so it is already ENDLESS
            // when the factory menu loads.
            Global.gameMode = GameMode.ENDLESS;

            return true;
        };
    }
    void InitTaskTouchEvent()
    {
        taskModeBtn.touchDown += (wrapper) =>
        {
            taskModePress.gameObject.SetActive(true);
            return true;
        };
        taskModeBtn.touchUp += (wrapper) =>
        {
            taskModePress.gameObject.SetActive(false);
            return true;
        };
        taskModeBtn.touchClick += (wrapper) =>
        {
            Mask.instance.FadeOut(() =>
            {
                this.gameObject.SetActive(false);
                UIController.LoadToFactoryMenu();
            });
            UISound.instance.Play("common_button");

            // As with endless mode, MISSION is stored before the deferred load in the fade
            // callback.
            Global.gameMode = GameMode.MISSION;

            return true;
        };
    }

    void InitAchievementTouchEvent()
    {
        achievementBtn.touchDown += (wrapper) =>
        {
            achievementPress.gameObject.SetActive(true);
            return true;
        };
        achievementBtn.touchUp += (wrapper) =>
        {
            achievementPress.gameObject.SetActive(false);
            return true;
        };
        achievementBtn.touchClick += (wrapper) =>
        {
            Mask.instance.FadeOut(() =>
            {
                this.gameObject.SetActive(false);
                UIController.LoadToAchievement("menu");
            });
            UISound.instance.Play("common_button");
            return true;
        };
    }
    void InitQuitTouchEvent()
    {
        quitBtn.touchDown += (wrapper) =>
        {
            quitPress.gameObject.SetActive(true);
            return true;
        };
        quitBtn.touchUp += (wrapper) =>
        {
            quitPress.gameObject.SetActive(false);
            return true;
        };
        quitBtn.touchClick += (wrapper) =>
        {
            Application.Quit();
            UISound.instance.Play("common_button");
            return true;
        };
    }

    void InitShopTouchEvent()
    {
        shopBtn.touchDown += (wrapper) =>
        {
            // Unlike the other buttons, the shop button has no press overlay; it swaps images by
            // name, and its text sprite is swapped along with it.
            shopBtn.SetImage("main_shop_press");
            ShopText.SetImage("main_shop_text_press");

            return true;
        };
        shopBtn.touchUp += (wrapper) =>
        {
            shopBtn.SetImage("main_shop");
            ShopText.SetImage("main_shop_text");
            return true;
        };
        shopBtn.touchClick += (wrapper) =>
        {
            // Images are reset on click as well as on touch-up. The shop singleton is then shown
            // without fading out or deactivating this menu.
            shopBtn.SetImage("main_shop");
            ShopText.SetImage("main_shop_text");
            SingletonMonoBehaviour<ShopTouchEventDelegate>.instance.Show();

            UISound.instance.Play("common_button");
            return true;
        };
    }

    #endregion
    /// <summary>
    /// Clears all four press overlays, so the menu reappears unpressed whatever state it was left
    /// in.
    /// </summary>
    public void Show()
    {
        this.gameObject.SetActive(true);
        endlessModePress.gameObject.SetActive(false);
        taskModePress.gameObject.SetActive(false);
        achievementPress.gameObject.SetActive(false);
        quitPress.gameObject.SetActive(false);

        endlessModeBtn.animation.Play("TaskBtnShow");
        taskModeBtn.animation.Play("EndlessBtnShow");
        achievementBtn.animation.Play("AchievementBtnShow");
        quitBtn.animation.Play("QuitBtnShow");

        this.animation.Play("MainShow");
        
        // Endless mode stays locked while the current mission index is 0: the button ignores
        // touches and its Text child turns opaque black. Any other index enables it again with
        // white text.
        if (MissionData.CurrentMissionIndex == 0)
        {
            endlessModeBtn.isTouchAble = false;
            endlessModeBtn.transform.Find("Text").GetComponent<Sprite>().color = new Color(0f, 0f, 0f, 1f);
        }
        else
        {
            endlessModeBtn.isTouchAble = true;
            endlessModeBtn.transform.Find("Text").GetComponent<Sprite>().color = Color.white;
        }


        achievementCup.SetActive(AchievementData.hasAchievementDone);
        // Sets Time.timeScale back to 1, so the menu runs at normal speed even if time was scaled
        // before Show.
        Time.timeScale = 1;
    }

    public void OnShowEnd()
    {
    }

    private void Update()
    {
        // && short-circuits, so exitDialog.Show runs only on a frame when Escape goes down, and
        // the app quits only if Show returns false.
        if (Input.GetKeyDown(KeyCode.Escape) && !exitDialog.Show())
        {
                Application.Quit();
        }
    }
}
