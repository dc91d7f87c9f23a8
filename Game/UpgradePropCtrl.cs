/*
 * Fills a two-row stat panel with a skill's current value and its value at the next level. Awake
 * caches each row's name sprite and its two number sprites from the children "Prop1" and "Prop2",
 * so it must run before SetTo, which UpgradeBoard.ShowSkill calls whenever a skill is chosen.
 * SetTo picks the stats for the given type, formats them as strings for the number font, and shows
 * or hides the second row. SetProp1 and SetProp2 then write a row's name image and values and
 * place its label.
 */
using UnityEngine;

public class UpgradePropCtrl : MonoBehaviour
{

    /// <summary>
    /// Only prop2 is switched on and off by SetTo; prop1 is never hidden here, so every skill shows
    /// at least one row.
    /// </summary>
    private GameObject prop1;
    private GameObject prop2;

    private Sprite propName1;
    private TextSprite preValue1;
    private TextSprite nextValue1;

    private Sprite propName2;
    private TextSprite preValue2;
    private TextSprite nextValue2;


    void Awake()
    {
        // Every child path must exist in the prefab, because Find returns null for a missing child
        // and the following member access would then throw.
        prop1 = transform.Find("Prop1").gameObject;
        prop2 = transform.Find("Prop2").gameObject;

        propName1 = prop1.transform.Find("Name").GetComponent<Sprite>();
        propName2 = prop2.transform.Find("Name").GetComponent<Sprite>();

        preValue1 = prop1.transform.Find("PreValue").GetComponent<TextSprite>();
        preValue2 = prop2.transform.Find("PreValue").GetComponent<TextSprite>();

        nextValue1 = prop1.transform.Find("NextValue").GetComponent<TextSprite>();
        nextValue2 = prop2.transform.Find("NextValue").GetComponent<TextSprite>();
    }

    /// <summary>
    /// Next-level values are found by asking for the current level plus one.
    /// </summary>
    public void SetTo(TopGunData.SkillType type)
    {
        // A type that matches no case leaves the panel showing whatever the previous skill wrote.
        switch (type)
        {
            case TopGunData.SkillType.TYPE_DOCK:
                // The dock reads its level from DockLevel, not from GetLevel.
                SetProp1
                (
                    upgrade.R.upgrade_attr_magazine,
                    TopGunData.BulletCapacity + "",
                    TopGunData.GetBulletCapacity(TopGunData.DockLevel + 1) + ""
                );

                // The second row must be reactivated here, because the single-stat skills below
                // hide it and it would otherwise stay hidden after them.
                prop2.SetActiveRecursively(true);
                SetProp2
                (
                    upgrade.R.upgrade_attr_overheat,
                    TopGunData.OverHeatedFactor + "",
                    TopGunData.GetOverHeatedFactor(TopGunData.DockLevel + 1) + ""
                );
                break;
            case TopGunData.SkillType.TYPE_POWER:
            
                SetProp1
                (
                    upgrade.R.upgrade_attr_damage,
                    TopGunData.Power + "",
                    TopGunData.GetPower(TopGunData.GetLevel(type) + 1) + ""
                );			
                // Hiding the second row keeps the previous skill's second stat from lingering on
                // screen.
                prop2.SetActiveRecursively(false);
                break;
				
			case TopGunData.SkillType.TYPE_FIRE_RATE:
            
            
            	string pre = TopGunData.FireRate + "";
				// The number font uses 'p' for the decimal point and 's' for seconds. For example,
				// 0.5 becomes "0p5s".
				pre = pre.Replace('.','p') + 's';
				
				string next = TopGunData.GetFireRate(TopGunData.GetLevel(type) + 1) + "";
				next = next.Replace('.','p') + 's';
			
                SetProp1
                (
                    upgrade.R.upgrade_attr_firerate,
					pre,
                    next
                );
                prop2.SetActiveRecursively(false);
                break;
            case TopGunData.SkillType.TYPE_COOL_CD:
				// The cooldown uses the same 'p' and 's' encoding as the fire rate. For example,
				// 2.5 becomes "2p5s".
				string preCool = TopGunData.CoolCD.ToString().Replace('.','p') + 's';
				string nextCool = TopGunData.GetCoolCD(TopGunData.GetLevel(type) + 1).ToString().Replace('.','p') + 's';
			    SetProp1
                (
                    upgrade.R.upgrade_attr_cooldown,
					preCool,
                    nextCool
					);
                prop2.SetActiveRecursively(false);
                break;
            case TopGunData.SkillType.TYPE_BURN:
				// Chances are stored as fractions and shown times 100 with a 'b' suffix drawn by
				// the number font. For example, 0.15 becomes "15b".
				string preBurnRate = (TopGunData.BurnProbability * 100).ToString() + 'b';
				// The next chance is scaled the same way, so 0.2 at the next level shows as "20b".
				string nextBurnRate = (TopGunData.GetBurnProbability(TopGunData.GetLevel(type) + 1) * 100).ToString() + 'b';
                SetProp1
                (
                    upgrade.R.upgrade_attr_activate_rate,
					preBurnRate,
                    nextBurnRate
                );
                prop2.SetActiveRecursively(true);
				
				// The shown burn damage is the total over the burn time: hurt per tick times
				// BurnTime.
				string preBurnDamage = (TopGunData.BurnHurt * TopGunData.BurnTime) + "";
				// BurnTime is the same factor in both values, so the gap between them comes only
				// from the per-tick hurt of the next level.
				string nextBurnDamage = (TopGunData.GetBurnHurt(TopGunData.GetLevel(type) + 1) * TopGunData.BurnTime) + "";
                SetProp2
                (
                    upgrade.R.upgrade_attr_damage,
					preBurnDamage,
					nextBurnDamage
                );
                break;
            case TopGunData.SkillType.TYPE_ELECTR:
				// The electric shock chance uses the same times-100 and 'b' format as the burn
				// chance.
				string preElectrRate = (TopGunData.ElectrProbability * 100).ToString() + 'b';
				string nextElectrRate = (TopGunData.GetElectrProbability(TopGunData.GetLevel(type) + 1) * 100).ToString() + 'b';
				
                SetProp1
                (
                    upgrade.R.upgrade_attr_activate_rate,
					preElectrRate,
					nextElectrRate
                );
                prop2.SetActiveRecursively(true);
				string preParalyze = (TopGunData.ElectrHurtFactor) + "";
				string nextParalyze = (TopGunData.GetElectrFactor(TopGunData.GetLevel(type) + 1)) + "";
				// The next paralyze factor has its decimal point swapped for 'p'. For example, 1.5
				// becomes "1p5".
				nextParalyze = nextParalyze.Replace(".",'p' + "");
                SetProp2
                (
                    upgrade.R.upgrade_attr_paralyze,
					preParalyze,
					nextParalyze
                );
                break;
            case TopGunData.SkillType.TYPE_HEAD_SHOOT:
				// The head shot shows only its chance, in the same percent format, so the second
				// row is hidden below.
				string preHeadShootRate = (TopGunData.HeadShootProbability * 100).ToString() + 'b';
				string nextHeadShootRate = (TopGunData.GetHeadShootProbability(TopGunData.GetLevel(type) + 1) * 100).ToString() + 'b';
                SetProp1
                (
                    upgrade.R.upgrade_attr_activate_rate,
					preHeadShootRate,
					nextHeadShootRate
                );
                prop2.SetActiveRecursively(false);
                break;
            case TopGunData.SkillType.TYPE_THORN:
				// Thorn damage is shown as a plain number with no suffix letter.
				string preThornHurt = TopGunData.thornHurt.ToString();
				string nextThornHurt = TopGunData.GetThornHurt(TopGunData.GetLevel(type) + 1).ToString();
                SetProp1
                (
                    upgrade.R.upgrade_attr_damage,
					preThornHurt,
					nextThornHurt
                );
                prop2.SetActive(false);
                break;
        }
    }
	
    /// <summary>
    /// The label is placed after the image is set, because SetLocalLM works from the current image.
    /// </summary>
    private void SetProp1(string nameKey, string pre, string next)
    {
        propName1.SetImage(nameKey);
        preValue1.Text = pre;
        nextValue1.Text = next;
        propName1.SetLocalLM(-30, 8);
    }
	
    private void SetProp2(string nameKey, string pre, string next)
    {
        propName2.SetImage(nameKey);
        preValue2.Text = pre;
        nextValue2.Text = next;
        // The second row's label uses the same x offset as the first and a lower y offset of -3,
        // which keeps the two labels apart.
        propName2.SetLocalLM(-30, -3);
    }
}
