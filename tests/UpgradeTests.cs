/*
 * Tests the turret upgrade scene. Turret writes the saved turret state straight into TopGunData,
 * and Open sets gold and glory, loads the scene and runs frames. The tests then tap by object path
 * and check texts, touchability and sprite keys. Upgrades finish by wall-clock time, so a test
 * moves upgradeFinishTime into the past and runs frames for the scene to notice. Three tests end
 * by checking that the engine host recorded no exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    // The turret's saved state: the given levels (dock first), nothing upgrading, turret on.
    internal static void Turret(params int[] levels)
    {
        // Levels fill an array of eight, with the rest left 0. The field is private, hence
        // reflection, and the upgrade arrays are replaced so no earlier upgrade remains.
        var all = new int[8];
        levels.CopyTo(all, 0);
        typeof(TopGunData).GetField("skillLevels", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, all);
        TopGunData.isUpgrading = new bool[8];
        TopGunData.upgradeFinishTime = new DateTime[8];
        TopGunData.isOn = true;
    }

    static UpgradeTouchEventDelegate Open(int gold, int glory)
    {
        Profile.gold = gold;
        Profile.meritorious = glory;
        EngineHost.LoadScene("upgrade");
        // Ten frames let the scene build its board before the instance is read.
        Frames(10);
        return UpgradeTouchEventDelegate.instance;
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<TextSprite>().Text;
    }

    static bool Shown(string path)
    {
        // Unlike Text, reports an absent object as false instead of failing.
        return GameObject.Find(path) != null;
    }

    [Fact]
    public void UpgradeTakesGoldAndGloryThenTheTimerRaisesTheDockAndRevealsItsSkills()
    {
        Turret(0);
        var ctrl = Open(2000, 10);
        Assert.Equal("0", Text("Skill0/Level/value"));
        // A cost of 1260 against 2000 gold leaves the 740 checked after confirming.
        Assert.Equal("1260", Text("UpgradeBoard/upgradeCostValue"));
        Assert.False(Shown("Skill1/Item"));

        Tap("upgradeBtn");
        Tap("ConfirmDialog/ok");
        Assert.Equal(740, Profile.gold);
        Assert.True(TopGunData.isUpgrading[0]);
        // About a minute ahead; the range allows for the time the taps and frames take.
        Assert.InRange((TopGunData.upgradeFinishTime[0] - DateTime.Now).TotalSeconds, 55, 60);
        Assert.InRange(int.Parse(Text("second")), 50, 59);
        Assert.Equal(0, TopGunData.DockLevel);

        // A finish time in the past lets the next frames complete the upgrade.
        TopGunData.upgradeFinishTime[0] = DateTime.Now.AddSeconds(-1);
        Frames(60);
        Assert.Equal(1, TopGunData.DockLevel);
        Assert.False(TopGunData.isUpgrading[0]);
        Assert.Equal("1", Text("Skill0/Level/value"));
        // At dock level 1, skills 1 and 2 are expected shown and skill 7 still hidden.
        Assert.True(Shown("Skill1/Item") && Shown("Skill2/Item") && !Shown("Skill7/Item"));
        Assert.True(ctrl.topGun01.activeSelf);
        Assert.True(Shown("LevelUpEff"));
        Tap("LevelUpEff");
        Assert.False(Shown("LevelUpEff"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void FinishNowTakesGloryRaisesTheLevelAtOnceAndTheLastMaxPopsUpTheAchievementBar()
    {
        // Dock first: dock at 9, skill 6 at 5, the rest at 10. achievements[9] starts from zero so
        // that finishing the dock can complete it.
        Turret(9, 10, 10, 10, 10, 10, 5, 10);
        AchievementData.achievements[9].InitCurrentValue(0, 0);
        Open(50000, 55);
        Tap("upgradeBtn");
        Tap("ConfirmDialog/ok");
        Assert.Equal(50000 - 45660, Profile.gold);
        Assert.True(TopGunData.isUpgrading[0]);

        // Tapping again while the upgrade runs is the finish-now path: it spends all 55 glory and
        // raises the dock to 10 at once.
        Tap("upgradeBtn");
        Tap("ConfirmDialog/ok");
        Assert.Equal(0, Profile.meritorious);
        Assert.Equal(10, TopGunData.DockLevel);
        Assert.False(TopGunData.isUpgrading[0]);
        Assert.Equal(upgrade.R.achievement_title_high_tech_fans, GameObject.Find("AchievementBar/Title").GetComponent<Sprite>().ImageRegionKey);
        Frames(60);
        Assert.Equal(upgrade.R.upgrade_text_max, GameObject.Find("Skill0/Level/lv").GetComponent<Sprite>().ImageRegionKey);
        Assert.False(GameObject.Find("upgradeBtn").GetComponent<Sprite>().isTouchAble);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ALockedSkillCantBeUpgradedAndShortFundsOpenTheDialogThenTheShop()
    {
        Turret(0);
        Open(100, 0);
        // At dock 0 skill 3 is locked: upgrade is disabled and the board asks for dock level 7.
        Tap("Skill3/Background");
        Assert.False(GameObject.Find("upgradeBtn").GetComponent<Sprite>().isTouchAble);
        Assert.Equal("7", Text("DockNeed/Need/levelText"));

        Turret(1);
        Open(100, 0);
        Tap("upgradeBtn");
        // With 100 gold the confirm spends nothing and shows the no-coin text; its OK then opens
        // the shop.
        Tap("ConfirmDialog/ok");
        Assert.Equal(100, Profile.gold);
        Assert.False(TopGunData.isUpgrading[0]);
        Assert.Equal(menu.R.confirm_no_coin_text, GameObject.Find("ConfirmDialog/des").GetComponent<Sprite>().ImageRegionKey);
        Tap("ConfirmDialog/ok");
        Assert.True(Shown("Shop"));

        // Enough gold but no glory: skill 1's upgrade shows the no-glory text and keeps the gold.
        Open(5000, 0);
        Tap("Skill1/Background");
        Tap("upgradeBtn");
        Tap("ConfirmDialog/ok");
        Assert.Equal(5000, Profile.gold);
        Assert.Equal(menu.R.confirm_no_glory_text, GameObject.Find("ConfirmDialog/des").GetComponent<Sprite>().ImageRegionKey);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void BackReturnsToTheFactory()
    {
        Turret(0);
        Open(0, 0);
        var loads = new List<string>();
        EngineHost.onSceneLoaded += loads.Add;
        Tap("backBtn");
        Frames(5);
        EngineHost.onSceneLoaded -= loads.Add;
        Assert.Equal("SampleLoading", loads[0]);
        // The menu is expected to open on its Factory page.
        Assert.Equal(UIController.UIState.Factory, UIController.firstShowPage);
        Assert.Contains("menu", loads);
    }

    [Fact]
    public void TheDockButtonTurnsTheTopGunOff()
    {
        Turret(1);
        Open(0, 0);
        // With the turret on the current level has a prefab; turned off, the lookup returns null.
        Assert.NotNull(TopGunData.LoadCurrentLevelPrefab());
        Tap("DockNeed/button");
        Assert.False(TopGunData.isOn);
        Assert.Equal(upgrade.R.upgarde_text_equip, GameObject.Find("DockNeed/button/buttonLabel").GetComponent<Sprite>().ImageRegionKey);
        Assert.Null(TopGunData.LoadCurrentLevelPrefab());
        Tap("DockNeed/button");
        Assert.True(TopGunData.isOn);
    }
}
