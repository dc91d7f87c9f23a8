using System.Collections.Generic;
using Lantevan.BannerAd;
using UnityEngine;
using static Builder;

// One builder per scene the game loads, registered under the scene's name.
public static partial class Scenes
{
    // The first scene's name is not in the code: any name the host starts with.
    public const string First = "start";
    // The main menu page without MenuBootStrap, whose package check quits on this stand-in.
    public const string MainMenuPage = "mainMenuPage";

    public static readonly string[] UiSounds = { "buy_ok", "buy_show", "common_button", "down_show", "factory_force_car",
        "factory_show", "getCoins", "gunshop_equip_gun", "gunshop_force_gun1", "slot_spin", "slot_stop", "unlock_car",
        "upgrade_click", "upgrade_finish1", "upgrade_finish_now1" };

    static partial void RegisterMenu();
    static partial void RegisterUpgrade();
    static partial void RegisterAchievement();
    static partial void RegisterGame();

    public static void Register()
    {
        EngineHost.RegisterScene(First, BuildFirst);
        EngineHost.RegisterScene("firstMenu", () => BuildFirstMenu(true));
        EngineHost.RegisterScene(MainMenuPage, () => BuildFirstMenu(false).Show());
        EngineHost.RegisterScene("SampleLoading", BuildSampleLoading);
        RegisterMenu();
        RegisterUpgrade();
        RegisterAchievement();
        RegisterGame();
    }

    static void BuildFirst()
    {
        var go = Node("ApplicationLifeTrack");
        var loading = Node("Loading");
        Add<GoToGameTest>(loading).loadingTexture = new Texture2D(854, 480);
        var track = Add<ApplicationLifeTrack>(go);
        track.loadingObject = loading;
        track.loader = Add<FTGameAdLoader>(go);
        track.sceneName = "firstMenu";
        // The Java side sends its purchase and offer-wall messages to this kept object.
        Add<SomeCallBacks>(go);
    }

    // The parts of the menu scenes every page leans on: the 2D camera and atlas, the fade mask, the
    // UI sounds, the achievement bar.
    public static void Common()
    {
        Ui2D("main_shop", "main_shop_press", "main_shop_text", "main_shop_text_press", "shop_close", "shop_close_press");
        Add<Mask>(Backdrop("Mask", null, -50, false).gameObject);
        var sound = Node("UISound");
        var clips = new List<AudioClip>();
        foreach (var n in UiSounds)
        {
            clips.Add(new AudioClip { name = n });
        }
        Add<UISound>(sound).clips = clips.ToArray();
        // An achievement finished anywhere pops up this scene's bar.
        AchievementBar();
    }

    public static MainTouchEventDelegate BuildFirstMenu(bool withBootStrap)
    {
        Common();
        // The promoted games of the exit dialog, as the ad feed would bring them.
        var feed = Add<FTBannerAdSource>(Node("FTBannerAdSource"));
        feed.icons = new List<BannerAdSource>
        {
            new BannerAdSource { gameName = "Promoted One", desc = "A promoted game", marketLink = "market://details?id=example.one", icon = new Texture2D(64, 64) },
            new BannerAdSource { gameName = "Promoted Two", desc = "Another promoted game", marketLink = "market://details?id=example.two", icon = new Texture2D(64, 64) },
        };

        var menu = Node("MainMenu");
        var main = Add<MainTouchEventDelegate>(menu);
        Clip(main, "MainShow", 0.5f, "OnShowEnd");
        var dialog = Add<FTExitDialogAdLandscape>(Node("ExitDialog"));
        dialog.background = new Texture2D(600, 420);
        dialog.itemBackground = new Texture2D(560, 130);
        dialog.button = new Texture2D(120, 40);
        dialog.okButton = new Texture2D(100, 50);
        main.exitDialog = dialog;
        Wire(main);
        Clip(main.endlessModeBtn, "TaskBtnShow", 0.3f);
        Clip(main.taskModeBtn, "EndlessBtnShow", 0.3f);
        Clip(main.achievementBtn, "AchievementBtnShow", 0.3f);
        Clip(main.quitBtn, "QuitBtnShow", 0.3f);
        Sprite("Text", main.endlessModeBtn.transform).isTouchAble = false;
        if (withBootStrap)
        {
            var boot = Add<MenuBootStrap>(menu);
            boot.packageNameForCheck = "com.example.game";
            boot.featureAd = Add<GameAdShow>(Node("FeatureAd"));
        }

        BuildShop();
        var award = Wire(Add<TimeAwardCtrl>(Node("TimeAward")));
        award.time.prefix = "num_white";
        Wire(Add<NotificationCtrl>(Node("Notification")));
        return main;
    }

    // A full-screen RGBARectangle: a page's backdrop that takes the touches behind it.
    public static RGBARectangle Backdrop(string name, Transform parent, float z, bool touchable = true)
    {
        var r = Add<RGBARectangle>(Node(name, parent, 0, 0, z));
        r.SetSize(new Vector2(854, 480));
        r.isTouchAble = touchable;
        return r;
    }

    // The IAP shop page with its eight packs and the first-purchase dialog.
    public static ShopTouchEventDelegate BuildShop()
    {
        // In front of every page that opens it: the slot machine, the buy page and the confirm dialogs.
        var backdrop = Backdrop("Shop", null, -42);
        var go = backdrop.gameObject;
        var shop = Add<ShopTouchEventDelegate>(go);
        shop.shopMenu = backdrop;
        Clip(shop, "ShopMenuShow", 0.3f, "OnShowEnd");
        Clip(shop, "ShopMenuHide", 0.3f, "OnHideEnd");
        shop.main = Sprite("main", go.transform, 0, 0, 1);
        shop.main.isTouchAble = false;
        Clips(shop.main, 0.3f, "MainShow", "MainHide");
        shop.closeBtn = Sprite("closeBtn", go.transform, 380, 200, -1);
        shop.gold = Text("gold", go.transform, "num_golden", -200, 200);
        shop.meritorious = Text("meritorious", go.transform, "num_blue", 0, 200);
        shop.items = new Sprite[8];
        for (int i = 0; i < 8; i++)
        {
            var item = Sprite("ShopItem" + i, go.transform, -300 + (i % 4) * 200, i < 4 ? 60 : -100, -1);
            Text("Cost", item.transform, "num_white");
            Text("Get", item.transform, "num_white");
            var shopItem = Add<ShopItem>(item.gameObject);
            shopItem.index = i;
            shopItem.sale = Node("sale", item.transform);
            shopItem.sendPercent = Text("sendPercent", item.transform, "num_white");
            shopItem.finalGet = Text("finalGet", item.transform, "num_white");
            shop.items[i] = item;
        }
        var first = Sprite("FirstPurchaseDialog", null, 0, 0, -44);
        first.SetSize(new Vector2(854, 480));
        // Played as the dialog turns on; it grows the dialog from scale 0 to full size.
        var grow = Clip(first, "FirstPurchaseShow", 0.3f);
        grow.SetCurve("", typeof(Transform), "localScale.x", AnimationCurve.Linear(0, 0, 0.3f, 1));
        grow.SetCurve("", typeof(Transform), "localScale.y", AnimationCurve.Linear(0, 0, 0.3f, 1));
        first.animation.playAutomatically = true;
        Add<FirstPurchaseDialog>(first.gameObject).ok = Sprite("FirstPurchaseOk", first.transform, 0, -120, -1);
        return shop;
    }

    static void BuildSampleLoading()
    {
        var go = Node("SampleLoading");
        var loading = Add<SimpleLoading>(go);
        loading.inner = Node("inner", go.transform).transform;
        loading.outer = Node("outer", go.transform).transform;
    }
}
