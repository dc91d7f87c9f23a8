/*
 * Represents one skill tile in the upgrade grid and finds its child sprites by name in Awake. The
 * upgrade screen calls Prepare to reset the tile from TopGunData and calls Unlock and
 * FinishUpgrade on those events. Every frame it calls UpdateUpgrading, which fills the tile's bar
 * and triggers completion once the stored finish time has passed.
 */
using UnityEngine;

public class UpgradeSkillItem : MonoBehaviour
{
    public TopGunData.SkillType skillType;
    private Sprite _background;
    private Sprite _focusedLight;
    private Sprite _main;

	//the dock item has no unlock background and light
    private Sprite _unlockBg;
    private Sprite _unlockLight;

    private Sprite _processBar;
    private Level _level;

    private void Awake()
    {
        _background = transform.Find("Background").GetComponent<Sprite>();
        _focusedLight = transform.Find("Light").GetComponent<Sprite>();
        _main = transform.Find("Item").GetComponent<Sprite>();

        _processBar = transform.Find("Bar").GetComponent<Sprite>();
        _level = transform.Find("Level").GetComponent<Level>();

        // The dock tile has no unlock children, so these fields stay null for it, and every later
        // use is guarded by the same check.
        if (skillType != TopGunData.SkillType.TYPE_DOCK)
        {
            _unlockBg = transform.Find("UnlockBackground").GetComponent<Sprite>();
            _unlockLight = transform.Find("UnlockLight").GetComponent<Sprite>();
        }

        _background.touchDown = delegate(TouchWrapper w)
        {
            return true;
        };
    }


    public void Prepare()
    {
        // The focus light starts hidden and fully transparent; the screen reapplies the selection
        // after Prepare.
        _focusedLight.gameObject.SetActive(false);
        _focusedLight.color = new Color(1, 1, 1, 0);
        _main.gameObject.SetActive(TopGunData.isSkillUnlocked(skillType));
        _level.gameObject.SetActive(TopGunData.isSkillUnlocked(skillType));
        // A tile that is still upgrading keeps its bar fill, which UpdateUpgrading recomputes on
        // the next frame anyway.
        if(!TopGunData.isUpgrading[(int)skillType])
        {
            _processBar.Part = new Rect(0,0,0,1);
        }
        _level.Prepare(skillType);
        if (skillType != TopGunData.SkillType.TYPE_DOCK)
        {
            _unlockBg.gameObject.SetActive(false);
            _unlockLight.gameObject.SetActive(false);
        }
        
    }

    public void Unlock()
    {
        _main.gameObject.SetActive(true);
        _main.GetComponent<FadeInAndOut>().Show();
        _level.gameObject.SetActive(true);

        if (skillType != TopGunData.SkillType.TYPE_DOCK)
        {
            _unlockBg.gameObject.SetActive(true);
            _unlockLight.gameObject.SetActive(true);
            _unlockLight.animation.Play("UnlockLightShow");
        }
    }

    public void FinishUpgrade()
    {
        // Empties the bar and lets the level display show whether max level has been reached.
        _processBar.Part = new Rect(0, 0, 0, 1);
        _level.Show(TopGunData.isSkillLevelMax(skillType));
    }


    /// <summary>
    /// The lazy lookup lets the screen's Awake attach click handlers before this tile's own Awake
    /// has run.
    /// </summary>
    public Sprite background
    {
        get
        {
            if (_background == null)
            {
                _background = transform.Find("Background").GetComponent<Sprite>();
            }
            return _background;

        }
    }
    /// <summary>
    /// Selection is the active state of the focus light.
    /// </summary>
    public bool selected
    {
        get
        {
            return _focusedLight.gameObject.activeSelf;
        }
        set
        {
            _focusedLight.gameObject.SetActive(value);
        }
    }
    public void UpdateUpgrading()
    {
        int index = (int)skillType;
        if (TopGunData.isUpgrading[index])
        {
            System.TimeSpan offset = TopGunData.upgradeFinishTime[index] - System.DateTime.Now;
            // The fill is the elapsed fraction of the upgrade time. With 100 s in total and 25 s
            // left, the fill is 1 - 25/100 = 0.75.
            _processBar.Part = new Rect(0, 0, 1 - (float)offset.TotalSeconds / TopGunData.GetUpgradeTime(skillType), 1);
            // Completion goes through the screen singleton, which raises the level and plays the
            // finish effects.
            if (System.DateTime.Now >= TopGunData.upgradeFinishTime[index])
            {
                UpgradeTouchEventDelegate.instance.OnUpgradeFinish(index);
            }
        }
    }
}
