/*
 * Drives the detail panel for the selected skill on the upgrade screen. ShowSkill stores the skill
 * in _currentIndex, then refreshes the action button, the name and description images, the cost
 * display, the dock panel and the property panel. The button has two modes: the upgrade mode
 * spends gold and glory through a confirm dialog, starts a timed upgrade in TopGunData and
 * switches to the finish-now mode, which spends glory to complete the upgrade at once through
 * upgradeCtrl. The touch handlers read _currentIndex when they fire, not when they are installed.
 */
using UnityEngine;

public class UpgradeBoard : MonoBehaviour
{
    /// <summary>
    /// The selected skill as the int value of TopGunData.SkillType. It indexes the two image-name
    /// arrays and TopGunData's per-skill arrays, so it must stay within the eight entries listed
    /// below or lookups throw.
    /// </summary>
    private int _currentIndex;

    public Sprite upgradeBtn;
    public Sprite buttonLabel;
    public Sprite skillName;
    public Sprite description;
    public Sprite upgradeCostIcon;
    public TextSprite upgradeCostValue;
    public UpgradeTouchEventDelegate upgradeCtrl;
    public UpgradePropCtrl propCtrl;
    public UpgradeDockNeed dockNeed;
    /// <summary>
    /// Title image names, looked up by _currentIndex, so their order has to follow the SkillType
    /// numbering.
    /// </summary>
    private string[] _skillTextPic = { "upgrade_dock_text",
										"upgrade_power_text",
										"upgrade_fire_text",
										"upgrade_cool_text",
										"upgrade_burn_text",
										"upgrade_electric_shock_text",
										"upgrade_head_shot_text",
										"upgrade_thorn_text"};		
	
	/// <summary>
	/// Description image names, indexed the same way as _skillTextPic.
	/// </summary>
	private string[] _skillDescriptionPic = { "upgrade_dock_description_text",
										"upgrade_power_description_text",
										"upgrade_fire_description_text",
										"upgrade_cool_description_text",
										"upgrade_burn_description_text",
										"upgrade_electric_shock_description_text",
										"upgrade_head_shot_description_text",
										"upgrade_thorn_description_text"};
	
    /// <summary>
    /// Sets up the button for starting an upgrade. It is touchable only when the skill is unlocked
    /// and below max level; otherwise it shows the locked image. Handlers are assigned with =, so
    /// they replace the finish-now handlers left from the other mode.
    /// </summary>
    private void MakeToUpgradeBtn()
    {       
        buttonLabel.SetImage(upgrade.R.upgrade_upgrade_text);
        if (TopGunData.isSkillUnlocked((TopGunData.SkillType)_currentIndex) && !TopGunData.isSkillLevelMax((TopGunData.SkillType)_currentIndex))
        {
            upgradeBtn.isTouchAble = true;
            upgradeBtn.SetImage(upgrade.R.upgrade_finish_now);
            DelegateTouch onTouchDown = delegate(TouchWrapper wrapper)
            {
                upgradeBtn.SetImage(upgrade.R.upgrade_finish_now_press);        
                return true;
            };
            upgradeBtn.touchDown = onTouchDown;
			
            DelegateTouch onTouchUp = delegate(TouchWrapper wrapper)
            {
                upgradeBtn.SetImage(upgrade.R.upgrade_finish_now);
                return true;
            };
            upgradeBtn.touchUp = onTouchUp;

            // Costs are read at click time and captured by the confirm callback, so the checks and
            // the deduction use the same numbers.
            DelegateTouch onTouchClick = delegate(TouchWrapper wrapper)
            {
                int gold = TopGunData.GetUpgradeCostGold((TopGunData.SkillType)_currentIndex);
                int glory = TopGunData.GetUpgradeCostGlory((TopGunData.SkillType)_currentIndex);

                ConfirmDialogCtrl.instance.ShowUpgrade(gold, glory, delegate()
                {
                    // Gold is checked before glory, so when both are short only the gold message
                    // appears. Nothing is deducted unless both checks pass.
                    if (Profile.gold < gold)
                    {
                        ConfirmDialogCtrl.instance.ShowNoEnoughGold();
                    }
                    else if (Profile.meritorious < glory)
                    {
                        ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
                    }
                    else
                    {
                        Profile.gold -= gold;
                        Profile.meritorious -= glory;
                        // The finish time is absolute wall-clock time: a GetUpgradeTime of 3600
                        // stores now plus one hour. The delegate's Update and
                        // UpgradeSkillItem.UpdateUpgrading compare against it every frame.
                        TopGunData.upgradeFinishTime[_currentIndex] = System.DateTime.Now.AddSeconds(TopGunData.GetUpgradeTime((TopGunData.SkillType)_currentIndex));
                        TopGunData.isUpgrading[_currentIndex] = true;
                        // Switching to finish-now mode at once stops a second tap from starting
                        // the same upgrade again.
                        MakeToFinishedBtn();
                    
                        upgradeCtrl.UpdateProfile();
                        // The level logged is the current one; the level is raised later, in
                        // OnUpgradeFinish.
                        DataAnalysis.UpgradeLaserGun((TopGunData.SkillType)_currentIndex,TopGunData.GetLevel((TopGunData.SkillType)_currentIndex));
                    }
                
                });

                return true;
            };
            upgradeBtn.touchClick = onTouchClick;
		}
        else
        {
            upgradeBtn.SetImage(upgrade.R.upgrade_finish_now_lock);
            upgradeBtn.isTouchAble = false;
        }
    }

    /// <summary>
    /// Sets up the button for paying glory to end the running upgrade at once. Its label changes,
    /// but the button images are the same ones the upgrade mode uses.
    /// </summary>
    public void MakeToFinishedBtn()
    {
        buttonLabel.SetImage(upgrade.R.upgrade_finish_now_text);
        upgradeBtn.isTouchAble = true;
        upgradeBtn.SetImage(upgrade.R.upgrade_finish_now);
        DelegateTouch onTouchDown = delegate(TouchWrapper w)
        {
            upgradeBtn.SetImage(upgrade.R.upgrade_finish_now_press);
            return true;
        };
        upgradeBtn.touchDown = onTouchDown;
        upgradeBtn.touchUp = delegate(TouchWrapper w)
        {
            upgradeBtn.SetImage(upgrade.R.upgrade_finish_now);
            return true;
        };
		
        // The glory cost is read at click time. The sound plays when the dialog opens, before the
        // player confirms.
        DelegateTouch onTouchClick = delegate(TouchWrapper w)
        {
            int gloryCost = TopGunData.GetFinishNowCostGlory((TopGunData.SkillType)_currentIndex);
            ConfirmDialogCtrl.instance.ShowFinishNow(gloryCost, delegate()
            {
                if(Profile.meritorious < gloryCost)
                {
                    // Hides the finish-now dialog first; the upgrade path shows its shortage
                    // message without hiding.
                    ConfirmDialogCtrl.instance.Hide();
                    ConfirmDialogCtrl.instance.ShowNoEnoughGlory();
                }
                else
                {
                    // The level is captured before OnUpgradeFinish raises it, so analytics
                    // receives the level from before finishing.
                    int level = TopGunData.GetLevel((TopGunData.SkillType)_currentIndex);
                    
					Profile.meritorious -= gloryCost;
                    upgradeCtrl.OnUpgradeFinish(_currentIndex);
                    upgradeCtrl.UpdateProfile();
                    // Rebuilds the button from the state that TopGunData.isUpgrading holds after
                    // the finish.
                    UpdateBtn();

                    DataAnalysis.FinisheNow((TopGunData.SkillType)_currentIndex, level);

                }
            });
            UISound.instance.Play("upgrade_finish1");
            return true;
        };
        upgradeBtn.touchClick = onTouchClick;
    }

    /// <summary>
    /// Chooses the button mode from TopGunData.isUpgrading for the current skill.
    /// </summary>
    private void UpdateBtn()
    {
        if (TopGunData.isUpgrading[_currentIndex])
        {
            MakeToFinishedBtn();
        }
        else
        {
            MakeToUpgradeBtn();
        }
    }

    /// <summary>
    /// Each image is placed at a fixed local position right after it is swapped.
    /// </summary>
    private void UpdateDes()
    {
        skillName.SetImage(_skillTextPic[_currentIndex]);
        skillName.SetLocalLM(-300, 21);
        description.SetImage(_skillDescriptionPic[_currentIndex]);
        description.SetLocalLM(-300, -34);

    }

    /// <summary>
    /// Shows only one cost: glory when the glory cost is above zero, otherwise gold. For example,
    /// gold 500 with glory 20 shows the glory icon at 0.6 scale and blue digits "20"; gold 500 with
    /// glory 0 shows the gold icon at full scale and golden digits "500".
    /// </summary>
    private void UpdateCost()
    {
        TopGunData.SkillType type = (TopGunData.SkillType)_currentIndex;
        int gold = TopGunData.GetUpgradeCostGold(type);
        int glory = TopGunData.GetUpgradeCostGlory(type);
        if(glory > 0)
        {
            upgradeCostIcon.SetImage(menu.R.common_meritorious_icon);
            upgradeCostIcon.GetComponent<RectMesh>().ScaleFactor = new Vector2(0.6f,0.6f);
            upgradeCostValue.prefix = "num_blue";
            upgradeCostValue.Text = glory + "";
        }
        else
        {
            upgradeCostIcon.SetImage(menu.R.common_gold_icon);
            upgradeCostIcon.GetComponent<RectMesh>().ScaleFactor = Vector2.one;
            upgradeCostValue.prefix = "num_golden";
            upgradeCostValue.Text = gold + "";
        }
    }

    private void UpdateDockNeed()
    {
    }

    /// <summary>
    /// Setting this only changes the index; nothing on the board is redrawn until ShowSkill runs.
    /// </summary>
    public int currentIndex
    {
        get { return _currentIndex; }
        set { _currentIndex = value; }
    }
	
	
    /// <summary>
    /// The index must be set first, because every refresh method below reads it.
    /// </summary>
    public void ShowSkill(TopGunData.SkillType type)
    {	
        _currentIndex = (int)type;
        UpdateBtn();
        UpdateDes();
        UpdateCost();
		
		// These two panels take the enum directly rather than reading the stored index.
		dockNeed.SetToType(type);
		propCtrl.SetTo(type);
    }
}
