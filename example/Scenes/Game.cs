/*
 * Registers the loading and game scenes and the prefabs the run loads by resource path, and builds
 * those scenes in code. RegisterGamePrefabs fills the static prefab fields (_zombies,
 * _obstacleModels, _combos and the single effect and row prefabs). BuildGame and BuildHud hand
 * those fields straight to managers, so they must be set before the game scene is built. BuildGame
 * creates the 2D layer, the sounds, the 3D world and its managers, then the HUD, and passes the
 * HUD root to BuildGameEnd.
 */
using UnityEngine;
using static Builder;

// The loading screen, the game scene (the run) and the prefabs the run loads or is wired with.
public static partial class Scenes
{
    // Game-scene HUD places (2D world units, the screen centre at 0,0) that a finger reaches.
    public static readonly Vector2 NitroPlace = new Vector2(-380, -190);
    public static readonly Vector2 ShockPlace = new Vector2(380, -190);
    // A point in each screen quarter clear of the HUD buttons: gun slots 0..3 (left-top,
    // left-bottom, right-top, right-bottom).
    public static readonly Vector2[] GunPlaces = { new Vector2(-150, 120), new Vector2(-150, -120), new Vector2(150, 120), new Vector2(150, -120) };

    /// <summary>
    /// Each name becomes its own AudioSource on the GameSound object, holding a one-second clip of
    /// that name, added in this order.
    /// </summary>
    public static readonly string[] GameSounds = { "car_destroy", "car_drifting", "car_hitObstacle", "car_hitObstacle_side",
        "car_hitObstacle_side_2", "car_hitWall", "car_nitro", "car_rollOver", "electric", "fireball", "gun_empty", "gun_reload",
        "mission_complete", "mission_fail", "signature", "upgrade_click", "zombie_dropDown", "zombie_grasp", "zombie_hitByCar",
        "zombie_hurt" };

    /// <summary>
    /// Each name is registered under Prefabs/DriveCars/ with the same Car builder and one shared
    /// trail, so in this code the cars differ only in name.
    /// </summary>
    static readonly string[] CarNames = { "car_polo", "car_luhu", "car_humvee", "car_GT", "car_YUEYE", "car_bianfuche", "car_pao1", "car_pao2" };

    // Inspector-wired prefabs (assets, made once).
    static GameObject[] _zombies, _combos, _bloods;
    /// <summary>
    /// One array for each obstacle type A to E, at indices 0 to 4, each holding two separately made
    /// block prefabs.
    /// </summary>
    static GameObject[][] _obstacleModels;
    static GameObject _stain, _fire, _shockWave, _attackEffect, _missionTipIcon, _boardRow, _boardSpecialRow, _boardReward;

    // The end-of-run pages (RecoveryCtrl, GameOverPage, GiftSend, MissionCompleteAnim, Story, TalkCtrl,
    // TutorialCtrl), built at the end of the game scene under root: the HUD ("GameMainUI", whose
    // Animation has the "GameMainShow" clip GameOverPage plays backwards).
    static partial void BuildGameEnd(Transform root);
    static partial void RegisterGameEnd();

    static partial void RegisterGame()
    {
        EngineHost.RegisterScene("loading", BuildLoading);
        EngineHost.RegisterScene("game", BuildGame);
        // Prefabs are registered here, next to the scenes, so the static prefab fields are filled
        // before BuildGame reads them.
        RegisterGamePrefabs();
        RegisterGameEnd();
    }

    static void BuildLoading()
    {
        // Ui2D resets the Wire grid and creates the atlas with every key, so the sprites below
        // resolve their images.
        Ui2D();
        // At z -90 the page sits 10 units in front of the 2D camera, which Ui2D places at z -100.
        var go = Node("Loading", null, 0, 0, -90);
        var map = Add<Sprite>(go);
        // 854 x 480 is the same full-page size given to the game's touch layer and mission board.
        map.SetSize(new Vector2(854, 480));
        map.isTouchAble = true;
        var loading = Add<Loading>(go);
        loading.touchToContinue = Sprite("touchToContinue", go.transform, 0, -200, -1);
        Add<AlphaAnim>(loading.touchToContinue.gameObject);
        loading.selfPosition = Sprite("selfPosition", go.transform, 0, 0, -1);
        Add<AlphaAnim>(loading.selfPosition.gameObject);
        // The bar's parent is hidden when the load ends.
        loading.loadingBar = Sprite("loadingBar", Node("LoadingBarBg", go.transform, 0, -160, -1).transform);
        // Wire runs last, so only the Loading fields not set above get placeholder children.
        Wire(loading);
    }

    static void BuildGame()
    {
        var ui = Ui2D();
        // The 2D camera only draws the HUD; the run's camera is the main one.
        ui.gameObject.tag = "Untagged";
        Add<GameBootStrap>(Node("GameBootStrap"));

        var sound = Node("GameSound");
        var gameSound = Add<GameSound>(sound);
        foreach (var n in GameSounds)
        {
            // AddComponent is used rather than Add, because Add would return the first AudioSource
            // every time instead of giving each sound its own.
            sound.AddComponent<AudioSource>().clip = new AudioClip { name = n, length = 1 };
        }
        // The background and gun sources sit on children, apart from the per-sound sources on
        // GameSound itself.
        gameSound.background = Add<AudioSource>(Node("background", sound.transform));
        gameSound.background.clip = new AudioClip { name = "background" };
        gameSound.gunSource = Add<AudioSource>(Node("gunSource", sound.transform));
        // Sized from GunData.gunSoundNames, so each listed gun sound name gets a clip of the same
        // name, in the same order.
        gameSound.gunClips = new AudioClip[GunData.gunSoundNames.Length];
        for (int i = 0; i < gameSound.gunClips.Length; i++)
        {
            gameSound.gunClips[i] = new AudioClip { name = GunData.gunSoundNames[i] };
        }

        // The world: the following camera, road, zombies, obstacles and effects.
        var cam = Node("MainCamera", null, 0, 2.5f, -4);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<CameraController>(cam);
        // WindBox is a child 2 units ahead of the camera, so it moves with it; EffectManager
        // receives it below.
        var windBox = Node("WindBox", cam.transform, 0, 0, 2);
        Add<RoadManager>(Node("RoadManager"));
        var zombies = Add<ZombieManager>(Node("ZombieManager"));
        zombies.zombiePrefabs = _zombies;
        var obstacles = Add<CreateObstacle>(Node("CreateObstacle"));
        // Obstacle types A to E take _obstacleModels 0 to 4 in order.
        obstacles.TypeA_Prefabs = _obstacleModels[0];
        obstacles.TypeB_Prefabs = _obstacleModels[1];
        obstacles.TypeC_Prefabs = _obstacleModels[2];
        obstacles.TypeD_Prefabs = _obstacleModels[3];
        obstacles.TypeE_Prefabs = _obstacleModels[4];
        obstacles.combiePrefabs = _combos;
        var effects = Add<EffectManager>(Node("EffectManager"));
        effects.bloodPrefabs = _bloods;
        effects.bloodStainPrefab = _stain;
        effects.firePrefab = _fire;
        effects.shockWavePrefab = _shockWave;
        effects.windBox = windBox;
        var controller = Add<GameController>(Node("GameController"));
        controller.zombieManager = zombies;
        controller.obstacleManager = obstacles;

        var hud = BuildHud();
        // The end-of-run pages are parented under the HUD root that BuildHud returns.
        BuildGameEnd(hud);
    }

    // The run's 2D pages: touch quarters, nitro/shock, pause, gun and health bars, goals, briefing.
    static Transform BuildHud()
    {
        var hud = Node("GameMainUI");
        // Clip calls Add<Animation> on the same object again and gets this component back, so
        // GameMainShow lands on the HUD's own Animation.
        Clip(Add<Animation>(hud), "GameMainShow", 0.3f);

        // The touch layer sits at z 20, farther from the 2D camera than the HUD buttons at z 0.
        var touch = Node("GameTouch", hud.transform, 0, 0, 20);
        var quarters = Add<Rectangle>(touch);
        quarters.UpdateSize(854, 480);
        quarters.isTouchAble = true;
        var game = Add<GameTouchDelegate>(touch);
        game.NitroBtn = Sprite("NitroBtn", hud.transform, NitroPlace.x, NitroPlace.y);
        // The counters are children of their buttons, 30 units below them, so they move with them.
        Text("NitroCount", game.NitroBtn.transform, "num_white", 0, -30);
        game.ShockBtn = Sprite("ShockBtn", hud.transform, ShockPlace.x, ShockPlace.y);
        Text("ShockCount", game.ShockBtn.transform, "num_white", 0, -30);
        game.attackCtrl = Node("AttackCtrl", hud.transform);
        Clip(Add<Animation>(game.attackCtrl), "ShowShootBtn", 0.5f);
        for (int i = 0; i < 4; i++)
        {
            var p = GunPlaces[i];
            // Button0 to Button3 sit on GunPlaces 0 to 3 in order but are made untouchable,
            // leaving those points to the GameTouch rectangle.
            Sprite("Button" + i, game.attackCtrl.transform, p.x, p.y).isTouchAble = false;
        }
        var bulletInfo = Node("BulletInfo", hud.transform);
        Clip(Add<Animation>(bulletInfo), "BulletInfoShow", 0.5f);
        game.bulletInfo = Add<AnimationRealTime>(bulletInfo);
        // Bullet counters sit at x ±330 and y ±100, in the same slot order as GunPlaces: left-top,
        // left-bottom, right-top, right-bottom.
        var bulletPlaces = new[] { new Vector2(-330, 100), new Vector2(-330, -100), new Vector2(330, 100), new Vector2(330, -100) };
        for (int i = 0; i < 4; i++)
        {
            var info = Node("BulletInfo" + i, bulletInfo.transform, bulletPlaces[i].x, bulletPlaces[i].y);
            Text("BulletRest", info.transform, "num_white", 0, -20);
            Text("BulletCount", info.transform, "num_white");
            Sprite("Symbol", info.transform).isTouchAble = false;
            Sprite("BuyAmmo", info.transform);
            Add<FloatCost>(Text("TextAmmoCost", info.transform, "num_golden").gameObject);
            // index ties each updater to its gun slot, 0 to 3.
            Add<BulletInfoUpdater>(info).index = i;
        }

        var gaming = Add<GamingUICtrl>(Node("GamingUI", hud.transform));
        gaming.prefab_attackEffect = _attackEffect;
        gaming.warnings = new WarningFlash[4];
        for (int i = 0; i < 4; i++)
        {
            // Each warning sits at twice its gun point's x, ±300, at the same y, farther out than
            // its slot.
            var warning = Sprite("Warning" + i, gaming.transform, GunPlaces[i].x * 2, GunPlaces[i].y);
            warning.isTouchAble = false;
            // GetComponent<Sprite> returns the Slash sprite itself, so after AlphaAnim is added
            // its touch is turned off.
            Add<AlphaAnim>(Sprite("Slash", warning.transform).gameObject).GetComponent<Sprite>().isTouchAble = false;
            gaming.warnings[i] = Add<WarningFlash>(warning.gameObject);
        }
        // The nitro and shock buttons come in with this clip.
        gaming.tools = Add<Animation>(Node("Tools", gaming.transform));
        Clip(gaming.tools, "ShowNitroAndShock", 0.5f);
        Add<AnimationRealTime>(gaming.tools.gameObject);
        // Shares the BulletInfo object's Animation rather than making a second one.
        gaming.bulltInfo = bulletInfo.GetComponent<Animation>();
        gaming.messagePop = Add<FloatCost>(Text("MessagePop", gaming.transform, "num_white").gameObject);

        var topBar = Add<TopBarTouchDelegate>(Node("TopBar", hud.transform));
        // At 390, 200 the button sits near the top-right corner of the 854 x 480 page.
        topBar.pauseBtn = Sprite("PauseBtn", topBar.transform, 390, 200);

        var blood = Add<CarBloodCtrl>(Node("CarBlood", hud.transform, -250, 210));
        blood.bloodFront = Sprite("bloodFront", blood.transform);
        blood.bloodFront.isTouchAble = false;
        blood.bloodHurt = Sprite("bloodHurt", blood.transform);
        blood.bloodHurt.isTouchAble = false;
        blood.add = Sprite("AddBlood", blood.transform, 100, 0);
        // loop is set on the returned clip, so AddBloodFlash repeats once it is played.
        Clip(blood.add, "AddBloodFlash", 0.5f).loop = true;
        blood.floatcost = Add<FloatCost>(Text("BloodCost", blood.transform, "num_blue").gameObject);

        Add<UpdateDistanceUI>(Text("Distance", hud.transform, "num_white", 0, 210).gameObject);
        var tip = Add<MissionTip>(Node("MissionTip", hud.transform, 0, 150));
        tip.PREFAB_MISSION_TIP = _missionTipIcon;
        tip.bestDistance = Node("BestDistance", tip.transform);
        Text("Value", tip.bestDistance.transform, "num_white");
        // Wire fills tutorial along with MissionTip's other unset fields and returns the
        // component, so tutorial can be made untouchable straight away.
        Wire(tip).tutorial.isTouchAble = false;
        var cool = Add<CoolInfoCtrl>(Node("CoolInfo", hud.transform, 0, -150));
        cool.cd = Text("cd", cool.transform, "num_red");

        var slide = Node("SlideAd", hud.transform);
        Add<FTSlideAd>(slide);
        Add<SlideAdCtrl>(slide);

        // The pause page is one z step in front of the HUD root, and its buttons one step further
        // in front.
        var pause = Backdrop("PausePage", hud.transform, -1, false).gameObject;
        var pauseTouch = Add<PausePageTouchDelegate>(pause);
        pauseTouch.resumeBtn = Sprite("ResumeBtn", pause.transform, 0, 60, -1);
        pauseTouch.quitBtn = Sprite("QuitBtn", pause.transform, 0, -60, -1);
        pauseTouch.soundBtn = Sprite("SoundBtn", pause.transform, 200, 0, -1);
        Add<PausePage>(pause);

        var boardGo = Node("MissionBoard", hud.transform, 0, 0, -1);
        Add<Sprite>(boardGo).SetSize(new Vector2(854, 480));
        var board = Add<MissionBoard>(boardGo);
        // Five goal kinds share one row prefab; only the special-zombie goal and the reward have
        // their own.
        board.PREFAB_DRIVE_DISTANCE = board.PREFAB_DIRVE_WITHOUT_GUN = board.PREFAB_HIT_ZOMBIE =
            board.PREFAB_KILL_ZOMBIE_BYGUNS = board.PREFAB_KILL_ZOMBIE_ALL = _boardRow;
        board.PREFAB_KILL_SPECIAL_ZOMBIE = _boardSpecialRow;
        board.PREFAB_REWARD = _boardReward;
        board.buttonOK = Sprite("buttonOK", boardGo.transform, 0, -170, -1);
        board.levelValue = Text("levelValue", boardGo.transform, "num_white", 0, 180);
        return hud.transform;
    }

    static void RegisterGamePrefabs()
    {
        // One trail prefab is made here and captured by every car builder below.
        var trail = EngineHost.MakePrefab(() =>
        {
            var go = Node("Trail");
            Add<TrailRenderer>(go);
            Add<DriveTrail>(go);
            return go;
        });
        foreach (var name in CarNames)
        {
            // A foreach gives each pass its own name variable, so each registered lambda builds
            // its own car name.
            EngineHost.RegisterPrefab("Prefabs/DriveCars/" + name, () => Car(name, trail));
        }
        for (int i = 1; i <= 3; i++)
        {
            // Road1 to Road3 share one builder; Sky1 to Sky3 are empty nodes 20 up and 100 ahead.
            EngineHost.RegisterPrefab("Prefabs/Environment/Road/Road" + i, () => Road());
            EngineHost.RegisterPrefab("Prefabs/Environment/Sky/Sky" + i, () => Node("Sky", null, 0, 20, 100));
        }
        EngineHost.RegisterPrefab("Prefabs/Environment/TunnelGate", () => Node("TunnelGate"));
        EngineHost.RegisterPrefab("Prefabs/Effect/Nitro/NitrogenEff", () => Effect("NitrogenEff"));
        EngineHost.RegisterPrefab("Prefabs/Effect/Explosion/Explosion", () => Effect("Explosion"));
        var laser = EngineHost.MakePrefab(() =>
        {
            var go = Node("Laser");
            Add<MeshRenderer>(go);
            Add<LaserController>(go);
            return go;
        });
        // The laser, fire-ball and electric prefabs are made once and shared by all three TopGun
        // prefabs.
        var fireBall = EngineHost.MakePrefab(() => Effect("FireBall"));
        var electric = EngineHost.MakePrefab(() =>
        {
            var go = Node("Electric");
            Add<LineRenderer>(go);
            return go;
        });
        for (int i = 1; i <= 3; i++)
        {
            // TopGun01 to TopGun03 are built the same way; only the path differs.
            EngineHost.RegisterPrefab("Prefabs/Weapons/TopGun0" + i, () =>
            {
                var go = Node("TopGun");
                Add<ParticleSystem>(go);
                Add<AudioSource>(go);
                Node("Body", go.transform);
                var gun = Add<TopGunController>(go);
                gun.prefabLaser = laser;
                gun.FireBallPrefab = fireBall;
                gun.Electric = electric;
                return go;
            });
        }

        _zombies = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The type is copied into a variable declared inside the loop. A for loop shares one i
            // across all passes, so a lambda run after the loop would read 4.
            var type = (ZombieData.ZombieType)i;
            _zombies[i] = EngineHost.MakePrefab(() => Zombie(type));
        }
        _obstacleModels = new GameObject[5][];
        for (int i = 0; i < 5; i++)
        {
            // The two block prefabs of each type come from separate MakePrefab calls on the same
            // ObstacleModel builder.
            _obstacleModels[i] = new[] { EngineHost.MakePrefab(ObstacleModel), EngineHost.MakePrefab(ObstacleModel) };
        }
        // 0..3 single obstacles (the simple groups), 4..12 two side by side across the road's middle.
        _combos = new GameObject[13];
        for (int i = 0; i < _combos.Length; i++)
        {
            // n is the per-pass copy of i, for the same reason as type above.
            int n = i;
            _combos[i] = EngineHost.MakePrefab(() => Combo(n));
        }
        _bloods = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            _bloods[i] = EngineHost.MakePrefab(() => Effect("Blood"));
        }
        _stain = EngineHost.MakePrefab(() => Effect("BloodStain"));
        _fire = EngineHost.MakePrefab(() => Effect("Fire"));
        _shockWave = EngineHost.MakePrefab(() => Effect("ShockWave"));
        _attackEffect = EngineHost.MakePrefab(() =>
        {
            var go = Node("AttackEff");
            var eff = Add<AttackEffCtrl>(go);
            // FadeOut and Hide are both sent at 0.6 seconds, in the order their events were added.
            Clip(eff, "AttackEff", 0.6f, "FadeOut", "Hide");
            eff.bg = Sprite("bg", go.transform);
            eff.label = Sprite("label", go.transform);
            Add<AlphaAnim>(eff.bg.gameObject);
            Add<AlphaAnim>(eff.label.gameObject);
            return go;
        });
        _missionTipIcon = EngineHost.MakePrefab(() =>
        {
            // Sprite with a null parent makes a root object, and the builder returns its
            // GameObject.
            var go = Sprite("MissionTipIcon", null);
            go.isTouchAble = false;
            Text("CurrentValue", go.transform, "num_white", 0, -30);
            Text("GoalValue", go.transform, "num_white", 30, -30);
            Sprite("Tick", go.transform).isTouchAble = false;
            Add<MissionTipIcon>(go.gameObject);
            return go.gameObject;
        });
        _boardRow = EngineHost.MakePrefab(() =>
        {
            var go = Node("Goal");
            Text("Value", go.transform, "num_white", 100, 0);
            return go;
        });
        _boardSpecialRow = EngineHost.MakePrefab(() =>
        {
            var go = Sprite("SpecialGoal", null);
            Sprite("Body", go.transform);
            Text("Value", go.transform, "num_white", 100, 0);
            return go.gameObject;
        });
        _boardReward = EngineHost.MakePrefab(() =>
        {
            var go = Node("Reward");
            Sprite("Icon", go.transform);
            Text("Count", go.transform, "num_white", 60, 0);
            return go;
        });
    }

    static GameObject Effect(string name)
    {
        var go = Node(name);
        Add<ParticleSystem>(go);
        return go;
    }

    // A car 1.2 wide, 0.8 high and 2.4 long (its Body's bounds), its wheels turning, zombies hanging
    // at its four corners.
    static GameObject Car(string name, GameObject trail)
    {
        var go = Node(name);
        Add<Rigidbody>(go);
        var box = Add<BoxCollider>(go);
        box.size = new Vector3(1.2f, 0.8f, 2.4f);
        // A centre 0.4 up lifts the 1.2 x 0.8 x 2.4 box so it spans y 0 to 0.8, with its base on
        // the car's origin.
        box.center = new Vector3(0, 0.4f, 0);
        var body = Node("Body", go.transform, 0, 0.4f, 0);
        body.transform.localScale = new Vector3(1.2f, 0.8f, 2.4f);
        Add<MeshRenderer>(body);
        Add<ShakeBody>(body);
        foreach (var wheel in new[] { "Object01", "Object02" })
        {
            // Object01 and Object02 each get their own Animation with a looping one-second
            // RotateWheel clip.
            Clip(Add<Animation>(Node(wheel, go.transform)), "RotateWheel", 1f).loop = true;
        }
        var car = Add<DriveCar>(go);
        // Hang points sit at x ±0.7, just outside the box's half width of 0.6; 0.6 forward or back
        // of centre; at y 0.5, inside the box's 0 to 0.8 height.
        car.ZombieHangPositionLF = new Vector3(-0.7f, 0.5f, 0.6f);
        car.ZombieHangPositionLB = new Vector3(-0.7f, 0.5f, -0.6f);
        car.ZombieHangPositionRF = new Vector3(0.7f, 0.5f, 0.6f);
        car.ZombieHangPositionRB = new Vector3(0.7f, 0.5f, -0.6f);
        car.TopGunPosition = new Vector3(0, 0.6f, 0);
        // z -1.2 is the rear face of the 2.4-long box.
        car.NitroPosition = new Vector3(0.3f, 0.2f, -1.2f);
        car.PrefabTrail = trail;
        return go;
    }

    // One road segment (20 long) with its side wire meshes, the walls.
    static GameObject Road()
    {
        var go = Node("Road");
        foreach (var side in new[] { -1, 1 })
        {
            // The walls at x ±2.8 are 5.6 apart centre to centre; each is 0.1 thick and 20 long,
            // the segment's length.
            var mesh = Node(side < 0 ? "LeftWireMesh" : "RightWireMesh", go.transform, side * 2.8f, 0, 0);
            Add<BoxCollider>(mesh).size = new Vector3(0.1f, 1, 20);
        }
        return go;
    }

    static GameObject Zombie(ZombieData.ZombieType type)
    {
        var go = Node("Zombie" + type);
        var box = Add<BoxCollider>(go);
        // A 0.5 x 1.6 x 0.5 box centred 0.8 up spans y 0 to 1.6, standing on the origin.
        box.size = new Vector3(0.5f, 1.6f, 0.5f);
        box.center = new Vector3(0, 0.8f, 0);
        Add<MeshRenderer>(Node("Skin", go.transform));
        var sound = Add<ZombieSound>(go);
        sound.roar = new AudioClip { name = "roar" };
        sound.roar2 = new AudioClip { name = "roar2" };
        var gui = Add<ZombieGUI>(go);
        gui.bloodBarFront = new Texture2D(40, 6);
        gui.bloodBarBg = new Texture2D(42, 8);
        gui.crit = new Texture2D(64, 32);
        var zombie = Add<ZombieBehaviour>(go);
        zombie.type = type;
        foreach (var loop in new[] { "idle", "hang" })
        {
            Clip(zombie, loop, 1f).loop = true;
        }
        // Only idle and hang loop; these clips play once and carry no events.
        Clips(zombie, 1f, "jump", "die1", "die2", "grasp", "attack", "head_shoot", "attack_finish", "hitAndBack_left", "hitAndBack_right");
        // Any type not matched here, including a value outside the named cases, gets
        // NormalZombieBehaviour.
        switch (type)
        {
            case ZombieData.ZombieType.Strength: Add<StrengthZombieBehaviour>(go); break;
            case ZombieData.ZombieType.Recover: Add<RecoveryZombieBehaviour>(go); break;
            case ZombieData.ZombieType.Miss: Add<MissZombieBehaviour>(go); break;
            default: Add<NormalZombieBehaviour>(go); break;
        }
        return go;
    }

    // A 1 x 1 x 1 block on the road: the trigger zombies are knocked by, a body for its flight.
    static GameObject ObstacleModel()
    {
        var go = Node("Block");
        go.tag = "Obstacle";
        // A trigger collider reports contacts without a collision response, and the kinematic body
        // is not moved by physics, only by code.
        Add<BoxCollider>(go).isTrigger = true;
        Add<Rigidbody>(go).isKinematic = true;
        Add<MeshRenderer>(Node("render", go.transform));
        Node("shadow", go.transform);
        return go;
    }

    static GameObject Combo(int index)
    {
        var go = Node("Obstacles" + index);
        var combo = Add<ObstacleCombine>(go);
        // Indices 4 and up are the double groups, matching the two x places below.
        combo.hasMultiObstacle = index >= 4;
        // Double groups place two obstacles 1.1 apart, centred on the road's middle.
        var xs = index < 4 ? new[] { 0f } : new[] { -0.55f, 0.55f };
        foreach (var x in xs)
        {
            // The type is the index mod 5. Combo 4 gives one obstacle of type 4, combo 5 two of
            // type 0, and combo 7 two of type 2.
            Add<ObstacleClass>(Node("Obstacle", go.transform, x)).type = (ObstacleType)(index % 5);
        }
        return go;
    }
}
