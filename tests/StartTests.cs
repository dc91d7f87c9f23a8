/*
 * Drives the start path and the main menu through the engine host. Each test loads a scene, runs
 * frames and taps named objects, then checks the scenes loaded, the recorded Java calls, the logs,
 * quit requests and saved prefs. Loads and Stop bracket a window in which every scene load is
 * recorded. MainMenu sets the mission index before loading, because the menu's buttons depend on
 * it, and FirstScene clears a once-per-process flag so the first scene sets up as at a real start.
 * Tests that change shop, ad or user settings outliving them restore those in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Lantevan.BannerAd;
using Lantevan.Transport;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    // The scene loads from now until the returned list's owner unsubscribes.
    static List<string> Loads()
    {
        var loads = new List<string>();
        // Each load appends its scene name in order. Stop removes the same method group, which
        // matches because delegate equality compares target and method.
        EngineHost.onSceneLoaded += loads.Add;
        return loads;
    }

    static void Stop(List<string> loads)
    {
        EngineHost.onSceneLoaded -= loads.Add;
    }

    static MainTouchEventDelegate MainMenu(int missionIndex)
    {
        MissionData.CurrentMissionIndex = missionIndex;
        EngineHost.LoadScene(Scenes.MainMenuPage);
        // One frame lets the menu start before its delegate is looked up.
        Frames(1);
        return Builder.Find<MainTouchEventDelegate>("MainMenu");
    }

    // The first scene as at a process start: ApplicationLifeTrack's once-per-process flag is clear.
    static void FirstScene()
    {
        // The flag is private, hence reflection. Left set by an earlier test, it would make the
        // first scene skip its set-up.
        typeof(ApplicationLifeTrack).GetField("_inited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        EngineHost.LoadScene(Scenes.First);
    }

    [Fact]
    public void StartFetchesTheAdSettingsThroughTheProxyLoadsFirstMenuAndThePackageCheckQuits()
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint for the proxy
        // address.
        var proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        // Accepts one connection and returns just its request line, so the test sees the URL asked
        // for without answering.
        Task<string> request = Task.Run(() =>
        {
            using (var client = proxy.AcceptTcpClient())
            {
                return new StreamReader(client.GetStream()).ReadLine();
            }
        });
        // The check below expects the ad-settings request to reach this listener as a proxied GET
        // with the full URL.
        Environment.SetEnvironmentVariable("WWW_PROXY", "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        var loads = Loads();
        try
        {
            FirstScene();
            EngineHost.Frames(Program.StartFrames);
            // Bounds the wait at five seconds if no request arrives.
            Assert.True(request.Wait(5000));
            Assert.Equal("GET " + FTAdSettingTransport.BASE_URL + " HTTP/1.1", request.Result);
        }
        finally
        {
            // Runs even when an assertion fails, so the variable and listener never outlive the
            // test.
            Environment.SetEnvironmentVariable("WWW_PROXY", null);
            proxy.Stop();
            Stop(loads);
        }
        Assert.Equal(new[] { Scenes.First, "firstMenu" }, loads);
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void LoadingTheFirstSceneAgainRunsTheSetUpOnce()
    {
        FirstScene();
        Frames(1);
        // The second load finds the flag set by the first, so exactly one initOfferWall call may
        // be recorded.
        EngineHost.LoadScene(Scenes.First);
        Frames(1);
        Assert.Single(EngineHost.javaCalls, c => c.Contains(".initOfferWall("));
    }

    [Fact]
    public void StoryAndEndlessFadeOutAndLoadTheFactoryWithTheirMode()
    {
        foreach (var (button, mode) in new[] { ("taskModeBtn", GameMode.MISSION), ("endlessModeBtn", GameMode.ENDLESS) })
        {
            EngineHost.Reset();
            MainMenu(1);
            // Starting from the other mode proves the tap sets the mode.
            Global.gameMode = mode == GameMode.MISSION ? GameMode.ENDLESS : GameMode.MISSION;
            var loads = Loads();
            Assert.True(Program.Tap(button));
            // Right after the tap the menu is still loaded and the mask has begun fading in; the
            // scene change waits for the fade.
            Assert.Equal(Scenes.MainMenuPage, EngineHost.loadedLevelName);
            Assert.True(Mask.instance.self.color.a > 0);
            Frames(Program.SettleFrames);
            Stop(loads);
            // Only the first two loads are compared: the loading scene, then menu.
            Assert.Equal(new[] { "SampleLoading", "menu" }, loads.Take(2));
            Assert.Equal(mode, Global.gameMode);
        }
    }

    [Fact]
    public void EndlessIgnoresTapsWhileTheMissionIndexIsZero()
    {
        // With mission index 0 the endless button must leave the menu loaded.
        var main = MainMenu(0);
        Tap("endlessModeBtn");
        Assert.Equal(Scenes.MainMenuPage, EngineHost.loadedLevelName);
        Assert.Equal(Color.black, ((RGBARectangle)main.endlessModeBtn.transform.Find("Text").GetComponent<Sprite>()).color);
    }

    [Fact]
    public void AchievementLoadsTheAchievementScene()
    {
        MainMenu(1);
        var loads = Loads();
        Tap("achievementBtn");
        Stop(loads);
        Assert.Equal(new[] { "SampleLoading", "achievement" }, loads.Take(2));
    }

    [Fact]
    public void QuitSavesAndQuits()
    {
        MainMenu(1);
        Profile.gold = 4321;
        Tap("quitBtn");
        Assert.True(EngineHost.quitRequested);
        // The menu's OnDestroy saved before the quit wrote the file that the next start reads.
        EngineHost.ReloadPlayerPrefs();
        Assert.Equal(4321, PlayerPrefs.GetInt("crossx_ProfileGoldKey"));
    }

    [Fact]
    public void EscapeShowsTheExitDialogOrQuitsWhenItHasNothingToShow()
    {
        var main = MainMenu(1);
        // Two frames let the key press be seen and handled.
        EngineHost.PressKey(KeyCode.Escape);
        Frames(2);
        Assert.True(main.exitDialog.gameObject.activeSelf);
        Assert.False(EngineHost.quitRequested);

        main.exitDialog.Hide();
        // With no icons the dialog has nothing to show, so the next Escape quits instead.
        FTBannerAdSource.instance.icons.Clear();
        EngineHost.PressKey(KeyCode.Escape);
        Frames(2);
        Assert.False(main.exitDialog.gameObject.activeSelf);
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void TheShopShowsThePacksWithPricesAndSaleBadgesAndBillingPaysNothing()
    {
        // Discounting pack 1 changes static shop tables, which the finally block resets so later
        // tests see no sale.
        ShopData.Discount(1, 0.25f);
        try
        {
            MainMenu(1);
            Profile.gold = 1000;
            Profile.meritorious = 10;
            Profile.purchaseGoldTotal = 0;
            Profile.purchaseGloryTotal = 0;
            FirstPurchaseDialog.hasShowed = false;
            Tap("shopBtn");
            // The first-purchase dialog grows in front of the packs until its OK closes it.
            Tap("FirstPurchaseOk");
            Assert.True(FirstPurchaseDialog.hasShowed);
            var shop = ShopTouchEventDelegate.instance;
            Assert.True(shop.gameObject.activeSelf);
            ShopItem plain = shop.items[0].GetComponent<ShopItem>(), sale = shop.items[1].GetComponent<ShopItem>();
            Assert.Equal("d1p99", plain.transform.Find("Cost").GetComponent<TextSprite>().Text);
            Assert.Equal("20000", plain.transform.Find("Get").GetComponent<TextSprite>().Text);
            Assert.False(plain.sale.activeSelf);
            Assert.True(sale.sale.activeSelf);
            Assert.Equal("25b", sale.sendPercent.Text);
            Assert.Equal("68750", sale.finalGet.Text);

            Tap("ShopItem1");
            // The pay call must carry 68750, the final amount shown on the sale item, and end with
            // the product id for index 1.
            Assert.Contains(EngineHost.javaCalls, c => c.Contains(".pay(") && c.EndsWith(", 68750, 4.99, 1, " + IAPData.GetPIDByIndex(1) + ")"));
            // Tapping only asks to pay; with no payment confirmed, gold and glory stay unchanged
            // after ten frames.
            Frames(10);
            Assert.Equal(1000, Profile.gold);
            Assert.Equal(10, Profile.meritorious);
        }
        finally
        {
            ShopData.disCount[1] = false;
            ShopData.sendPercent[1] = 0;
        }
    }

    [Fact]
    public void APaidItemIsCreditedWithTheFirstPurchaseBonusAndSaved()
    {
        Profile.gold = 1000;
        Profile.NitroCount = 3;
        Profile.purchaseGoldTotal = 0;
        Profile.purchaseGloryTotal = 0;
        // getPayItems then reports a completed purchase of item 1 for the menu's Start to credit.
        EngineHost.SetJavaAnswer("getPayItems", "1:4.99");
        // The menu's Start checks for completed purchases.
        MainMenu(1);
        // Gold expected: the starting 1000, plus a 10000 first-purchase bonus, plus pack 1's final
        // amount.
        Assert.Equal(1000 + 10000 + ShopData.FinalGet(1), Profile.gold);
        // Nitro rises from 3 to 8 with the purchase.
        Assert.Equal(8, Profile.NitroCount);
        Assert.True(Profile.isPaidUser);
        Assert.Contains(EngineHost.javaCalls, c => c.EndsWith("clearPayItems()"));
        // Reading back from the file shows the credit was saved, not only held in memory.
        EngineHost.ReloadPlayerPrefs();
        Assert.Equal(Profile.gold, PlayerPrefs.GetInt("crossx_ProfileGoldKey"));
    }

    [Fact]
    public void WithTheHackAppInstalledThePurchaseIsRefusedWithAToast()
    {
        MainMenu(1);
        FirstPurchaseDialog.hasShowed = true;
        Tap("shopBtn");
        // Set only now, so opening the shop is unaffected.
        EngineHost.SetJavaAnswer("isInstalled", true);
        Tap("ShopItem0");
        // The installed-package check must come first, and a true answer yields a toast with no
        // pay call.
        Assert.Contains(EngineHost.javaCalls, c => c.Contains("isInstalled(cc.cz.madkite.freedom)"));
        Assert.Contains(EngineHost.javaCalls, c => c.Contains(".toast("));
        Assert.DoesNotContain(EngineHost.javaCalls, c => c.Contains(".pay("));
    }

    [Fact]
    public void TheTimedAwardWaitsThreeHoursThenGivesThreeGloryAndRestarts()
    {
        PlayerPrefs.SetInt("crossx_isAwardTimeArrived", 0);
        // One hour since the last reward leaves part of the three-hour wait. The time text is
        // checked only by its leading part, since the seconds follow the clock.
        RewardNotification.lastRewardTime = DateTime.Now.AddHours(-1).Ticks;
        MainMenu(1);
        var award = Builder.Find<TimeAwardCtrl>("TimeAward");
        Profile.meritorious = 10;
        Assert.False(award.get.isTouchAble);
        Assert.StartsWith("1@59@", award.time.Text);
        Tap("get");
        // A tap while locked gives nothing.
        Assert.Equal(10, Profile.meritorious);

        // Three hours back makes the award due on the next frame.
        RewardNotification.lastRewardTime = DateTime.Now.AddHours(-3).Ticks;
        Frames(1);
        Assert.True(award.get.isTouchAble);
        Assert.Equal("0@0@0", award.time.Text);
        Tap("get");
        // 10 plus the award of 3 gives 13.
        Assert.Equal(13, Profile.meritorious);
        Assert.False(award.get.isTouchAble);
        // Taking the award restarts the timer and locks the button again.
        Assert.StartsWith("2@59@", award.time.Text);
    }

    [Fact]
    public void TheTickBoxFlipsNotificationsAndTheBackgroundSchedulesTheReward()
    {
        // Starting false, one tap must turn notifications on.
        Global.isNotificationOn = false;
        MainMenu(1);
        Tap("notiSure");
        Assert.True(Global.isNotificationOn);

        // The first scene's kept object hears the pause.
        FirstScene();
        EngineHost.SendApplicationPause(true);
        Assert.Contains(EngineHost.javaCalls, c => c.StartsWith("com.lantevan.crossx.CrossxNotificationCtrl.showNotification("));
    }

    [Fact]
    public void TheStartUpAdFollowsTheWeightsAndSkipsTheFeatureAdForAFirstTimeUser()
    {
        // The first menu's package check quits after the frame; the ad choice is what the first scene
        // asks of its MenuBootStrap.
        EngineHost.LoadScene("firstMenu");
        // The instance set up by firstMenu; ShowFullScreenAd is called on it directly for each
        // case.
        var boot = MenuBootStrap.instance;
        bool firstUser = Global.isFirstUser;
        try
        {
            // Each case sets the two ad weights and the first-user flag, then expects exactly one
            // matching ad line or none. Full ad_elsano_per shows the feature ad unless the user is
            // new, full ad_chartboost_per calls showChartBoost, and zero for both falls through to
            // showApplovin.
            foreach (var (elsano, chartboost, isFirst, shown) in new[] {
                (1f, 0f, false, "GameAdShow: feature ad shown"), (1f, 0f, true, null),
                (0f, 1f, false, "showChartBoost()"), (0f, 0f, false, "showApplovin()") })
            {
                FTAdSetting.ad_elsano_per = elsano;
                FTAdSetting.ad_chartboost_per = chartboost;
                Global.isFirstUser = isFirst;
                // Clearing first means only this call's output is counted.
                EngineHost.logs.Clear();
                EngineHost.javaCalls.Clear();
                boot.ShowFullScreenAd();
                var ads = EngineHost.logs.Concat(EngineHost.javaCalls).Where(l => l.Contains("GameAdShow") || l.Contains("showChartBoost") || l.Contains("showApplovin")).ToList();
                Assert.Equal(shown == null ? 0 : 1, ads.Count);
                Assert.True(shown == null || ads[0].Contains(shown), shown);
            }
        }
        finally
        {
            // Restores the weights and flag that the other tests run with.
            FTAdSetting.ad_elsano_per = 1;
            FTAdSetting.ad_chartboost_per = 0;
            Global.isFirstUser = firstUser;
        }
        // The package check left from firstMenu runs on this frame and requests the quit.
        Frames(1);
        Assert.True(EngineHost.quitRequested);
    }
}
