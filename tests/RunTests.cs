using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The loading screens and the run (game scene): J22, J12, J14, J15, J16, J17.
public class RunTests : GameTest
{
    /// <summary>
    /// A getter, not a cached field: after each scene load it yields the new GameController's car.
    /// </summary>
    static DriveCar Car
    {
        get { return GameController.instance.driveCar; }
    }

    static ZombieManager Zombies
    {
        get { return GameController.instance.zombieManager; }
    }

    // A story run of the given mission (past the tutorial), with the briefing still showing.
    static void LoadRun(int mission, int seed = 1)
    {
        UnityEngine.Random.seed = seed;
        Global.gameMode = GameMode.MISSION;
        // The index is set one below the mission and NextMission is called on it; the later
        // asserts expect a failed mission-1 run to leave CurrentMissionIndex at 1 and a completed
        // one at 2.
        MissionData.CurrentMissionIndex = mission - 1;
        MissionData.NextMission();
        foreach (TutorialCache.Step step in System.Enum.GetValues(typeof(TutorialCache.Step)))
        {
            TutorialCache.Done(step);
        }
        CarsData.equipedDriveCarIndex = CarsData.CarType.CAR_INDEX_POLO;
        TopGunData.isOn = false;
        // P99s of 3 clips of 6 in every slot.
        GunData.gunsLevel[(int)GunData.GunType.GUN_INDEX_P99] = 0;
        for (int i = 0; i < 4; i++)
        {
            GunStore.UnEquipGunAt(i);
        }
        // This loop ends only once GunCountAvailable reaches 4, so it depends on each BuyGun
        // raising that count.
        while (GunStore.GunCountAvailable(GunData.GunType.GUN_INDEX_P99) < 4)
        {
            GunStore.BuyGun(GunData.GunType.GUN_INDEX_P99);
        }
        for (int i = 0; i < 4; i++)
        {
            GunStore.EquipGunAt(GunData.GunType.GUN_INDEX_P99, i);
        }
        // LoadScene loads at once rather than at a frame end, so the 20 frames below all run in
        // the new scene: 20 × 1/30 s ≈ 0.67 s, enough for the half-second drop.
        EngineHost.LoadScene("game");
        // The briefing drops in for half a second.
        Frames(20);
    }

    static void StartRun(int mission, int seed = 1)
    {
        LoadRun(mission, seed);
        // After this tap the tests expect Global.isPaused to be false and the car to move.
        Tap("buttonOK");
    }

    // One frame of a player holding A or D to bring the car to x.
    static void SteerTo(float x)
    {
        // A dead band of 0.15 either side keeps the car from swinging between keys: with x = 0, a
        // car at 1.0 holds A, one at 0.1 holds neither. Both keys are set on every call, so a key
        // held last frame is let go when not wanted.
        float carX = Car.transform.position.x;
        EngineHost.HoldKey(KeyCode.D, carX < x - 0.15f);
        EngineHost.HoldKey(KeyCode.A, carX > x + 0.15f);
        EngineHost.Step();
    }

    static void Release()
    {
        // Held keys stay down across steps until set false, so this must follow every steering
        // loop.
        EngineHost.HoldKey(KeyCode.A, false);
        EngineHost.HoldKey(KeyCode.D, false);
    }

    // Drives on until a zombie hangs on the car; its slot.
    static int WaitForHangingZombie()
    {
        // fight is false, so Play presses no gun and sets off no shock wave; 900 frames are 30 s
        // at the default step.
        Play(900, false, () => Zombies.HangingZombie.Any(z => z != null));
        // FindIndex returns the first occupied slot, or -1 when the frames ran out first, which
        // the assert catches.
        int slot = System.Array.FindIndex(Zombies.HangingZombie, z => z != null);
        Assert.True(slot >= 0, "no zombie hung on the car");
        return slot;
    }

    // Plays until the run ends: rams idle zombies while the mission wants hits, shoots the ones
    // hanging on, sets off a shock wave when their guns are dry; keeps clear of obstacles.
    static void Play(int frames, bool fight = true, System.Func<bool> done = null)
    {
        // The slot whose gun place the pointer is held on, or -1 when none is held.
        int held = -1;
        // done is checked before each frame, so a condition already true runs no frames at all.
        for (int i = 0; i < frames && !Global.isGameOver && (done == null || !done()); i++)
        {
            var hanging = Enumerable.Range(0, 4).Where(n => Zombies.HangingZombie[n] != null).ToList();
            // The first hanging slot whose gun still has bullets, or -1 when not fighting or when
            // all of those guns are empty.
            int want = hanging.FirstOrDefault(n => fight && GunStore.GetEquipedGunAt(n).RestBullet > 0, -1);
            // One pointer change per frame: switching from slot 2 to slot 0 takes a PointerUp on 2
            // (held becomes -1), then on the next frame a PointerDown on 0 (held becomes 0).
            if (want != held)
            {
                if (held >= 0)
                {
                    EngineHost.PointerUp(Program.ScreenPoint(Scenes.GunPlaces[held]));
                }
                else
                {
                    EngineHost.PointerDown(Program.ScreenPoint(Scenes.GunPlaces[want]));
                }
                held = held >= 0 ? -1 : want;
            }
            else if (fight && held < 0 && hanging.Count > 0 && Profile.ShockCount > 0)
            {
                Program.Tap("ShockBtn");
            }
            var mission = MissionData.CurrentMission;
            float z = Car.transform.position.z;
            // The next obstacle is the nearest one whose far edge is still ahead of the car minus
            // 1.5, so one the car is alongside still counts.
            var next = GameController.instance.obstacleManager.obstacles.Where(g => g.transform.position.z + g.localBounds.max.z > z - 1.5f)
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
            // nextZ is that obstacle's near edge, or float.MaxValue when there is none.
            float nextZ = next == null ? float.MaxValue : next.transform.position.z + next.localBounds.min.z;
            // An idle zombie to run down, when the mission wants hits and no obstacle comes first.
            var target = mission.currentHitZombie < mission.hitZombie ? Zombies.FindClosestZombieTo(z + 1, Mathf.Min(z + 15, nextZ)) : null;
            // Without a target the car heads for x 0.
            float aim = target != null ? target.transform.position.x : 0;
            // Past the side of the next obstacle the car is already on.
            if (next != null && nextZ < z + 10)
            {
                // half is the obstacle's half-width plus a 0.6 margin. With ox 0 and extents.x 1,
                // half is 1.6; an aim of 0.5 falls inside, and a car at -0.3 gets aim -1.6.
                float ox = next.transform.position.x + next.localBounds.center.x, half = next.localBounds.extents.x + 0.6f;
                if (Mathf.Abs(ox - aim) < half)
                {
                    aim = Car.transform.position.x < ox ? ox - half : ox + half;
                }
            }
            SteerTo(aim);
        }
        // The steering keys are let go on every exit, whether by frame limit, game over or done.
        Release();
    }

    // Steers into the first obstacle group more than 6 ahead until the run ends.
    static void DriveIntoObstacle()
    {
        ObstacleCombine obstacle = null;
        // Steering to x 0 while looking for an obstacle whose near edge is more than 6 ahead, for
        // up to 300 frames.
        for (int i = 0; i < 300 && obstacle == null; i++)
        {
            SteerTo(0);
            obstacle = GameController.instance.obstacleManager.obstacles.FirstOrDefault(o => o.transform.position.z + o.localBounds.min.z > Car.transform.position.z + 6);
        }
        // The obstacle's centre x is taken once; the car then steers at it for up to 600 frames or
        // until the run ends.
        float x = obstacle.transform.position.x + obstacle.localBounds.center.x;
        for (int i = 0; i < 600 && !Global.isGameOver && obstacle != null; i++)
        {
            SteerTo(x);
        }
        Release();
    }

    static bool Playing(string sound)
    {
        return GameSound.instance.GetComponents<AudioSource>().First(s => s.clip.name == sound).isPlaying;
    }

    static bool Shown(string name)
    {
        // Assets made inside EngineHost.MakePrefab are never found, so only scene objects count.
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void LoadingShowsTheMapAndStartsTheGameOnATap()
    {
        var loads = new List<string>();
        // onSceneLoaded is static, so the list is cleared after LoadRun's own load and the handler
        // removed at the end; otherwise later tests would keep adding to it.
        EngineHost.onSceneLoaded += loads.Add;
        LoadRun(15);
        loads.Clear();
        Loading.LoadTo("game");
        Frames(30);

        // Loading.LoadTo goes through the "loading" scene before the target.
        Assert.Equal(new[] { "loading", "game" }, loads);
        var loading = Loading.instance;
        // The player's place is mission 15's point; the next gift gun comes at mission 21.
        Assert.Equal(new Vector2(LoadingMapXY.xy[15][0] - 427, LoadingMapXY.xy[15][1] - 240), loading.selfPosition.position);
        Assert.Equal(new Vector2(LoadingMapXY.xy[20][0] - 427, LoadingMapXY.xy[20][1] - 240), loading.rewardPoint.localPosition);
        Assert.StartsWith("loading_tip_", loading.tip.ImageRegionKey);
        // The bar's part is the whole rect while its parent is hidden; the tap prompt shows in its
        // place.
        Assert.Equal(new Rect(0, 0, 1, 1), loading.loadingBar.Part);
        Assert.False(loading.loadingBar.transform.parent.gameObject.activeSelf);
        Assert.True(loading.touchToContinue.gameObject.activeSelf);
        // Until the tap the run waits.
        Assert.True(Global.isPaused);
        Assert.False(Shown("MissionBoard"));

        // The tap ends the loading scene: Loading.instance is gone and the briefing is up.
        Tap("Loading");
        Assert.Null(Loading.instance);
        Assert.True(Shown("MissionBoard"));

        // Any other scene goes on by itself.
        loads.Clear();
        // Here no tap is given, yet the menu is loaded within 10 frames.
        Loading.LoadTo(Scenes.MainMenuPage);
        Frames(10);
        EngineHost.onSceneLoaded -= loads.Add;
        Assert.Equal(new[] { "loading", Scenes.MainMenuPage }, loads);
        Assert.Null(Loading.instance);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void StoryMissionStartsWithItsBriefingAndEndsCompleteWhenItsGoalsAreMet()
    {
        // LoadRun already built the scene with the Polo; the car is changed and the scene loaded
        // again so the Luhu is used.
        LoadRun(1, 4);
        CarsData.equipedDriveCarIndex = CarsData.CarType.CAR_INDEX_LUHU;
        EngineHost.LoadScene("game");
        Frames(20);
        // Five shock waves for Play to spend on dry guns.
        Profile.ShockCount = 5;
        int gold = Profile.gold;
        Assert.Equal("car_luhu (Clone)", Car.name);
        // The briefing pauses the run until OK.
        Assert.Equal("1", MissionBoard.instance.levelValue.Text);
        // 30 frames (1 s) under the briefing leave the car at z 0.
        Frames(30);
        Assert.Equal(0, Car.transform.position.z);
        Tap("buttonOK");
        Assert.False(Global.isPaused);
        // Mission 1: drive 12, hit 1, shoot 1; normal zombies only.
        var icons = MissionTip.instance.GetComponentsInChildren<MissionTipIcon>();
        Assert.Equal(3, icons.Length);

        // 3000 frames are 100 s of fighting play.
        Play(3000);

        // The goals show as met; the complete animation ends the run as complete.
        Assert.True(Shown("MissionCompleteAnim"));
        // Up to 120 frames (4 s) for the complete animation to give way to GameOverPage.
        for (int i = 0; i < 120 && !Shown("GameOverPage"); i++)
        {
            Frames(1);
        }
        Assert.True(Global.distance >= 12);
        Assert.All(icons, icon => Assert.True(icon.transform.Find("Tick").gameObject.activeSelf));
        Assert.All(Zombies.GetComponentsInChildren<ZombieBehaviour>(true), z => Assert.Equal(ZombieData.ZombieType.Normal, z.type));
        Assert.Equal(GameEndType.MissionComplete, GameOverPage.instance.type);
        Assert.Equal(2, MissionData.CurrentMissionIndex);
        // Gold grows by the mission reward plus the coins collected and earned by distance in the
        // run.
        Assert.Equal(gold + MissionNumbericPlaining.rewards[1][0] + Global.collectedCoins + Global.distanceCoins, Profile.gold);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void CarDrivesSteersAndCrashesOffTheRoad()
    {
        StartRun(1);
        float z = Car.transform.position.z;
        // 60 frames are 2 s.
        Frames(60);
        // Forward by its speed (40 / 10 once the start ramp is done), a tenth of it as distance.
        Assert.Equal(4f, Car.Vz);
        // 6 to 8 in 2 s matches a Car.Vz of 4 after the start ramp.
        Assert.InRange(Car.transform.position.z - z, 6, 8);
        Assert.Equal(Car.transform.position.z / 10, Global.distance, 2);
        // Distance coins truncate: a distance of 0.7 gives 0.7 × 11 × 0.3 = 2.31, so 2.
        Assert.Equal((int)(Global.distance * 11 * 0.3f), Global.distanceCoins);

        EngineHost.HoldKey(KeyCode.D, true);
        Frames(15);
        EngineHost.HoldKey(KeyCode.D, false);
        float x = Car.transform.position.x;
        Assert.True(x > 0.2f);
        // On a phone the tilt steers.
        EngineHost.platform = RuntimePlatform.Android;
        EngineHost.acceleration = new Vector3(-0.5f, 0, 0);
        Frames(30);
        Assert.True(Car.transform.position.x < x - 0.2f);

        // A sharp tilt drifts (a trail each side).
        EngineHost.acceleration = new Vector3(0.9f, 0, 0);
        // Ten seconds of a 0.9 tilt leave two DriveTrail objects, carry the car past x 3.5 and end
        // the run.
        Frames(300);
        Assert.Equal(2, Object.FindObjectsOfType(typeof(DriveTrail)).Length);
        Assert.True(Car.transform.position.x > 3.5f);
        Assert.True(Global.isGameOver);
        // Two more frames let GameOverPage appear.
        Frames(2);
        Assert.Equal(GameEndType.MissionFailed, GameOverPage.instance.type);
        // A failed run leaves the mission index unchanged.
        Assert.Equal(1, MissionData.CurrentMissionIndex);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void CarCrashesOnAnObstacleAWallOrWhenZombiesPullItsHealthToZero()
    {
        StartRun(1);
        DriveIntoObstacle();
        Assert.True(Global.isGameOver);
        // The hit sound is checked through the sources on GameSound.instance.
        Assert.True(Playing("car_hitObstacle"));

        // Mission 5 has the left wire mesh: the car hits it before it leaves the road.
        StartRun(5);
        EngineHost.HoldKey(KeyCode.A, true);
        for (int i = 0; i < 300 && !Global.isGameOver; i++)
        {
            Frames(1);
        }
        Release();
        Assert.True(Global.isGameOver);
        // The run ends with the car between x -3 and -2, before it leaves the road.
        Assert.InRange(Car.transform.position.x, -3f, -2f);

        // A pull past the car's health tips it to 30 degrees, the next one over.
        StartRun(1);
        Car.pull(true, 100);
        // After the first pull the run is still going 3 s later; the second ends it within 2 s.
        Frames(90);
        Assert.False(Global.isGameOver);
        Car.pull(true, 10);
        for (int i = 0; i < 60 && !Global.isGameOver; i++)
        {
            Frames(1);
        }
        Assert.True(Global.isGameOver);
        Assert.True(Playing("car_rollOver"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void PressInAQuarterFiresThatSlotsGunAtTheZombieHangingThere()
    {
        StartRun(1);
        int kills = Global.record.killedZombieTotal;
        // An empty slot does nothing.
        GunStore.UnEquipGunAt(3);
        EngineHost.PointerDown(Program.ScreenPoint(Scenes.GunPlaces[3]));
        Frames(10);
        EngineHost.PointerUp(Program.ScreenPoint(Scenes.GunPlaces[3]));
        Frames(1);
        Assert.False(Global.hasAttacked);
        GunStore.EquipGunAt(GunData.GunType.GUN_INDEX_P99, 3);

        int slot = WaitForHangingZombie();
        var gun = GunStore.GetEquipedGunAt(slot);
        var blood = Zombies.HangingZombie[slot].GetComponent<ZombieGUI>();
        EngineHost.PointerDown(Program.ScreenPoint(Scenes.GunPlaces[slot]));
        Frames(1);
        // One frame of pressing fires one shot: 18 → 17 in all, 6 → 5 in the clip.
        Assert.Equal(17, gun.RestBullet);
        Assert.Equal(5, gun.CurrentClipBulletNum);
        // 35 of a level 0 zombie's 350.
        Frames(1);
        // 35 of 350 off leaves 1 - 0.1 = 0.9.
        Assert.Equal(0.9f, blood.percent, 3);
        // P99: 6 a clip, 2 a second, 0.7 s to reload, 18 in all; held on, the gun runs dry.
        bool reloading = false;
        // Play runs with fight false, so it changes no pointer and the press above stays held; the
        // lambda records whether the first clip ever ran dry (18 - 6 = 12 left, 0 in the clip).
        Play(400, false, () =>
        {
            reloading |= gun.RestBullet == 12 && gun.CurrentClipBulletNum == 0;
            return gun.RestBullet == 0;
        });
        Assert.True(reloading);
        Assert.Equal(0, gun.RestBullet);
        Assert.Equal(0, gun.CurrentClipBulletNum);
        // Kills pay by zombie level and count for the mission and achievements.
        Assert.True(Global.killedZombie > 0);
        // Every kill here is a level 0 zombie, paying CoinsPerZombie[0].
        Assert.Equal(Global.killedZombie * EconomicData.CoinsPerZombie[0], Global.collectedCoins);
        Assert.Equal(kills + Global.killedZombie, Global.record.killedZombieTotal);
        EngineHost.PointerUp(Program.ScreenPoint(Scenes.GunPlaces[slot]));
        Frames(1);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void NoGunMissionShowsTheBanAndFiresNothing()
    {
        // The turret is switched on, yet the no-gun mission gives the car none.
        TopGunData.isOn = true;
        LoadRun(20);
        Assert.True(MissionData.CurrentMission.withoutGunDriveDis);
        var symbol = GameObject.Find("BulletInfo0/Symbol").GetComponent<Sprite>();
        Assert.Equal(game.R.mission_icon_noweapon, symbol.ImageRegionKey);
        Assert.Null(Car.GetComponentInChildren<TopGunController>());
        Tap("buttonOK");
        EngineHost.PointerDown(Program.ScreenPoint(Scenes.GunPlaces[0]));
        Frames(10);
        Assert.False(Global.hasAttacked);
        // Ten frames of pressing leave slot 0's 18 bullets untouched.
        Assert.Equal(18, GunStore.GetEquipedGunAt(0).RestBullet);

        // Mission 77 asks for a drive and 35 kills, with the guns on.
        LoadRun(77);
        Assert.False(MissionData.CurrentMission.withoutGunDriveDis);
        // Two icons: the drive and the kills.
        Assert.Equal(2, MissionTip.instance.GetComponentsInChildren<MissionTipIcon>().Length);
    }

    [Fact]
    public void TurretFiresByItselfAtZombiesAheadOverheatsAndCools()
    {
        // The turret needs a dock level of at least 1.
        if (TopGunData.DockLevel == 0)
        {
            TopGunData.IncreaseLevel(TopGunData.SkillType.TYPE_DOCK);
        }
        LoadRun(1);
        TopGunData.isOn = true;
        EngineHost.LoadScene("game");
        Frames(20);
        Tap("buttonOK");
        Assert.NotNull(Car.GetComponentInChildren<TopGunController>());
        // fight is false, so every kill comes from the turret.
        Play(3000, false, () => TopGunData.isOverHeated);
        Assert.True(TopGunData.isOverHeated, "heat " + TopGunData.overHeatProgress + " kills " + Global.killedZombie + " over " + Global.isGameOver + " dist " + Global.distance);
        Assert.True(Shown("CoolInfo"));
        Assert.True(Global.killedZombie > 0);
        Assert.Equal(Global.killedZombie * EconomicData.CoinsPerZombie[0], Global.collectedCoins);
        // CoolCD seconds at 30 frames a second plus 10 frames to spare: a CoolCD of 3 gives 100
        // frames.
        Frames((int)(TopGunData.CoolCD * 30) + 10);
        Assert.Equal(0, TopGunData.overHeatProgress);
        Assert.False(Shown("CoolInfo"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ShockSetsOffAWaveAndNitroSpeedsTheCarEachTakingOne()
    {
        StartRun(2);
        Profile.NitroCount = 1;
        Profile.ShockCount = 2;
        Frames(60);
        Program.Tap("ShockBtn");
        Assert.Equal(1, Profile.ShockCount);
        Assert.Equal("1", GameObject.Find("ShockCount").GetComponent<TextSprite>().Text);
        Assert.Contains(Car.GetComponentsInChildren<ParticleSystem>(), p => p.name.StartsWith("ShockWave") && p.isPlaying);
        // Once a second at most.
        Program.Tap("ShockBtn");
        Assert.Equal(1, Profile.ShockCount);
        // After 30 frames (1 s) the next tap takes the last shock; at zero a tap takes nothing.
        Frames(30);
        Program.Tap("ShockBtn");
        Assert.Equal(0, Profile.ShockCount);
        Frames(30);
        Program.Tap("ShockBtn");
        Assert.Equal(0, Profile.ShockCount);

        Tap("NitroBtn");
        Assert.Equal(0, Profile.NitroCount);
        Assert.Equal("0", GameObject.Find("NitroCount").GetComponent<TextSprite>().Text);
        Assert.True(Car.isAcclerate);
        Frames(30);
        // Nitro adds 2 to Car.Vz.
        Assert.Equal(4f + 2, Car.Vz);
        // Safe from hits: an obstacle flies off.
        DriveIntoObstacle();
        Assert.False(Global.isGameOver);
        // At zero nothing happens.
        Tap("NitroBtn");
        Assert.Equal(0, Profile.NitroCount);
        // 8 s, then back to its speed and open to hits.
        Play(8 * 30, false);
        Assert.False(Car.isAcclerate);
        Assert.True(Car.Vz <= 4f);
        DriveIntoObstacle();
        Assert.True(Global.isGameOver);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ShockWaveKillsTheZombiesHangingOn()
    {
        StartRun(1);
        Profile.ShockCount = 1;
        // A shock wave in reserve while waiting for a zombie to hang on.
        int slot = WaitForHangingZombie();
        Tap("ShockBtn");
        // One frame after the tap the slot is empty.
        Frames(1);
        Assert.Null(Zombies.HangingZombie[slot]);
        Assert.True(Global.killedZombie > 0);
    }

    [Fact]
    public void BuyAmmoRefillsTheEmptyGunForItsGoldCost()
    {
        StartRun(1);
        var gun = GunStore.GetEquipedGunAt(0);
        EngineHost.PointerDown(Program.ScreenPoint(Scenes.GunPlaces[0]));
        // Play with fight false leaves the press on slot 0 held until the gun is empty.
        Play(600, false, () => gun.RestBullet == 0);
        EngineHost.PointerUp(Program.ScreenPoint(Scenes.GunPlaces[0]));
        Frames(20);
        // Not enough coins.
        int cost = gun.attributeStatic.AmmoCost;
        // One coin short: the tap leaves gold and bullets as they are and shows the message.
        Profile.gold = cost - 1;
        Tap("BuyAmmo");
        Assert.Equal(cost - 1, Profile.gold);
        Assert.Equal(0, gun.RestBullet);
        Assert.Equal("no enough coins!", GamingUICtrl.instance.messagePop.GetComponent<TextSprite>().Text);

        Profile.gold = cost;
        Tap("BuyAmmo");
        // Paying exactly the cost leaves 0 gold and refills all 18 bullets.
        Assert.Equal(0, Profile.gold);
        Assert.Equal(18, gun.RestBullet);
        Assert.False(Shown("BuyAmmo"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void HealthButtonRefillsHealthForGloryBySceneOnlyWhenHurt()
    {
        StartRun(31);
        Profile.meritorious = 5;
        // Full: nothing.
        Tap("AddBlood");
        Assert.Equal(5, Profile.meritorious);
        Car.pull(true, 40);
        Frames(2);
        // A pull of 40 takes health below 70%.
        Assert.True(CarBloodCtrl.instance.percent < 0.7f);
        // Scene 2 (missions 30..59) costs 5.
        Profile.meritorious = 4;
        Tap("AddBlood");
        Assert.Equal(4, Profile.meritorious);
        Assert.Equal("no enough glories!", GamingUICtrl.instance.messagePop.GetComponent<TextSprite>().Text);
        Profile.meritorious = 5;
        Tap("AddBlood");
        // Paying all 5 glories refills health on the next frame.
        Assert.Equal(0, Profile.meritorious);
        Frames(1);
        Assert.Equal(1f, CarBloodCtrl.instance.percent);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void PauseStopsTimeResumeGoesOnSoundFlipsQuitLeavesWithoutTheRunsCoins()
    {
        StartRun(1);
        Frames(60);
        Tap("PauseBtn");
        Assert.True(Global.isPaused);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePage"));
        float z = Car.transform.position.z;
        Frames(30);
        // With Time.timeScale 0 the car stays put for 30 frames.
        Assert.Equal(z, Car.transform.position.z);
        AudioListener.volume = 1;
        // Each tap flips AudioListener.volume between 1 and 0.
        Tap("SoundBtn");
        Assert.Equal(0, AudioListener.volume);
        Tap("SoundBtn");
        Assert.Equal(1, AudioListener.volume);
        Tap("ResumeBtn");
        Assert.False(Global.isPaused);
        Assert.False(Shown("PausePage"));
        Frames(30);
        Assert.True(Car.transform.position.z > z);

        int gold = Profile.gold;
        Assert.True(Global.distanceCoins > 0);
        var loads = new List<string>();
        EngineHost.onSceneLoaded += loads.Add;
        Tap("PauseBtn");
        Tap("QuitBtn");
        Frames(5);
        EngineHost.onSceneLoaded -= loads.Add;
        // Quitting goes through "SampleLoading" to "firstMenu", puts Time.timeScale back to 1 and
        // leaves gold as it was before the run, despite the distance coins earned.
        Assert.Equal(new[] { "SampleLoading", "firstMenu" }, loads);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(gold, Profile.gold);
    }

    [Fact]
    public void PauseIsIgnoredOnceTheRunIsOver()
    {
        StartRun(1);
        EngineHost.HoldKey(KeyCode.D, true);
        // Ten seconds holding D take the car off the road and end the run.
        Frames(300);
        Release();
        Assert.True(Global.isGameOver);
        Tap("PauseBtn");
        Assert.False(Shown("PausePage"));
    }

    // The revive after a crash in the middle of a zombie pull and a nitro boost: the car is free
    // of the pull, the zombies pull it again, the revive's boost ends and nitro works again; a
    // revived roll-over can be tipped again and the turret fires again.
    [Fact]
    public void AReviveLetsTheZombiesPullAgainEndsItsBoostAndRestartsTheTurret()
    {
        Profile.meritorious = 5;
        Profile.NitroCount = 2;
        StartRun(2);
        // fight is false, so only the zombies act on the car until it is pulled.
        Play(1800, false, () => Car.bePulled);
        Program.Tap("NitroBtn");
        Assert.True(Car.bePulled && Car.isAcclerate);
        Car.Crash();
        Frames(5);
        // The "ok" tap revives the car; it is free of the pull afterwards.
        Program.Tap("ok");
        Assert.False(Car.bePulled);
        Play(900, false, () => Car.bePulled);
        Assert.True(Car.bePulled);
        // Once the revive's boost has ended, nitro takes the second charge.
        Play(600, false, () => !Car.isAcclerate);
        Tap("NitroBtn");
        Assert.Equal(0, Profile.NitroCount);

        if (TopGunData.DockLevel == 0)
        {
            TopGunData.IncreaseLevel(TopGunData.SkillType.TYPE_DOCK);
        }
        Profile.meritorious = 5;
        LoadRun(1);
        TopGunData.isOn = true;
        EngineHost.LoadScene("game");
        Frames(20);
        Tap("buttonOK");
        // Two pulls past its health roll the car over.
        Car.pull(true, 100);
        Frames(90);
        Car.pull(true, 10);
        Frames(60);
        Assert.True(Global.isGameOver);
        Tap("ok");
        // After the revive a new pull takes hold within 8 frames.
        Car.pull(true, 10);
        Frames(8);
        Assert.True(Car.bePulled);
        int heat = TopGunData.overHeatProgress;
        Frames(150);
        // Over 150 frames (5 s) the turret's heat rises, so it is firing again.
        Assert.True(TopGunData.overHeatProgress > heat);
        Assert.Empty(EngineHost.exceptions);
    }
}
