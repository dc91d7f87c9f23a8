/*
 * Runs the upgrade screen. Awake wires the back, free-diamond, add and skill-tile buttons, and
 * Show builds the screen. Each Update spins the visible gun model, refreshes the countdown and
 * progress bar for the selected skill, and lets every tile check its own timer. forcedIndex holds
 * the selected skill and is shared by tile clicks, Update and the board. OnUpgradeFinish is the
 * completion path for timers and finish-now: it raises the level, unlocks tiles whose state
 * changed, swaps gun models and rushes the bar before redrawing the board.
 */
using UnityEngine;

public class UpgradeTouchEventDelegate : SingletonMonoBehaviour<UpgradeTouchEventDelegate>
{
    public GameObject upgradeMenu;
    public TextSprite hour;
    public TextSprite minute;
    public TextSprite second;

    public Sprite backBtn;
    public Sprite freeDiamondBtn;
    public Sprite freeDiamondPress;

    public Sprite dockLight;
    public UpgradeProcessBar processBar;

    public MissionText missionText;
    public TextSprite meritoriousValue;
    public TextSprite goldValue;
    public GameObject topGun01;
    public GameObject topGun02;
    public GameObject topGun03;

    public GameObject freeGloryText;
	
	/// <summary>
	/// The selected skill, defaulting to the dock. It indexes skillItems and TopGunData's arrays,
	/// so it must stay within 0 to 7.
	/// </summary>
	public int forcedIndex = (int)TopGunData.SkillType.TYPE_DOCK;

    public UpgradeBoard upgradeBoard;
    public UpgradeSkillItem[] skillItems;
	
    public Sprite addBtn;
	
    public ShopTouchEventDelegate shop;

    private void Awake()
    {
        instance.InitFreeDiamondTouchEvent();
        InitBackTouchEvent();
        InitSkillTouchEvent();
        initAddBtn();
    }
    private void Start()
    {
        Show();
        SomeCallBacks.CheckPayItems();
        SomeCallBacks.CheckVirualCash();    
    }
    private void InitFreeDiamondTouchEvent()
    {
        // These handlers are added with +=, so they stack on any already attached to the sprite;
        // Awake runs this once.
        freeDiamondBtn.touchDown += wrapper =>
        {
            freeDiamondPress.gameObject.SetActiveRecursively(true);
            return true;
        };

        freeDiamondBtn.touchUp += wrapper =>
        {
            freeDiamondPress.gameObject.SetActiveRecursively(false);
            return true;
        };

        freeDiamondBtn.touchClick += wrapper =>
        {
            UISound.instance.Play("common_button");
            DataAnalysis.OpenOfferWallSelect("upgrade");
            OfferWallPanel.instance.Show();
            return true;
        };
    }
    private void InitBackTouchEvent()
    {
        backBtn.touchDown += wrapper =>
        {
            backBtn.SetImage(menu.R.common_back_press);
            return true;
        };
        backBtn.touchUp += wrapper =>
        {
            backBtn.SetImage(menu.R.common_back);
            return true;
        };
        backBtn.touchClick += wrapper =>
        {
            UIController.LoadToFactoryMenu();
            UISound.instance.Play("common_button");
            return true;
        };
    }

    private void initAddBtn()
    {
        addBtn.touchDown = w =>
        {
            addBtn.SetImage(menu.R.common_add_press);
            return true;
        };
        addBtn.touchUp = w =>
        {
            addBtn.SetImage(menu.R.common_add);
            return true;
        };
        addBtn.touchClick = w =>
        {
            shop.Show();
            return true;
        };
    }

    private void InitSkillTouchEvent()
    {
        // Exactly eight tiles are wired, so skillItems needs at least eight entries. index copies
        // i so that each lambda keeps its own tile number instead of sharing the loop variable.
        for (int i = 0; i < 8; i++)
        {
            int index = i;

            skillItems[index].background.touchClick += wrapper =>
            {
                // The previous tile is deselected before the new one is selected. Clicking the
                // tile that is already selected therefore leaves it selected.
                skillItems[forcedIndex].selected = false;
                skillItems[index].selected = true;
                forcedIndex = index;
				
                upgradeBoard.ShowSkill((TopGunData.SkillType)forcedIndex);
                UISound.instance.Play("upgrade_click");
				
                // The bar is zeroed for idle skills; for an upgrading skill, Update sets the bar
                // on the next frame.
                if (!TopGunData.isUpgrading[index])
                {
                    processBar.percent = 0;
                }
				
                return true;
            };
        }
		
    }


    public void UpdateProfile()
    {

        if (Global.gameMode == GameMode.ENDLESS)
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

    public void Show()
    {
        upgradeMenu.SetActiveRecursively(true);
		
        for (int i = 0; i < 8; i++)
        {
            skillItems[i].Prepare();
        }
        // Prepare hides every focus light, so the selection is applied again afterwards.
        skillItems[forcedIndex].selected = true;

           freeDiamondPress.gameObject.SetActiveRecursively(false);

        // The chain below only hides models. Levels 0 to 3 can leave only topGun01 visible, 4 to 6
        // only topGun02, and 7 and up only topGun03; level 0 also hides topGun01.
        if (TopGunData.DockLevel == 0)
        {
            topGun01.SetActiveRecursively(false);
            topGun02.SetActiveRecursively(false);
            topGun03.SetActiveRecursively(false);
        }

        if (TopGunData.DockLevel < 4)
        {
            topGun02.SetActiveRecursively(false);
            topGun03.SetActiveRecursively(false);
        }
        else if (TopGunData.DockLevel < 7)
        {
            topGun01.SetActiveRecursively(false);
            topGun03.SetActiveRecursively(false);
        }
        else
        {
            topGun01.SetActiveRecursively(false);
            topGun02.SetActiveRecursively(false);
        }
        UpdateProfile();
        upgradeBoard.ShowSkill((TopGunData.SkillType)forcedIndex);
		
        freeGloryText.GetComponent<FreeGloryText>().Show();
        processBar.Prepare();
    }

    public void OnUpgradeFinish(int index)
    {
        // Unlock states are saved before the level rises so that changed skills can be detected.
        // For example, if the new level flips skill 3 from locked to unlocked, only history[3]
        // differs, and only tile 3 plays its unlock.
        bool[] history = new bool[8];
        for (int i = 0; i < 8; i++)
        {
            history[i] = TopGunData.isSkillUnlocked((TopGunData.SkillType)i);
        }

        TopGunData.IncreaseLevel((TopGunData.SkillType)index);
		
        for (int i = 0; i < 8; i++)
        {
            if (history[i] != TopGunData.isSkillUnlocked((TopGunData.SkillType)i))
            {
                OnSkillUnlock(i);
            }
        }
        
        skillItems[index].FinishUpgrade();
        UISound.instance.Play("upgrade_finish_now1");

        // Models are swapped only on reaching exactly levels 1, 4 and 7, which match the bands
        // used in Show and Update.
        if (index == (int) TopGunData.SkillType.TYPE_DOCK)
        {
            if (TopGunData.DockLevel == 1)
            {
                topGun01.SetActiveRecursively(true);
            }
            else if (TopGunData.DockLevel == 4)
            {
                topGun01.SetActiveRecursively(false);
                topGun02.SetActiveRecursively(true);
            }
            else if (TopGunData.DockLevel == 7)
            {
                topGun02.SetActiveRecursively(false);
                topGun03.SetActiveRecursively(true);
            }
        }
        // The board button is disabled while the bar rushes to full, about half a second from
        // empty. The callback re-enables it and redraws the board for the finished skill.
        upgradeBoard.upgradeBtn.isTouchAble = false;
        processBar.RushToFinish(delegate()
        {
            LevelUpEff.instance.Show((TopGunData.SkillType)index);
            upgradeBoard.upgradeBtn.isTouchAble = true;
            upgradeBoard.ShowSkill((TopGunData.SkillType)index);
        });

    }

    public void OnSkillUnlock(int index)
    {
        skillItems[index].Unlock();
    }
    private void Update()
    {
        // Spins the model for the current dock band at 30 degrees per second about the Y axis.
        if (TopGunData.DockLevel < 4)
        {
            topGun01.transform.Rotate(0, Time.deltaTime * 30, 0);
        }
        else if (TopGunData.DockLevel < 7)
        {
            topGun02.transform.Rotate(0, Time.deltaTime * 30, 0);
        }
        else
        {
            topGun03.transform.Rotate(0, Time.deltaTime * 30, 0);
        }
        if (TopGunData.isUpgrading[forcedIndex])
        {

            System.TimeSpan offset = TopGunData.upgradeFinishTime[forcedIndex] - System.DateTime.Now;
            // Each label is rewritten only when its parsed value differs, with a leading zero
            // below 10: 1 h 5 m 9 s shows 01, 05, 09. int.Parse throws unless the labels hold
            // integer text.
            if (offset.Hours != int.Parse(hour.Text))
            {
                if (offset.Hours < 10)
                {
                    hour.Text = "0" + offset.Hours;
                }
                else
                {
                    hour.Text = offset.Hours.ToString();
                }
            }
            if (offset.Minutes != int.Parse(minute.Text))
            {
                if (offset.Minutes < 10)
                {
                    minute.Text = "0" + offset.Minutes;
                }
                else
                {
                    minute.Text = offset.Minutes.ToString();
                }
            }
            if (offset.Seconds != int.Parse(second.Text))
            {
                if (offset.Seconds < 10)
                {
                    second.Text = "0" + offset.Seconds;
                }
                else
                {
                    second.Text = offset.Seconds.ToString();
                }
            }


            // Progress is truncated to a whole percent before it reaches the bar. A total of 3600
            // s with 900 s left gives (1 - 0.25) * 100 = 75, which is set as 0.75.
            int percent = (int)((1 - offset.TotalSeconds / TopGunData.GetUpgradeTime((TopGunData.SkillType)forcedIndex)) * 100);
            processBar.percent = percent / 100.0f;


        }
        else
        {
            // When idle, the labels are reset to 00 only if they differ, which keeps parseable
            // text in place for when an upgrade starts.
            if (hour.Text != "00")
            {
                hour.Text = "00";
            }
            if (minute.Text != "00")
            {
                minute.Text = "00";
            }
            if (second.Text != "00")
            {
                second.Text = "00";
            }
        }

        // Every tile checks its own timer, so upgrades on skills that are not selected still
        // finish.
        for (int i = 0; i < 8; i++)
        {
            skillItems[i].UpdateUpgrading();
        }

    }
    /// <summary>
    /// Saves all global data as the screen is torn down, after the base cleanup.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        Global.SaveAllData();
    }


}
