/*
 * Tests the 2D UI layer and the ad plumbing against the engine host. Each test builds a scene with
 * EngineHost.Build and the Builder helpers, then drives it with pointer events and Frames, so the
 * behaviour goes through the same per-frame updates the game uses. The sprite tests check
 * callbacks recorded in a shared list, mesh vertices and lossy bounds. The ad-settings tests point
 * the WWW download at a local AdSettingsServer by swapping the WWW_PROXY environment variable,
 * then poll until the transport reports done. Several tests write static state (FTAdSetting
 * fields, the current culture) and assert on messages collected in EngineHost.logs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Lantevan.BannerAd;
using Lantevan.Transport;
using UnityEngine;
using Xunit;
using static Builder;

// The 2D framework: touch routing, images and text, tweens, lists, the ad settings
// download and the exit dialog ad, each through the real input path and frame loop.
public class FrameworkTests : GameTest
{
    /// <summary>
    /// Builds a sprite at depth z whose three touch handlers each append "&lt;name&gt; down",
    /// "click" or "up" to the shared calls list and return true; the routing tests assert on the
    /// order of entries in that list.
    /// </summary>
    static Sprite Touchable(string name, float z, List<string> calls)
    {
        var s = Sprite(name, null, 0, 0, z);
        s.touchDown = w => { calls.Add(name + " down"); return true; };
        s.touchClick = w => { calls.Add(name + " click"); return true; };
        s.touchUp = w => { calls.Add(name + " up"); return true; };
        return s;
    }

    [Fact]
    public void PressAndReleaseReachTheNearerSprite()
    {
        var calls = new List<string>();
        // Far is built first at z 0 and Near at z -10, both at the origin; the tap reaches only
        // Near, so here the lower z counts as the nearer sprite.
        EngineHost.Build(() => { Ui2D(); Touchable("Far", 0, calls); Touchable("Near", -10, calls); });
        Tap("Near");
        Assert.Equal(new[] { "Near down", "Near click", "Near up" }, calls);
    }

    [Fact]
    public void PressMovedOutOfTheBoundEndsThroughTouchUp()
    {
        var calls = new List<string>();
        EngineHost.Build(() => { Ui2D(); Touchable("Button", 0, calls); });
        EngineHost.PointerDown(Program.ScreenPoint(new Vector2(0, 0)));
        Frames(1);
        // The press starts inside the button and then moves 200 units to the right before release;
        // the expected list has no "click", so leaving the bound drops the click but still
        // delivers the up.
        EngineHost.PointerMove(Program.ScreenPoint(new Vector2(200, 0)));
        Frames(1);
        EngineHost.PointerUp(Program.ScreenPoint(new Vector2(200, 0)));
        Frames(2);
        Assert.Equal(new[] { "Button down", "Button up" }, calls);
    }

    [Fact]
    public void SetImageSizesTheMeshAndTextLaysOutOneGlyphPerCharacter()
    {
        Sprite s = null;
        TextSprite t = null;
        EngineHost.Build(() => { Ui2D("icon"); s = Sprite("Icon", Node("Panel").transform); t = Text("Score", null, "num_white"); });
        // A region whose texture has no material is not found.
        ResourcesManager.instance.imageRegionList.Add(new ImageRegion("bare", 1024, 1024, "bare_atlas", new Rect(0, 0, ButtonSize, ButtonSize)));
        // The region is added after the scene is built, so the lookup map is rebuilt here before
        // SetImage can see "bare".
        ResourcesManager.instance.ForceInitMap();
        s.SetImage("bare");
        // The logged path lists the game object first and then its parent, because Icon was
        // created under Panel.
        Assert.Contains(EngineHost.logs, l => l.Contains("can't find image:bare,GameObject:Icon-->Panel"));
        // An explicit 10 x 20 size set first is replaced by the region's ButtonSize square once
        // the image is set.
        s.SetSize(new Vector2(10, 20));
        s.SetImage("icon");
        Assert.Equal("icon", s.ImageRegionKey);
        Assert.Equal(new Vector2(ButtonSize, ButtonSize), s.LocalSize);
        Assert.Same(ResourcesManager.instance.materials[0], s.renderer.sharedMaterial);
        // SetLM(100, 0) places the left edge, so the lossy bound's xMin lands on 100 to one
        // decimal place.
        s.SetLM(100, 0);
        Assert.Equal(100, s.LossyBound.xMin, 1);

        // A failed lookup leaves the previous image key in place and only logs.
        s.SetImage("no_such_image");
        Assert.Equal("icon", s.ImageRegionKey);
        Assert.Contains(EngineHost.logs, l => l.Contains("can't find image:no_such_image,GameObject:Icon-->Panel"));

        t.Text = "123";
        // Three characters give three quads of four vertices each: 3 * 4 = 12.
        Assert.Equal(12, t.textMesh.EnsureMesh().vertices.Length);
        Assert.Equal(new Vector2(3 * ButtonSize, ButtonSize), t.LocalSize);
        // With left alignment the box starts at x 0 and is centred vertically, from -ButtonSize/2
        // to +ButtonSize/2.
        Assert.Equal(new Rect(0, -ButtonSize / 2, 3 * ButtonSize, ButtonSize), t.LossyBound);
        t.textMesh.align = TextMeshWrapper.Align.Middle;
        // Middle alignment shifts the box left by half its width (1.5 * ButtonSize); Right
        // alignment below shifts it by the full width.
        Assert.Equal(new Rect(-1.5f * ButtonSize, -ButtonSize / 2, 3 * ButtonSize, ButtonSize), t.LossyBound);
        t.textMesh.align = TextMeshWrapper.Align.Right;
        Assert.Equal(new Rect(-3 * ButtonSize, -ButtonSize / 2, 3 * ButtonSize, ButtonSize), t.LossyBound);

        // Wrapped with a margin: the second glyph doesn't fit with its margin, so it starts a second
        // row, one half-scaled row below the first however often the text is set.
        t.textMesh.align = TextMeshWrapper.Align.Left;
        // Two bare glyphs fit, since 2 * ButtonSize is less than 2 * ButtonSize + 15; adding the
        // margin of 10 is what makes the second glyph fail to fit.
        t.textMesh.breakWidth = (int)ButtonSize * 2 + 15;
        t.textMesh.lineHeight = (int)ButtonSize;
        t.textMesh.scaleFactor = new Vector2(1, 0.5f);
        t.Text = "12";
        // The margin is set after the text, so the mesh read next shows that a margin change alone
        // lays the text out again.
        t.Margin = 10;
        Vector3[] glyphs = t.textMesh.EnsureMesh().vertices;
        // Vertex 4 is the first corner of the second glyph; x 0 means that glyph starts a new row
        // at the left edge.
        Assert.Equal(0, glyphs[4].x);
        // The row step is lineHeight ButtonSize times the 0.5 vertical scale, which gives
        // ButtonSize / 2.
        Assert.Equal(ButtonSize / 2, glyphs[0].y - glyphs[4].y);

        // Another shader than the atlas material's: the image is set without a material, with an error.
        s.renderer.material = new Material(Shader.Find("Other"));
        s.SetImage("icon");
        Assert.Contains(EngineHost.logs, l => l.Contains("Can't find key:atlas"));
    }

    [Fact]
    public void TweensMoveOverFramesOnceStopsAndLoopStartsOver()
    {
        Sprite s = null;
        EngineHost.Build(() => { Ui2D(); s = Sprite("Tweened", null); });
        var line = AnimationCurve.Linear(0, 0, 1, 1);
        // All three tweens run on a linear 0-to-1 curve: position from 0 to 300, angle from 0 to
        // 90, scale from 1 to 3; only the rotation loops.
        s.trans = new[] { new TransAnimation { startPosition = Vector2.zero, endPosition = new Vector2(300, 0), curve = line } };
        s.rotate = new[] { new RotateAnimation { startAngle = 0, endAngle = 90, curve = line, wrapMode = WrapMode.LOOP } };
        s.scale = new[] { new ScaleAnimation { startScale = 1, endScale = 3, curve = line } };
        s.trans[0].Play();
        s.rotate[0].Play();
        s.scale[0].Play();
        Frames(15);
        // After 15 frames each window is near the halfway point: 130-150 of 300, 40-47 of 90
        // degrees, 1.8-2 on the way from 1 to 3.
        Assert.InRange(s.position.x, 130, 150);
        Assert.InRange(s.transform.eulerAngles.z, 40, 47);
        Assert.InRange(s.transform.localScale.x, 1.8f, 2);

        // Frame 45 in total: the one-shot tweens have stopped at their end values, while the
        // looping rotation is back in the same 40-47 window it showed at frame 15.
        Frames(30);
        Assert.Equal(300, s.position.x, 1);
        Assert.Equal(3, s.transform.localScale.x, 1);
        Assert.False(s.trans[0].isPlaying);
        Assert.False(s.scale[0].isPlaying);
        Assert.True(s.rotate[0].isPlaying);
        Assert.InRange(s.transform.eulerAngles.z, 40, 47);

        // An end callback that plays the tween again with a new callback: the new one reports too.
        int ends = 0;
        s.trans[0].Play(() => s.trans[0].Play(() => ends++));
        Frames(70);
        // Only the inner callback increments ends, and it runs exactly once.
        Assert.Equal(1, ends);
    }

    [Fact]
    public void UVAnimationThatEndsCallsWhenUVAnimationEnd()
    {
        Sprite s = null;
        EngineHost.Build(() =>
        {
            Ui2D("frame_a", "frame_b");
            s = Sprite("Flipbook", null);
            s.renderer.material = new Material(Shader.Find("Lantevan2D/UnlitTransparent"));
            s.uvAnimations = new[] { new UVAnimation { frameNames = new[] { "frame_a", "frame_b" }, frameDuration = 0.1f, mode = UVAnimation.Mode.ONCE },
                new UVAnimation { frameNames = new[] { "frame_a", "frame_b" }, frameDuration = 0.1f } };
        });
        var ends = new List<int>();
        s.whenUVAnimationEnd = (sprite, index) => ends.Add(index);
        s.PlayAnimation(0);
        Frames(30);
        // Only animation 0, set to ONCE, reports its end, and it stays on its last frame, frame_b.
        Assert.Equal(new[] { 0 }, ends);
        Assert.Equal("frame_b", s.ImageRegionKey);

        // A mode never assigned plays on past the last frame.
        s.PlayAnimation(1);
        Frames(30);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void DraggingAListScrollsItAndReleaseSnapsToAnItem()
    {
        UIList list = null;
        var items = new List<Sprite>();
        EngineHost.Build(() =>
        {
            Ui2D();
            list = Add<UIList>(Node("List"));
            // The list is 300 wide with items 100 apart, so if it is centred on 0 its left edge is
            // at -150 and the first item's centre is at -150 + 50 = -100, as asserted below.
            list.UpdateSize(300, ButtonSize);
            list.isTouchAble = true;
            list.forcedItem = true;
            list.ItemSize = 100;
            for (int i = 0; i < 5; i++)
            {
                items.Add(Sprite("Item" + i, null));
                list.AddItem(items[i]);
            }
        });
        var forced = new List<int>();
        list.delegateItemForced = forced.Add;
        Assert.Equal(-100, items[0].position.x, 1);

        EngineHost.PointerDown(Program.ScreenPoint(new Vector2(0, 0)));
        Frames(1);
        // Five moves of 26 each take the pointer from 0 to -130.
        for (int x = -26; x >= -130; x -= 26)
        {
            EngineHost.PointerMove(Program.ScreenPoint(new Vector2(x, 0)));
            Frames(1);
        }
        // Item0 moved from -100 to -230, the same 130 units as the drag.
        Assert.Equal(-230, items[0].position.x, 1);

        EngineHost.PointerUp(Program.ScreenPoint(new Vector2(-130, 0)));
        Frames(60);
        // After release the list settles with item 3 centred at 0, and delegateItemForced is
        // called once, with index 3.
        Assert.Equal(new[] { 3 }, forced);
        Assert.Equal(0, items[3].position.x, 1);
    }

    /// <summary>
    /// An empty behaviour whose only job is to host the coroutine.
    /// </summary>
    class Runner : MonoBehaviour
    {
    }

    // Runs FTAdSettingTransport.LoadCoroutine on a scene behaviour, with WWW going through `server`.
    static FTAdSettingTransport LoadAdSettings(AdSettingsServer server)
    {
        // The previous proxy value is restored in finally, so the override never outlives this
        // call.
        string old = Environment.GetEnvironmentVariable("WWW_PROXY");
        Environment.SetEnvironmentVariable("WWW_PROXY", server.Url);
        try
        {
            Runner runner = null;
            EngineHost.Build(() => runner = Add<Runner>(Node("Runner")));
            var transport = new FTAdSettingTransport();
            runner.StartCoroutine(transport.LoadCoroutine());
            var clock = Stopwatch.StartNew();
            // Polls for at most 10 seconds of wall time, stepping one frame and sleeping 5 ms each
            // round; the Assert.True below then fails instead of hanging.
            while (!transport.isDone && clock.Elapsed.TotalSeconds < 10)
            {
                Frames(1);
                Thread.Sleep(5);
            }
            Assert.True(transport.isDone);
            return transport;
        }
        finally
        {
            Environment.SetEnvironmentVariable("WWW_PROXY", old);
        }
    }

    [Fact]
    public void AdSettingsComeThroughTheProxyAndFillFTAdSetting()
    {
        // Preset to true so the assertion further down shows that the download turned it off.
        FTAdSetting.isEnableOfferwallLocal = true;
        // On a device whose culture writes a decimal comma.
        var culture = CultureInfo.CurrentCulture;
        // Under de-DE a comma is the decimal separator, yet "0.25" must still come out as 0.25f.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // The first line's fields 1 and 0 set isEnableAd true and isEnableOfferwallLocal
            // false; "admob: ca-app-pub-1" yields the ID with the space trimmed; the next lines
            // give the two offerwall shares, the cutoff JSON kept verbatim and the three ad
            // shares.
            using (var server = new AdSettingsServer("1;x;0\nline two\nadmob: ca-app-pub-1\n0.25;0.75\n{\"car\":50}\n0.5;0.25;0.125\n"))
            {
                LoadAdSettings(server);
                // Exactly one request is made: a GET of BASE_URL that passes through the proxy.
                Assert.Equal(new[] { "GET " + FTAdSettingTransport.BASE_URL + " HTTP/1.1" }, server.requests);
            }
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.True(FTAdSetting.isEnableAd);
        Assert.False(FTAdSetting.isEnableOfferwallLocal);
        Assert.Equal("ca-app-pub-1", FTAdSetting.admobID);
        Assert.Equal(0.25f, FTAdSetting.offerwall_tapjoy_per);
        Assert.Equal(0.75f, FTAdSetting.offerwall_sponsorpay_per);
        Assert.Equal("{\"car\":50}", FTAdSetting.cutoff);
        Assert.Equal(0.5f, FTAdSetting.ad_elsano_per);
        Assert.Equal(0.25f, FTAdSetting.ad_chartboost_per);
        Assert.Equal(0.125f, FTAdSetting.ad_applovin_per);
    }

    [Fact]
    public void ShortOrFailedAdSettingsKeepWhatWasReadAndLog()
    {
        // Values preset here that the short download never reaches must survive it.
        FTAdSetting.offerwall_tapjoy_per = 0.5f;
        FTAdSetting.cutoff = "kept";
        using (var server = new AdSettingsServer("0;x;1\nline two\nadmob:short-id\n"))
        {
            // The body stops after the admob line; the first two lines are applied, and the read
            // of the missing fourth line ends in a logged IndexOutOfRangeException.
            LoadAdSettings(server);
        }
        Assert.False(FTAdSetting.isEnableAd);
        Assert.Equal("short-id", FTAdSetting.admobID);
        Assert.Equal(0.5f, FTAdSetting.offerwall_tapjoy_per);
        Assert.Equal("kept", FTAdSetting.cutoff);
        Assert.Contains(EngineHost.logs, l => l.Contains("IndexOutOfRangeException"));

        using (var server = new AdSettingsServer("1;x;1\n\nadmob:other\n", "404 Not Found"))
        {
            // On a 404 status nothing from the body is applied: admobID keeps "short-id" and the
            // status is logged.
            LoadAdSettings(server);
        }
        Assert.Equal("short-id", FTAdSetting.admobID);
        Assert.Contains(EngineHost.logs, l => l.Contains("404"));
    }

    // The exit dialog with the feed of promoted games, as the main menu scene holds them.
    static FTExitDialogAdLandscape ExitDialog(int games)
    {
        // Each game in the feed gets a name, a market link and a 64 x 64 icon; the dialog gets
        // textures for its background, item rows and buttons.
        FTExitDialogAdLandscape dialog = null;
        EngineHost.Build(() =>
        {
            var feed = Add<FTBannerAdSource>(Node("FTBannerAdSource"));
            for (int i = 0; i < games; i++)
            {
                feed.icons.Add(new BannerAdSource { gameName = "Game" + i, marketLink = "market://details?id=game" + i, icon = new Texture2D(64, 64) });
            }
            dialog = Add<FTExitDialogAdLandscape>(Node("ExitDialog"));
            dialog.background = new Texture2D(600, 420);
            dialog.itemBackground = new Texture2D(560, 130);
            dialog.button = new Texture2D(120, 40);
            dialog.okButton = new Texture2D(100, 50);
        });
        return dialog;
    }

    // A pointer press and release at a point of the dialog's GUI space (y down, 854 x 480).
    static void Click(float guiX, float guiY)
    {
        // Turns the dialog's y-down GUI coordinates into y-up screen coordinates, so for example
        // guiY 365 becomes screen y 115.
        EngineHost.Tap(new Vector2(guiX, 480 - guiY));
    }

    [Fact]
    public void ExitDialogShowsPromotedGamesAndAnswersItsButtons()
    {
        var dialog = ExitDialog(2);
        // The dialog starts hidden; Show activates it and returns true when the feed has games.
        Assert.False(dialog.gameObject.activeSelf);
        Assert.True(dialog.Show());
        Assert.True(dialog.gameObject.activeSelf);
        // The second game's Download button.
        Click(527, 365);
        // The tap at (527, 365) opened only the second game's link.
        Assert.Equal(new[] { "market://details?id=game1" }, EngineHost.openedUrls);
        // The button at (577, 430) closes the dialog without quitting; the one at (277, 430)
        // further down requests quit.
        Click(577, 430);
        Assert.False(dialog.gameObject.activeSelf);
        Assert.False(EngineHost.quitRequested);

        dialog.Show();
        Click(277, 430);
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void ExitDialogWithAnEmptyFeedStaysHidden()
    {
        var dialog = ExitDialog(0);
        // With no games, Show returns false and never activates the dialog.
        Assert.False(dialog.Show());
        Assert.False(dialog.gameObject.activeSelf);
    }
}
