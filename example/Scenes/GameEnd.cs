using UnityEngine;
using static Builder;

// The end of a run in the game scene (revive offer, result page, gift, mission-complete flash,
// stories, talk) and the tutorial tips under Prefabs/Tutorial/. World z orders the touch: lower is
// in front; each page moves itself to its z when shown.
public static partial class Scenes
{
    // The result page's seals, one per reward kind.
    static GameObject _glorySeal, _nitroSeal, _shockSeal;

    static partial void RegisterGameEnd()
    {
        _glorySeal = EngineHost.MakePrefab(() => EndSeal("GlorySeal"));
        _nitroSeal = EngineHost.MakePrefab(() => EndSeal("NitroSeal"));
        _shockSeal = EngineHost.MakePrefab(() => EndSeal("ShockSeal"));

        // Tips with a Continue button (TutorialCache.ShowShake, ShowZombieTip, ShowKnockDownZombie,
        // ShowTutorialDoubleHurt); the shake and zombie tips are Sprites, the others RGBARectangles.
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialShake", () => Tip(SpriteBackdrop("TutorialShake")));
        EngineHost.RegisterPrefab("Prefabs/Tutorial/ZombieTip", () =>
        {
            var go = Tip(SpriteBackdrop("ZombieTip"));
            var tip = Add<TutorialZombieTip>(go);
            tip.arrow = Sprite("arrow", go.transform, 0, 60, -1);
            tip.arrow.isTouchAble = false;
            tip.text = Text("text", go.transform, "num_white", 0, 120);
            return go;
        });
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialKnockDown", () => Tip(Backdrop("TutorialKnockDown", null, 0).gameObject));
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialDoubleHurt", () => Tip(Backdrop("TutorialDoubleHurt", null, 0).gameObject));
        // A tap anywhere closes the shoot tip.
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialShoot", () => SpriteBackdrop("TutorialShoot"));
        // The white circle lies over the real button, which the touch reaches through it.
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialShockWave", () => CircleTip("TutorialShockWave", ShockPlace));
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialShockNitro", () => CircleTip("TutorialShockNitro", NitroPlace));
        // The equipment page's upgrade button (menu scene), under the circle of TutorialCtrl.
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialLaser", () =>
        {
            var back = Backdrop("TutorialLaser", null, 0);
            var ctrl = Add<TutorialCtrl>(back.gameObject);
            ctrl.circle = Sprite("WhiteCircle", back.transform, 0, -120, -1);
            ctrl.text = Text("text", back.transform, "num_white", 0, 60);
            return back.gameObject;
        });
    }

    static partial void BuildGameEnd(Transform root)
    {
        BuildRecovery(root);
        BuildGameOverPage(root);

        var gift = Node("GiftSend", root, 0, 0, -10);
        Clip(Add<GiftSend>(gift), "GiftSend", 0.5f);
        EndBackdropSprite("Background", gift.transform, 1);
        Sprite("GunName", gift.transform, 0, 100, -1).isTouchAble = false;
        Sprite("Gun", gift.transform, 0, 0, -1).isTouchAble = false;

        var complete = Add<MissionCompleteAnim>(Node("MissionCompleteAnim", root, 0, 0, -10));
        Clip(complete, "MissionComplete", 1f);
        complete.light = Add<AlphaAnim>(Sprite("light", complete.transform).gameObject);
        complete.missionLight = Add<AlphaAnim>(Sprite("missionLight", complete.transform, 0, 60).gameObject);
        complete.light.GetComponent<Sprite>().isTouchAble = false;
        complete.missionLight.GetComponent<Sprite>().isTouchAble = false;
        complete.ball = Node("ball", complete.transform);

        // In front of the mission board and the tips: the opening story holds the run until skipped.
        var story = Add<Story>(Backdrop("Story", root, -40).gameObject);
        story.print = Add<PrintText>(Text("print", story.transform, "num_white", 0, 40).gameObject);
        story.skip = Sprite("skip", story.transform, 360, -190, -1);

        var talk = Node("TalkCtrl", root, 0, 0, -10);
        Add<Rectangle>(talk).UpdateSize(854, 480);
        talk.GetComponent<Rectangle>().isTouchAble = true;
        Add<TalkCtrl>(talk);
    }

    // Paid revive: OK (with its pressed look), cancel, the count and the cost.
    static void BuildRecovery(Transform root)
    {
        var back = Backdrop("RecoveryCtrl", root, -10);
        var recovery = Add<RecoveryCtrl>(back.gameObject);
        recovery.showAnimation = Add<Animation>(back.gameObject);
        Clip(recovery, "RecoveryShow", 0.3f);
        var t = back.transform;
        recovery.ok = Sprite("ok", t, 100, -120, -1);
        recovery.press = Node("press", recovery.ok.transform);
        recovery.cancel = Sprite("cancel", t, -100, -120, -1);
        recovery.time = Text("time", t, "num_white", 0, 60);
        recovery.cost = Text("cost", t, "num_blue", 0, 0);
    }

    // The result page: title, distance and kill tallies with their coins, the total, seals,
    // Next/Retry and Quit. The buttons' show clips scale their own frames (the stand-in samples no
    // curves), so the buttons are not under them.
    static void BuildGameOverPage(Transform root)
    {
        var go = Node("GameOverPage", root, 0, 0, -5);
        var page = Add<GameOverPage>(go);
        Clip(page, "GameOverShow", 0.5f, "StartDataAnimation");
        var t = go.transform;
        var touch = Add<GameOverTouchDelegate>(go);
        touch.mainBg = EndBackdropSprite("mainBg", t, 1);
        page.title = Sprite("title", t, 0, 180, -1);
        page.title.isTouchAble = false;
        page.driveDistance = Tally("driveDistance", t, 100);
        page.zombieKilled = Tally("zombieKilled", t, 40);
        page.coinsValue = Text("coinsValue", t, "num_golden", 0, -20);
        touch.nextBtn = Sprite("nextBtn", t, 150, -170, -1);
        touch.quitBtn = Sprite("quitBtn", t, -150, -170, -1);
        page.retryBtn = Add<Animation>(Node("RetryFrame", t, 150, -170, -2));
        page.quitBtn = Add<Animation>(Node("QuitFrame", t, -150, -170, -2));
        Clip(page.retryBtn, "RetryShow", 0.3f);
        Clip(page.quitBtn, "QuitShow", 0.3f);
        page.gameMainUiAnim = root.GetComponent<Animation>();
        page.GLORY_PREFAB = _glorySeal;
        page.NITRO_PREFAB = _nitroSeal;
        page.SHOCK_PREFAB = _shockSeal;
    }

    static CoinsAnimation Tally(string name, Transform parent, float y)
    {
        var tally = Add<CoinsAnimation>(Node(name, parent, 0, y));
        tally.srcValue = Text("srcValue", tally.transform, "num_white", -100, 0);
        tally.dstValue = Text("dstValue", tally.transform, "num_golden", 100, 0);
        return tally;
    }

    static GameObject EndSeal(string name)
    {
        var seal = Sprite(name, null);
        seal.isTouchAble = false;
        Add<SealAnimation>(seal.gameObject);
        Text("Count", seal.transform, "num_blue", 0, -40);
        return seal.gameObject;
    }

    // A full-screen touchable Sprite (Backdrop is the RGBARectangle one).
    static Sprite EndBackdropSprite(string name, Transform parent, float z)
    {
        var s = Sprite(name, parent, 0, 0, z);
        s.SetSize(new Vector2(854, 480));
        return s;
    }

    static GameObject SpriteBackdrop(string name)
    {
        return EndBackdropSprite(name, null, 0).gameObject;
    }

    static GameObject Tip(GameObject go)
    {
        Sprite("Continue", go.transform, 0, -150, -1);
        return go;
    }

    static GameObject CircleTip(string name, Vector2 place)
    {
        var back = Backdrop(name, null, 0);
        Sprite("WhiteCircle", back.transform, place.x, place.y, -1);
        return back.gameObject;
    }
}
