using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The menu scene (jobs J03-J08, J13, J23, J26, J28 and the upgrade tip of J09), entered as the
// game enters it and driven by taps through the real input path.
public class MenuTests : GameTest
{
    public MenuTests()
    {
        Global.gameMode = GameMode.MISSION;
        MissionData.CurrentMissionIndex = 1;
        MissionData.discountCar = null;
        MissionData.discountGun = null;
        ConductCtrl.type = ConductType.None;
        GiftSend.hasBeenRecommand = true;
        Global.isRated = true;
        ShopData.lastDiscountVersion = ShopData.disCountVersion;
        Profile.gold = 0;
        Profile.meritorious = 0;
    }

    static void OpenFactory()
    {
        UIController.LoadToFactoryMenu();
        Frames(60);
        Assert.Equal("menu", EngineHost.loadedLevelName);
    }

    static void OpenEquip()
    {
        UIController.LoadToEquipmenuFromAchievement();
        Frames(60);
    }

    static T Static<T>(Type type, string field)
    {
        return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    static void Lock(CarsData.CarType car)
    {
        Static<bool[]>(typeof(CarsData), "_carsUnlocked")[(int)car] = false;
    }

    static void SetGun(GunData.GunType gun, bool unlocked, int stored)
    {
        Static<bool[]>(typeof(GunStore), "_gunsUnlocked")[(int)gun] = unlocked;
        Static<int[]>(typeof(GunStore), "_gunsStoredCount")[(int)gun] = stored;
    }

    static ConfirmDialogCtrl Dialog
    {
        get { return ConfirmDialogCtrl.instance; }
    }

    static bool ShopOpen
    {
        get { return ShopTouchEventDelegate.instance.gameObject.activeSelf; }
    }

    static FactoryTouchEventDelegate Factory
    {
        get { return UIController.instance().factoryMenu.GetComponent<FactoryTouchEventDelegate>(); }
    }

    static GunShopTouchEventDelegate GunShop
    {
        get { return UIController.instance().gunShopMenu.GetComponent<GunShopTouchEventDelegate>(); }
    }

    [Fact]
    public void MenuBuildsAndStartsWithoutExceptions()
    {
        OpenFactory();
        Assert.Empty(EngineHost.exceptions);
        Assert.Equal(UIController.UIState.Factory, UIController.state);
    }

    [Fact]
    public void FactoryTileShowsTheCarAndGoldBuysIt()
    {
        Lock(CarsData.CarType.CAR_INDEX_LUHU);
        CarsData.equipedDriveCarIndex = CarsData.CarType.CAR_INDEX_POLO;
        Profile.gold = 9000;
        OpenFactory();

        Tap("Car1");
        Assert.Equal(1, Factory.selectedCarIndex);
        Assert.True(Factory.showCar[1].activeSelf);
        Tap("BuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(500, Profile.gold);
        Assert.True(CarsData.GetCarsUnlock(CarsData.CarType.CAR_INDEX_LUHU));
        Tap("ConfirmOk");
        Assert.Equal(CarsData.CarType.CAR_INDEX_LUHU, CarsData.equipedDriveCarIndex);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void FactoryDiscountCarCostsItsSalePriceInGlory()
    {
        Lock(CarsData.CarType.CAR_INDEX_BIANFUCHE);
        MissionData.discountCar = CarsData.CarType.CAR_INDEX_BIANFUCHE;
        Profile.meritorious = 400;
        OpenFactory();

        // The pending discount selects its car; 526 glory at 0.6.
        Assert.Equal(5, Factory.selectedCarIndex);
        Tap("BuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(400 - 315, Profile.meritorious);
        Assert.True(CarsData.GetCarsUnlock(CarsData.CarType.CAR_INDEX_BIANFUCHE));
        Assert.Null(MissionData.discountCar);
    }

    [Fact]
    public void FactoryNotEnoughGoldDialogOpensTheShop()
    {
        Lock(CarsData.CarType.CAR_INDEX_GT);
        Profile.gold = 100;
        OpenFactory();

        Tap("Car3");
        Tap("BuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(menu.R.confirm_no_coin_text, Dialog.des.ImageRegionKey);
        Tap("ConfirmOk");
        Assert.True(ShopOpen);
        Assert.Equal(100, Profile.gold);
        Assert.False(CarsData.GetCarsUnlock(CarsData.CarType.CAR_INDEX_GT));
    }

    [Fact]
    public void BuyPageAddsAndRemovesAndTakesThreeGloryEach()
    {
        Profile.meritorious = 20;
        Profile.NitroCount = 0;
        OpenFactory();

        Tap("NitroBtn");
        Tap("BuyPlus");
        Tap("BuyPlus");
        Tap("BuyMinus");
        Tap("BuyOk");
        Assert.Equal(14, Profile.meritorious);
        Assert.Equal(2, Profile.NitroCount);

        Profile.meritorious = 2;
        Tap("ShockBtn");
        int shock = Profile.ShockCount;
        Tap("BuyOk");
        Assert.Equal(menu.R.confirm_no_glory_text, Dialog.des.ImageRegionKey);
        Assert.Equal(shock, Profile.ShockCount);
        Assert.Equal(2, Profile.meritorious);
    }
}
