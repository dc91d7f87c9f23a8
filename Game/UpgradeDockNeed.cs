/*
 * Controls the panel shown above a skill's details. For the dock skill it shows an equip toggle
 * bound to TopGunData.isOn; for a locked skill it shows the required level; otherwise it hides
 * both. Awake wires the toggle once, and SetToType chooses the mode each time a skill is shown.
 */
using UnityEngine;

public class UpgradeDockNeed : MonoBehaviour
{

    public TextSprite levelText;
    public Sprite button;
    public Sprite buttonLabel;

    private void Awake()
    {
        button.isTouchAble = true;
        button.touchDown = delegate(TouchWrapper w)
        {
            button.SetImage(upgrade.R.upgrade_btn_press);
            return true;
        };
        // On release the images follow the same isOn mapping as SetToGate.
        button.touchUp = delegate(TouchWrapper w)
        {
            if(TopGunData.isOn)
            {
                button.SetImage(upgrade.R.upgrade_btn_off);
                buttonLabel.SetImage(upgrade.R.upgrade_text_unequip);
            }
            else
            {
                button.SetImage(upgrade.R.upgrade_btn_on);
                buttonLabel.SetImage(upgrade.R.upgarde_text_equip);
            }
            return true;
        };
        // The click only flips the flag; it does not update the images.
        button.touchClick = delegate(TouchWrapper w)
        {
            TopGunData.isOn = !TopGunData.isOn;           
            return true;
        };
    }

    /// <summary>
    /// Shows the level group, which is the parent of levelText, and hides the toggle button.
    /// </summary>
    public void SetNeedLevel(int level)
    {      
        levelText.transform.parent.gameObject.SetActiveRecursively(true);
        button.gameObject.SetActiveRecursively(false);
        levelText.Text = level.ToString();
    }

    public void SetToType(TopGunData.SkillType type)
    {
        // The dock is checked first, so it always gets the toggle whatever its lock state.
        if(type == TopGunData.SkillType.TYPE_DOCK)
        {
            SetToGate();
        }
        else if(!TopGunData.isSkillUnlocked(type))
        {
            SetNeedLevel(TopGunData.GetUnlockLevel(type));
        }
        else
        {
            SetTopEmpty();
        }
    }

    private void SetTopEmpty()
    {
        levelText.transform.parent.gameObject.SetActiveRecursively(false);
        button.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// When isOn is true the toggle shows the off button with the unequip label; when it is false
    /// it shows the on button with the equip label.
    /// </summary>
    private void SetToGate()
    {
        levelText.transform.parent.gameObject.SetActiveRecursively(false);
        button.gameObject.SetActiveRecursively(true);
        if(TopGunData.isOn)
        {
            button.SetImage(upgrade.R.upgrade_btn_off);
            buttonLabel.SetImage(upgrade.R.upgrade_text_unequip);
        }
        else
        {
            button.SetImage(upgrade.R.upgrade_btn_on);
            buttonLabel.SetImage(upgrade.R.upgarde_text_equip);
        }
    }
	
}
