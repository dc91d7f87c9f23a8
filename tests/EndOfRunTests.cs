/*
 * Each test first seeds static game state: the tutorial record through reflection, then glory,
 * gold and the mission index. It then loads the game scene through LoadRun, drives it with
 * EngineHost.Step or Frames, taps objects by name, and checks pages, profile values and saved
 * preferences. Tutorial comes before LoadRun so that the scene starts with that record.
 * StartMission adds the briefing tap, and Crash holds the steer key until the run ends. Shown
 * treats an object as visible only if it exists and is active in the hierarchy, so a hidden page
 * and a destroyed one read the same.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The end of a run in the game scene: revive offer (J18), result page (J19), endless record,
// stories and talk (J20), tutorial tips (J21), and the buy-ammo button (J16).
public class EndOfRunTests : GameTest
{
    static bool[] TutorialRecord
    {
        // GetField finds the private static showedRecord, and GetValue returns the array itself,
        // so writes to it change the game's tutorial record directly. A renamed field makes
        // GetField return null, and this line then throws.
        get { return (bool[])typeof(TutorialCache).GetField("showedRecord", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
    }

    // Every tutorial step done except the given ones.
    static void Tutorial(params TutorialCache.Step[] pending)
    {
        var record = TutorialRecord;
        for (int i = 0; i < record.Length; i++)
        {
            // True marks a step done, so Tutorial(Step.Story1) leaves only Story1 pending and
            // Tutorial() marks every step done.
            record[i] = System.Array.IndexOf(pending, (TutorialCache.Step)i) < 0;
        }
    }

    static void LoadRun(GameMode mode, int mission, int scene = 0)
    {
        // A fixed seed makes the game's random draws repeat from run to run.
        UnityEngine.Random.seed = 1;
        Global.gameMode = mode;
        Global.SceneIndex = scene;
        // The index is set one below and advanced by NextMission. StartMission(5) leaves it at 5,
        // as the failed-mission test checks, and mission 0 starts from -1.
        MissionData.CurrentMissionIndex = mission - 1;
        MissionData.NextMission();
        CarsData.equipedDriveCarIndex = CarsData.CarType.CAR_INDEX_POLO;
        TopGunData.isOn = false;
        // A loaded gun at each slot, whatever the store held.
        for (int i = 0; i < 4; i++)
        {
            GunStore.BuyGun(GunData.GunType.GUN_INDEX_P99);
            GunStore.EquipGunAt(GunData.GunType.GUN_INDEX_P99, i);
        }
        // Twenty frames after the load let the scene start before the test looks for its objects.
        EngineHost.LoadScene("game");
        Frames(20);
    }

    // A story mission past the tutorial, its briefing closed.
    static void StartMission(int mission)
    {
        Tutorial();
        LoadRun(GameMode.MISSION, mission);
        Tap("buttonOK");
    }

    // The player steers off the road until the car crashes.
    static void Crash()
    {
        EngineHost.HoldKey(KeyCode.A, true);
        // Holding A steers off the road. At most 600 steps are taken, the loop stops on the first
        // frame the game is over, and the assertion after it fails the test if no crash came.
        for (int i = 0; i < 600 && !Global.isGameOver; i++)
        {
            EngineHost.Step();
        }
        EngineHost.HoldKey(KeyCode.A, false);
        Assert.True(Global.isGameOver, "no crash");
        // A few more frames let the revive offer or the result page appear.
        Frames(5);
    }

    static bool Shown(string name)
    {
        var go = GameObject.Find(name);
        return go != null && go.activeInHierarchy;
    }

    [Fact]
    public void AfterACrashTheReviveOfferTakesItsCostAndTheRunGoesOnOnce()
    {
        Profile.meritorious = 20;
        StartMission(5);
        Crash();
        Assert.True(Shown("RecoveryCtrl"));
        Assert.False(Shown("GameOverPage"));
        // The offer's countdown starts at 9.
        Assert.Equal("9", RecoveryCtrl.instance.time.Text);
        // Answered with more than 6 s left: (5 / 10 + 1) * 3.
        Frames(90);
        Tap("ok");
        Assert.Equal(17, Profile.meritorious);
        Assert.False(Shown("RecoveryCtrl"));
        Assert.False(Global.isGameOver);
        // The run has resumed and covers distance again.
        Frames(30);
        Assert.True(Global.distance > 0);

        // A second crash in the same run gets no offer; the result page comes straight up as a
        // failed mission.
        Crash();
        Assert.False(Shown("RecoveryCtrl"));
        Assert.True(Shown("GameOverPage"));
        Assert.Equal(GameEndType.MissionFailed, GameOverPage.instance.type);
    }

    [Fact]
    public void CancellingTheOfferFailsTheMissionAndRetryLoadsTheEquipmentPage()
    {
        Profile.meritorious = 20;
        Profile.gold = 100;
        StartMission(5);
        Crash();
        Tap("cancel");
        Assert.False(Shown("RecoveryCtrl"));
        Assert.Equal(GameEndType.MissionFailed, GameOverPage.instance.type);
        // No mission reward and no cost: the run's coins and the distance coins only.
        Assert.Equal(100 + Global.collectedCoins + Global.distanceCoins, Profile.gold);
        Assert.Equal(20, Profile.meritorious);
        // A failed mission does not move the index on from 5.
        Assert.Equal(5, MissionData.CurrentMissionIndex);

        Tap("nextBtn");
        // The retry button logs its load at once, and the menu scene is up on the equipment page
        // within 60 frames.
        Assert.Contains("load to menu", EngineHost.logs);
        Frames(60);
        Assert.Equal("menu", EngineHost.loadedLevelName);
        Assert.Equal(UIController.UIState.Equip, UIController.state);
        Assert.True(UIController.instance().equipMenu.activeSelf);
    }

    [Fact]
    public void WithTooLittleGloryNoOfferIsMadeAndQuitReturnsToTheFirstMenu()
    {
        Profile.meritorious = 4;
        StartMission(5);
        Crash();
        Assert.False(Shown("RecoveryCtrl"));
        Assert.True(Shown("GameOverPage"));
        // Nothing is charged when no offer is made.
        Assert.Equal(4, Profile.meritorious);

        Tap("quitBtn");
        Frames(30);
        // This is Contains on a string: the loaded level name only has to include firstMenu.
        Assert.Contains("firstMenu", EngineHost.loadedLevelName);
    }

    [Fact]
    public void ACompletedMissionCreditsItsRewardsMovesOnUnlocksGunsAndGivesTheGiftGun()
    {
        // The private unlock table is read through reflection, and the gun whose unlock mission is
        // 35 is locked again. The later check can then only pass if this completion unlocks it. If
        // no gun has 35, IndexOf gives -1 and the write throws.
        var unlocked = (bool[])typeof(GunStore).GetField("_gunsUnlocked", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        var byProgress = (GunData.GunType)System.Array.IndexOf(GunNumbericPlaning.unlockMission, 35);
        unlocked[(int)byProgress] = false;
        // Completing mission 36 reaches 37, the gift mission of this gun.
        var gift = (GunData.GunType)System.Array.IndexOf(GunNumbericPlaning.sendMission, 37);
        // Counted before the run so that the gift can be checked as exactly one more.
        int gifts = GunStore.GunCountAll(gift);
        Profile.gold = 100;
        Profile.meritorious = 10;
        StartMission(36);
        // The goals met in play: 40 driven, strong and recovering zombies killed.
        var mission = MissionData.CurrentMission;
        mission.currentKillStrenthZombie = mission.killStrengthZombie;
        mission.currentKillRecoveryZombie = mission.killRecoveryZombie;
        Global.AddKilledZombie(1, 0);
        Global.AddDistance(mission.driveDis);
        // Three frames let the game notice the met goals and start the completion animation.
        Frames(3);
        Assert.True(Shown("MissionCompleteAnim"));
        // Up to 200 steps are allowed for the animation to end and the result page to open.
        for (int i = 0; i < 200 && !Shown("GameOverPage"); i++)
        {
            EngineHost.Step();
        }

        Assert.Equal(GameEndType.MissionComplete, GameOverPage.instance.type);
        // Game time runs at normal speed again once the result page is up.
        Assert.Equal(1, Time.timeScale);
        int[] rewards = MissionNumbericPlaining.rewards[36];
        // Reward row 36 holds gold at index 0 and glory at index 1. From 100 gold the total is 100
        // plus that gold, plus the coins picked up, plus the distance coins.
        Assert.Equal(100 + rewards[0] + Global.collectedCoins + Global.distanceCoins, Profile.gold);
        Assert.Equal(10 + rewards[1], Profile.meritorious);
        // Completing mission 36 moves the index to 37.
        Assert.Equal(37, MissionData.CurrentMissionIndex);
        Assert.True(GunStore.GetGunsUnlock(byProgress));
        // The tallies run 2 s, then the gift comes with the seals.
        Assert.False(Shown("GiftSend"));
        Frames(90);
        Assert.True(Shown("GiftSend"));
        Assert.Equal(gift, GiftSend.lastGift);
        Assert.Equal(gifts + 1, GunStore.GunCountAll(gift));
        Assert.True(Shown("GlorySeal (Clone)"));
        // Tapping the background closes the gift.
        Tap("Background");
        Assert.False(Shown("GiftSend"));

        Tap("nextBtn");
        Frames(60);
        Assert.Equal("menu", EngineHost.loadedLevelName);
        Assert.Equal(UIController.UIState.Equip, UIController.state);
    }

    [Fact]
    public void TheEndlessBestDistanceIsKeptWhenBeatenSavedAndShownAsTheNextGoal()
    {
        // A best of 1 lets any real run beat it.
        Global.record.distance = 1;
        Profile.meritorious = 20;
        Tutorial();
        LoadRun(GameMode.ENDLESS, 5);
        // 150 frames of driving before the crash carry the distance past 1.
        Frames(150);
        Crash();
        int best = (int)Global.distance;
        Assert.True(best > 1);
        // The record is not written while the revive offer is still open.
        Assert.Equal(1, Global.record.distance);
        // The revive offer runs out: the run ends as endless.
        Frames(310);
        Assert.False(Shown("RecoveryCtrl"));
        Assert.Equal(GameEndType.Endless, GameOverPage.instance.type);
        Assert.Equal(best, Global.record.distance);
        // The new best is also saved in PlayerPrefs under this key.
        Assert.Equal(best, PlayerPrefs.GetInt("crossx_bestDistance"));

        // A shorter run leaves it; the goal on its HUD is the best distance.
        LoadRun(GameMode.ENDLESS, 5);
        // The HUD shows the best distance as its goal, written as a plain integer.
        Assert.Equal(best + "", Builder.Find<TextSprite>("GameMainUI/MissionTip/BestDistance/Value").Text);
        Crash();
        // Cancelling the offer ends this run short of the best, which stays as it was.
        Tap("cancel");
        Assert.True(Global.distance < best);
        Assert.Equal(best, Global.record.distance);
    }

    [Fact]
    public void AnEndlessReviveIsOfferedOnlyWithTheGloryItCosts()
    {
        // Scene 1 asks at least 5 * 2 glories; the revive costs 10 + distance / 10 + up to 2.
        Profile.meritorious = 10;
        Tutorial();
        LoadRun(GameMode.ENDLESS, 5, 1);
        Crash();
        Assert.False(Shown("RecoveryCtrl"));
        Assert.Equal(GameEndType.Endless, GameOverPage.instance.type);
        // Glory is untouched when no offer is made.
        Assert.Equal(10, Profile.meritorious);
    }

    [Fact]
    public void AStoryOpensItsMissionOnceUntilSkipped()
    {
        Tutorial(TutorialCache.Step.Story1);
        LoadRun(GameMode.MISSION, 30);
        Assert.True(Shown("Story"));
        Assert.True(Global.isPaused);
        Assert.False(Shown("MissionBoard"));
        // After 30 frames the story text is still typing: it begins with its first words and is
        // under 20 characters long.
        Frames(30);
        var text = Story.instance.print.GetComponent<TextSprite>();
        Assert.StartsWith("joe and", text.Text);
        Assert.True(text.Text.Length < 20);

        Tap("skip");
        // Skipping destroys the story, marks Story1 done and shows the mission board it held back.
        Assert.Null(Story.instance);
        Assert.True(TutorialCache.isDone(TutorialCache.Step.Story1));
        Assert.True(Shown("MissionBoard"));

        // A second load of mission 30 goes straight to the board, since Story1 is now done.
        LoadRun(GameMode.MISSION, 30);
        Assert.False(Shown("Story"));
        Assert.True(Shown("MissionBoard"));
    }

    [Fact]
    public void SkippingTheFirstStoryWithTheTalkDoneLetsTheRunGoOn()
    {
        // Only Story0 is pending and the talk after it is already done, so skipping leaves nothing
        // to pause the run.
        Tutorial(TutorialCache.Step.Story0);
        LoadRun(GameMode.MISSION, 0);
        Assert.True(Global.isPaused);
        Tap("skip");
        Assert.False(Global.isPaused);
        Assert.True(Global.distance > 0);
    }

    [Fact]
    public void AfterTheLastMissionTheEndStoryLeadsToTheResultPage()
    {
        // This is the last mission in the table, and driving its full distance completes it.
        StartMission(MissionNumbericPlaining.data.Length - 1);
        Global.AddDistance(MissionData.CurrentMission.driveDis);
        // Completion brings the end story instead of the result page, with the run paused.
        Frames(90);
        Assert.True(Shown("Story"));
        Assert.True(Global.isPaused);
        Assert.False(Shown("GameOverPage"));
        // A 2 s fade, then the text types out.
        Frames(120);
        Assert.StartsWith("michelle and joe", Story.instance.print.GetComponent<TextSprite>().Text);

        Tap("skip");
        // Skipping the end story unpauses the run and opens the result page, with every mission
        // counted complete.
        Assert.False(Global.isPaused);
        Assert.Equal(GameEndType.MissionComplete, GameOverPage.instance.type);
        Assert.True(MissionData.isAllMissionCompleted);
    }

    // Mission 0: the opening story, the talk, then each tip in the order its condition comes in
    // play, each pausing the run until dismissed; the finished tutorial completes the mission.
    [Fact]
    public void TheFirstMissionLeadsThroughTheStoryTheTalkAndEachTipOnce()
    {
        var steps = new[] { TutorialCache.Step.Story0, TutorialCache.Step.TalkAtScene0, TutorialCache.Step.GameControl,
            TutorialCache.Step.GameShoot, TutorialCache.Step.ZombieNormal, TutorialCache.Step.HitZombie,
            TutorialCache.Step.ShockWave, TutorialCache.Step.Nitro };
        Tutorial(steps);
        // Three nitros and three shocks let the shock and nitro tips be followed by real uses.
        Profile.NitroCount = 3;
        Profile.ShockCount = 3;
        LoadRun(GameMode.MISSION, 0);
        // The run starts paused behind the opening story. Skip leads to the talk, and tapping the
        // talk marks it done and brings up the shake tip.
        Assert.True(Global.isPaused);
        Tap("skip");
        Assert.True(Shown("TalkCtrl"));
        Assert.True(Global.isPaused);
        Tap("TalkCtrl");
        Assert.True(TutorialCache.isDone(TutorialCache.Step.TalkAtScene0));
        Assert.True(Shown("TutorialShake (Clone)"));
        Tap("Continue");
        Assert.True(Shown("TutorialShoot (Clone)"));
        Assert.True(Global.isPaused);
        // Tapping the shoot tip itself closes it and lets the run go on.
        Tap("TutorialShoot (Clone)");
        Assert.False(Global.isPaused);

        var tips = new[] { "ZombieTip", "TutorialKnockDown", "TutorialShockWave", "TutorialShockNitro" };
        var seen = new List<string>();
        while (!Global.isGameOver)
        {
            // At most 900 steps are taken per tip, stopping as soon as a tip pauses the run or the
            // game ends.
            for (int i = 0; i < 900 && !Global.isPaused && !Global.isGameOver; i++)
            {
                EngineHost.Step();
            }
            // This finds which of the four tips is up. None means the run ended or 900 steps
            // passed without a pause, and the loop stops.
            string tip = System.Array.Find(tips, t => Shown(t + " (Clone)"));
            if (tip == null)
            {
                break;
            }
            seen.Add(tip);
            Assert.True(Global.isPaused);
            // The shock tips close through their white circle, the others through Continue.
            Tap(tip.StartsWith("TutorialShock") ? "WhiteCircle" : "Continue");
            Assert.False(Shown(tip + " (Clone)"));
        }
        // All four tips came, once each, in exactly this order.
        Assert.Equal(tips, seen);
        foreach (var step in steps)
        {
            Assert.True(step == TutorialCache.Step.GameShoot || TutorialCache.isDone(step), step + " not done");
        }
        // The circles let the taps through to the shock and nitro buttons.
        Assert.Equal(2, Profile.ShockCount);
        Frames(120);
        Assert.Equal(GameEndType.MissionComplete, GameOverPage.instance.type);
        // One of the three nitros was used, and mission 0's reward adds its nitro count from index
        // 2 of its reward row.
        Assert.Equal(2 + MissionNumbericPlaining.rewards[0][2], Profile.NitroCount);

        // Saved with the rest when the menu loses focus.
        Tap("nextBtn");
        Frames(60);
        // Losing focus saves the preferences, and reloading them makes the reads below see what
        // was stored.
        EngineHost.SendApplicationFocus(false);
        EngineHost.ReloadPlayerPrefs();
        // Completing mission 0 leaves the saved mission index at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Mission_Index_Key"));
        // The tutorial record is stored as a JSON array indexed by step.
        var saved = LitJson.JsonMapper.ToObject(PlayerPrefs.GetString("CrossX_Tutorial_Preference"));
        foreach (var step in steps)
        {
            Assert.True(step == TutorialCache.Step.GameShoot || (bool)saved[(int)step], step + " not saved");
        }
    }

    [Fact]
    public void TheLaserUpgradeTipShowsOnceOnTheEquipmentPageOfMission8()
    {
        Tutorial(TutorialCache.Step.UpgradeLaser);
        typeof(TopGunData).GetField("skillLevels", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new int[8]);
        MissionData.CurrentMissionIndex = 8;
        Global.isPaused = false;
        MissionData.discountCar = null;
        // No pop-up in front of it: recommendation, gift gun.
        ConductCtrl.type = ConductType.None;
        CarsData.playCountSinceLastRecommand = 0;
        GiftSend.hasBeenRecommand = true;
        // The equipment page is opened by the path from the achievement page, with the mission
        // index at 8.
        UIController.LoadToEquipmenuFromAchievement();
        Frames(60);
        Assert.True(Shown("TutorialLaser (Clone)"));
        // This tip does not pause the game, and showing it already marks the step done.
        Assert.False(Global.isPaused);
        Assert.True(TutorialCache.isDone(TutorialCache.Step.UpgradeLaser));
        Tap("WhiteCircle");
        Assert.False(Shown("TutorialLaser (Clone)"));
    }

    [Fact]
    public void AZombieHurtByAnObstacleWhileItsGunHasAmmoShowsTheDoubleHurtTipOnce()
    {
        StartMission(5);
        // Set after the mission starts, where StartMission had marked every step done, so only
        // DoubleHurt is pending for the rest of the run.
        Tutorial(TutorialCache.Step.DoubleHurt);
        var zombies = GameController.instance.zombieManager;
        ZombieBehaviour hanging = null;
        // Up to 900 steps are taken until the HangingZombie array holds a zombie.
        for (int i = 0; i < 900 && hanging == null; i++)
        {
            EngineHost.Step();
            hanging = System.Array.Find(zombies.HangingZombie, z => z != null);
        }
        Assert.NotNull(hanging);
        // An obstacle the car passes strikes the zombie on its side.
        var block = new GameObject("Block");
        block.tag = "Obstacle";
        block.AddComponent<BoxCollider>().isTrigger = true;
        block.transform.position = hanging.transform.position;
        // Two frames let the trigger register and the tip come up.
        Frames(2);
        Assert.True(Shown("TutorialDoubleHurt (Clone)"));
        Assert.True(Global.isPaused);
        Assert.True(TutorialCache.isDone(TutorialCache.Step.DoubleHurt));
        Tap("Continue");
        Assert.False(Shown("TutorialDoubleHurt (Clone)"));
        Assert.False(Global.isPaused);
    }

    [Fact]
    public void BuyAmmoTappedWhileTheButtonSlidesInRefillsAndHidesIt()
    {
        Profile.gold = 1000;
        StartMission(1);
        // The gun's last bullets are shot: the button slides in.
        var gun = GunStore.GetEquipedGunAt(0);
        // The magazine is shot out and reloaded until nothing is left to reload, so RestBullet
        // stays at 0.
        while (gun.RestBullet > 0)
        {
            gun.ConsumeBullet(gun.RestBullet, out _);
            gun.Reload();
        }
        // After three frames the button is still sliding in when it is tapped.
        Frames(3);
        Tap("BuyAmmo");
        // The buy takes the gun's AmmoCost from the 1000 gold.
        Assert.Equal(1000 - gun.attributeStatic.AmmoCost, Profile.gold);
        Assert.False(Shown("BuyAmmo"));
    }
}
