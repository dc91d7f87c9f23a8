/*
 * Drives the menu scene through UIController entry points and taps on named objects, and checks
 * the static game state each action changes: Profile money, CarsData and GunStore unlocks, stored
 * guns, levels and pending discounts. The constructor resets shared static flags so that no sale,
 * gift, first-purchase or rate prompt appears unless a test asks for it. Private static arrays are
 * written through reflection to lock cars and guns. A test usually sets state, opens the factory
 * or equip menu, taps, and then asserts the new totals. Dispose runs the base cleanup and then
 * asserts that no script threw.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The menu scene (jobs J03-J08, J13, J23, J26, J28 and the upgrade tip of J09), entered as the
// game enters it and driven by taps through the real input path.
public class MenuTests : GameTest, IDisposable
{
    // No script may throw on any of these paths.
    void IDisposable.Dispose()
    {
        // The exceptions are copied before the base Dispose and checked after it, so cleanup runs
        // whether or not the check fails.
        var thrown = EngineHost.exceptions.ToArray();
        Dispose();
        Assert.Empty(thrown);
    }

    public MenuTests()
    {
        // Mission mode at mission 1 with no discount or recommendation pending; the flags set
        // below keep the sale, gift, first-purchase and rate prompts from opening, and the tests
        // that unset them show the prompt each one gates.
        Global.gameMode = GameMode.MISSION;
        MissionData.CurrentMissionIndex = 1;
        MissionData.discountCar = null;
        MissionData.discountGun = null;
        ConductCtrl.type = ConductType.None;
        GiftSend.hasBeenRecommand = true;
        FirstPurchaseDialog.hasShowed = true;
        Global.isRated = true;
        ShopData.lastDiscountVersion = ShopData.disCountVersion;
        Profile.gold = 0;
        Profile.meritorious = 0;
    }

    static void OpenFactory()
    {
        // Sixty frames let the scene load finish before the level name is checked.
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
        // Reads a private static field by reflection; for an array the caller gets the live array,
        // so writing its elements changes game state directly.
        return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    internal static void Lock(CarsData.CarType car)
    {
        // Clears the car's entry in the unlocked table, so the factory offers it for sale.
        Static<bool[]>(typeof(CarsData), "_carsUnlocked")[(int)car] = false;
    }

    static void SetGun(GunData.GunType gun, bool unlocked, int stored)
    {
        // Sets both the unlock flag and the stored count, so a test fixes exactly how many copies
        // of the gun the shop can equip.
        Static<bool[]>(typeof(GunStore), "_gunsUnlocked")[(int)gun] = unlocked;
        Static<int[]>(typeof(GunStore), "_gunsStoredCount")[(int)gun] = stored;
    }

    static ConfirmDialogCtrl Dialog
    {
        get { return ConfirmDialogCtrl.instance; }
    }

    static bool ShopOpen
    {
        // The shop counts as open while its delegate's game object is active.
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
    public void FactoryTileShowsTheCarAndGoldBuysIt()
    {
        Lock(CarsData.CarType.CAR_INDEX_LUHU);
        CarsData.equipedDriveCarIndex = CarsData.CarType.CAR_INDEX_POLO;
        Profile.gold = 9000;
        OpenFactory();

        // Car1 is selection index 1, which is CAR_INDEX_LUHU.
        Tap("Car1");
        Assert.Equal(1, Factory.selectedCarIndex);
        Assert.True(Factory.showCar[1].activeSelf);
        Tap("BuyBtn");
        // The first OK buys: 9000 - 8500 = 500 gold remains; the second OK answers a follow-up
        // dialog that equips the new car.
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
        // 526 * 0.6 = 315.6, charged as 315, so 400 - 315 = 85 glory remains; the purchase also
        // clears the pending discount.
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

        // Car3 is the GT; at 100 gold the buy's OK turns into a no-coin dialog whose own OK opens
        // the shop, with nothing spent.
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
        // Plus, plus, minus leaves 2 units; at 3 glory each that is 6, so 20 - 6 = 14.
        Tap("BuyPlus");
        Tap("BuyPlus");
        Tap("BuyMinus");
        Tap("BuyOk");
        Assert.Equal(14, Profile.meritorious);
        Assert.Equal(2, Profile.NitroCount);

        Profile.meritorious = 2;
        // With 2 glory a single shock at 3 glory is refused and neither the count nor the glory
        // changes.
        Tap("ShockBtn");
        int shock = Profile.ShockCount;
        Tap("BuyOk");
        Assert.Equal(menu.R.confirm_no_glory_text, Dialog.des.ImageRegionKey);
        Assert.Equal(shock, Profile.ShockCount);
        Assert.Equal(2, Profile.meritorious);
        // The shop opens in front of the still-open buy page.
        Tap("ConfirmOk");
        // The shop's own close button hides it again.
        Assert.True(ShopOpen);
        Tap("Shop/closeBtn");
        Assert.False(ShopOpen);
    }

    [Fact]
    public void EquipSlotOpensTheGunShopBackReturnsAndNextStartsTheMission()
    {
        OpenFactory();
        // In mission mode Next goes from Factory to Equip and, from Equip, starts the game, which
        // logs "load to game" and marks the NextAndStart tutorial step.
        Tap("NextBtn");
        Assert.Equal(UIController.UIState.Equip, UIController.state);
        Assert.True(UIController.instance().equipMenu.activeSelf);

        // Slot 2 opens the gun shop on page 2; each Back steps one state back, Equip and then
        // Factory.
        Tap("EquipSlot2");
        Assert.Equal(UIController.UIState.GunShop, UIController.state);
        Assert.Equal(2, GunShop.page);
        Tap("BackBtn");
        Assert.Equal(UIController.UIState.Equip, UIController.state);
        Tap("BackBtn");
        Assert.Equal(UIController.UIState.Factory, UIController.state);
        Tap("NextBtn");
        Tap("NextBtn");
        Assert.Contains("load to game", EngineHost.logs);
        Assert.True(TutorialCache.isDone(TutorialCache.Step.NextAndStart));
    }

    [Fact]
    public void EquipUpgradeButtonLoadsTheUpgradeScene()
    {
        OpenFactory();
        Tap("NextBtn");
        // The upgrade button leaves the menu scene; 60 frames let the "upgrade" level load.
        Tap("UpgradeBtn");
        Frames(60);
        Assert.Equal("upgrade", EngineHost.loadedLevelName);
    }

    [Fact]
    public void GunShopEquipsAStoredGunAndRemovesIt()
    {
        var anaconda = GunData.GunType.GUN_INDEX_ANACONDA;
        var p99 = GunData.GunType.GUN_INDEX_P99;
        SetGun(anaconda, true, 1);
        SetGun(p99, true, 1);
        // The P99 is equipped in slot 0 and its stored count is then set to 0, so the only free
        // gun is the Anaconda, the pending discount gun that the shop focuses.
        GunStore.EquipGunAt(p99, 0);
        SetGun(p99, true, 0);
        MissionData.discountGun = anaconda;
        OpenEquip();

        Tap("EquipSlot0");
        Assert.Equal(anaconda, GunShop.focusedGun);
        Tap("GunBuyBtn");
        // Equipping the Anaconda uses its one stored copy, and the P99 it replaced goes back to
        // storage with count 1.
        Assert.Equal(anaconda, GunStore.GetEquipedGunAt(0).attributeStatic.type);
        Assert.Equal(0, GunStore.GunCountAvailable(anaconda));
        Assert.Equal(1, GunStore.GunCountAvailable(p99));
        Assert.Equal(UIController.UIState.Equip, UIController.state);

        // A slot holding a gun opens in remove state; removing empties the slot and returns the
        // Anaconda to storage.
        Tap("EquipSlot0");
        Assert.Equal(GunShopTouchEventDelegate.State.remove, GunShop.state);
        Tap("GunBuyBtn");
        Assert.Null(GunStore.GetEquipedGunAt(0));
        Assert.Equal(1, GunStore.GunCountAvailable(anaconda));
    }

    [Fact]
    public void GunShopUnlocksEarlyAndBuysTheRecommendedGunAtItsDiscount()
    {
        var m4 = GunData.GunType.GUN_INDEX_M4A1;
        SetGun(m4, false, 0);
        MissionData.discountGun = m4;
        Profile.meritorious = 60;
        OpenEquip();

        Tap("EquipSlot1");
        Assert.Equal(GunShopTouchEventDelegate.State.unlock, GunShop.state);
        Assert.False(GunShop.upgradeBtn.gameObject.activeSelf);
        // Unlocking the locked M4A1 costs 50 glory (60 - 50 = 10), and the upgrade button stays
        // hidden while the state is unlock; the second OK equips it in slot 1.
        Tap("GunBuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(10, Profile.meritorious);
        Assert.True(GunStore.GetGunsUnlock(m4));
        Tap("ConfirmOk");
        Assert.Equal(m4, GunStore.GetEquipedGunAt(1).attributeStatic.type);

        // P90: 55 glory at 0.6 while it is the recommended gun.
        var p90 = GunData.GunType.GUN_INDEX_P90;
        // Slot 3 is emptied so the unlocked but unstored P90 opens in buy state; 55 * 0.6 = 33, so
        // 40 - 33 = 7 glory remains.
        GunStore.UnEquipGunAt(3);
        SetGun(p90, true, 0);
        MissionData.discountGun = p90;
        Profile.meritorious = 40;
        Tap("EquipSlot3");
        Assert.Equal(GunShopTouchEventDelegate.State.buy, GunShop.state);
        Tap("GunBuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(40 - 33, Profile.meritorious);
        Assert.Equal(1, GunStore.GunCountAvailable(p90));
    }

    [Fact]
    public void GunListKeepsTheFocusedGunAtItsCentre()
    {
        var p99 = GunData.GunType.GUN_INDEX_P99;
        MissionData.discountGun = p99;
        OpenEquip();
        // The gun's name keeps its height in a shop placed off the world origin.
        GunShop.transform.position += new Vector3(0, 10, 0);
        // The shop is moved 10 units up, and the gun name's local y must stay at 160 after the
        // focus changes.
        Tap("EquipSlot0");
        Tap("Guns");
        Assert.Equal(p99, GunShop.focusedGun);

        // Dragging up 30 units from the list's centre moves the focus from the P99 to the
        // Anaconda.
        DragUp(GameObject.Find("Guns").GetComponent<UIList>().TouchBound.center, 30);
        Assert.Equal(GunData.GunType.GUN_INDEX_ANACONDA, GunShop.focusedGun);
        Assert.Equal(160, GunShop.gunName.transform.localPosition.y);
    }

    [Fact]
    public void GunShopUpgradesTheMagazineUpToItsMaximum()
    {
        var p99 = GunData.GunType.GUN_INDEX_P99;
        SetGun(p99, true, 0);
        GunData.gunsLevel[(int)p99] = 0;
        MissionData.discountGun = p99;
        Profile.gold = 1000;
        OpenEquip();

        Tap("EquipSlot0");
        // Three presses, confirming whenever a dialog opens: two upgrades at 240 gold each take
        // the level from 0 to 2, and the third press meets the maximum, so the max marker shows.
        for (int i = 0; i < 3; i++)
        {
            Tap("GunUpgradeBtn");
            if (Dialog.gameObject.activeSelf)
            {
                Tap("ConfirmOk");
            }
        }
        Assert.Equal(2, GunData.gunsLevel[(int)p99]);
        Assert.Equal(1000 - 2 * 240, Profile.gold);
        Assert.True(GunShop.upgradeBtn.max.activeSelf);
    }

    [Fact]
    public void GunUpgradeBuyPageGivesOneLevelPerUnitPaid()
    {
        var p99 = GunData.GunType.GUN_INDEX_P99;
        SetGun(p99, true, 0);
        GunData.gunsLevel[(int)p99] = 0;
        MissionData.discountGun = p99;
        Profile.meritorious = 20;
        OpenEquip();
        Tap("EquipSlot0");

        // The quantity dialog's gun page: 0 units give nothing, 2 units two levels for twice the price.
        UIController.ShowBuyMenu(3, 5);
        // Minus takes the quantity to 0, and OK then changes neither the level nor the glory.
        Frames(Program.SettleFrames);
        Tap("BuyMinus");
        Tap("BuyOk");
        Assert.Equal(0, GunData.gunsLevel[(int)p99]);
        UIController.ShowBuyMenu(3, 5);
        Frames(Program.SettleFrames);
        // Two units give two levels for 10 glory in total, 5 each.
        Tap("BuyPlus");
        Tap("BuyOk");
        Assert.Equal(2, GunData.gunsLevel[(int)p99]);
        Assert.Equal(10, Profile.meritorious);
    }

    [Fact]
    public void GunShopNotEnoughPaths()
    {
        var m60 = GunData.GunType.GUN_INDEX_M60;
        var ak = GunData.GunType.GUN_INDEX_AK47;
        SetGun(m60, false, 0);
        GunStore.UnEquipGunAt(0);
        SetGun(ak, true, 0);
        GunData.gunsLevel[(int)ak] = 0;
        MissionData.discountGun = m60;
        Profile.meritorious = 5;
        Profile.gold = 100;
        OpenEquip();

        // The locked M60 needs more than 5 glory, so the unlock ends at the no-glory dialog and
        // cancelling leaves it locked.
        Tap("EquipSlot0");
        Tap("GunBuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(menu.R.confirm_no_glory_text, Dialog.des.ImageRegionKey);
        Assert.False(GunStore.GetGunsUnlock(m60));
        Tap("ConfirmCancel");
        Tap("BackBtn");

        MissionData.discountGun = ak;
        // The AK47 is unlocked but not stored; with 100 gold both buying and upgrading reach the
        // no-coin dialog, and OK on the second opens the shop with nothing changed.
        Tap("EquipSlot0");
        Tap("GunBuyBtn");
        Tap("ConfirmOk");
        Assert.Equal(menu.R.confirm_no_coin_text, Dialog.des.ImageRegionKey);
        Tap("ConfirmCancel");
        Tap("GunUpgradeBtn");
        Tap("ConfirmOk");
        Assert.Equal(menu.R.confirm_no_coin_text, Dialog.des.ImageRegionKey);
        Tap("ConfirmOk");
        Assert.True(ShopOpen);
        Assert.Equal(0, GunStore.GunCountAvailable(ak));
        Assert.Equal(0, GunData.gunsLevel[(int)ak]);
        Assert.Equal(100, Profile.gold);
    }

    [Fact]
    public void LevelSelectPicksUnlockedLevelsAndUnlocksForGlory()
    {
        // Scenes two and three are locked directly in EndLessData's private fields.
        typeof(EndLessData).GetField("_sceneTwoUnlocked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        typeof(EndLessData).GetField("_sceneThreeUnlocked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Global.gameMode = GameMode.ENDLESS;
        Profile.meritorious = 150;
        OpenFactory();
        // In endless mode the second Next leads to level select instead of starting a game.
        Tap("NextBtn");
        Tap("NextBtn");
        Assert.Equal(UIController.UIState.LevelSelect, UIController.state);

        // Level1 is still locked, so tapping it loads nothing; UnlockLevel1 costs 100 glory (150 -
        // 100 = 50).
        Tap("Level1");
        Assert.DoesNotContain("load to game", EngineHost.logs);
        Tap("UnlockLevel1");
        Assert.Equal(50, Profile.meritorious);
        // UnlockLevel2 unlocks scene three; 50 glory is not enough, while 300 is spent in full,
        // leaving 0.
        Tap("UnlockLevel2");
        Assert.Equal(menu.R.confirm_no_glory_text, Dialog.des.ImageRegionKey);
        Assert.False(EndLessData.isSceneThreeUnlocked);
        Tap("ConfirmCancel");
        Profile.meritorious = 300;
        Tap("UnlockLevel2");
        Assert.Equal(0, Profile.meritorious);
        Assert.True(EndLessData.isSceneThreeUnlocked);
        Tap("Level1");
        // Once unlocked, Level1 sets SceneIndex 1 and starts the game.
        Assert.Equal(1, Global.SceneIndex);
        Assert.Contains("load to game", EngineHost.logs);
    }

    [Fact]
    public void LevelSelectUnlocksByMissionProgress()
    {
        MissionData.CurrentMissionIndex = 60;
        Global.gameMode = GameMode.ENDLESS;
        OpenFactory();
        Tap("NextBtn");
        Tap("NextBtn");
        // At mission 60 Level2 plays without any glory being spent.
        Tap("Level2");
        Assert.Equal(2, Global.SceneIndex);
        Assert.Contains("load to game", EngineHost.logs);
    }

    [Fact]
    public void SlotMachinesTakeTheirCostAndPayTheWeightedPrize()
    {
        // The shared weight table is saved and restored in finally, because the test replaces it.
        float[] weights = SlotItem.percent;
        try
        {
            Lock(CarsData.CarType.CAR_INDEX_PAO1);
            SetGun(GunData.GunType.GUN_INDEX_M60, false, 0);
            Profile.gold = 700;
            Profile.meritorious = 100;
            OpenEquip();
            Tap("SlotBtn");

            // Always the commonest bucket: 100 coins, then 2 glory.
            SlotItem.percent = new float[] { 0, 0, 0, 0, 0, 0, 0, 1 };
            // The first machine takes 600 gold at once (700 - 600 = 100) and pays 100 coins after
            // the spin; the second takes 10 glory and pays 2 (100 - 10 + 2 = 92).
            Tap("SlotButton0");
            Assert.Equal(100, Profile.gold);
            Frames(100);
            Assert.Equal(200, Profile.gold);
            Tap("SlotButton1");
            Frames(100);
            Assert.Equal(92, Profile.meritorious);

            // Always the top prize: the third machine's car, then (reopened) its gun.
            SlotItem.percent = new float[] { 1, 0, 0, 0, 0, 0, 0, 0 };
            // The third machine costs 40 glory a spin: 92 - 40 - 40 = 12 after its two spins,
            // which pay the car first and then one stored M60.
            Tap("SlotButton2");
            Frames(100);
            Assert.True(CarsData.GetCarsUnlock(CarsData.CarType.CAR_INDEX_PAO1));
            Tap("SlotClose");
            Tap("SlotBtn");
            Tap("SlotButton2");
            Frames(100);
            Assert.Equal(12, Profile.meritorious);
            Assert.True(GunStore.GetGunsUnlock(GunData.GunType.GUN_INDEX_M60));
            Assert.Equal(1, GunStore.GunCountAvailable(GunData.GunType.GUN_INDEX_M60));

            // With 12 glory left, the 40-glory spin is refused with a float tip and nothing is
            // charged.
            Tap("SlotButton2");
            Assert.Equal(12, Profile.meritorious);
            Assert.Equal("sorry,you don't have enough glories!", UIController.instance().floatTip.GetComponent<TextSprite>().Text);

            // Closing the panel mid-spin still pays the prize: the second machine's 300 glory.
            Tap("SlotButton1");
            Tap("SlotClose");
            Frames(100);
            Assert.Equal(12 - 10 + 300, Profile.meritorious);
        }
        finally
        {
            SlotItem.percent = weights;
        }
    }

    [Fact]
    public void OfferWallButtonsOpenThePanelAndCallTheJavaSide()
    {
        Profile.gold = 10;
        Profile.meritorious = 10;
        OpenFactory();
        Tap("FreeDiamond");
        // FreeDiamond in the factory opens the panel, and each offer button records one Java call.
        Assert.True(OfferWallPanel.instance.gameObject.activeSelf);
        Tap("OfferGetGlory");
        Tap("OfferGetCoins");
        Assert.Contains("com.lantevan.unityandroid.UnityAndroidActivity.showOfferWall()", EngineHost.javaCalls);
        Assert.Contains("com.lantevan.unityandroid.UnityAndroidActivity.showAarkiOffer()", EngineHost.javaCalls);
        Tap("OfferCancel");
        Assert.False(OfferWallPanel.instance.gameObject.activeSelf);

        Tap("NextBtn");
        // The equip menu's free-coins button opens the same panel.
        Tap("FreeCoins/Bg");
        Assert.True(OfferWallPanel.instance.gameObject.activeSelf);

        EngineHost.SetJavaAnswer("getTJAndSPPoints", 25);
        EngineHost.SetJavaAnswer("getAarkiCash", 300);
        // The Java answers are added to the balances: 10 + 25 = 35 glory and 10 + 300 = 310 gold.
        SomeCallBacks.CheckVirualCash();
        Assert.Equal(35, Profile.meritorious);
        Assert.Equal(310, Profile.gold);
    }

    [Fact]
    public void ConductRecommendsAnUnlockedGunAndACar()
    {
        var m4 = GunData.GunType.GUN_INDEX_M4A1;
        SetGun(m4, true, 0);
        // A gun recommendation's Go opens the gun shop focused on that gun; a car recommendation's
        // Go opens the factory on the car's index, 3 for the GT.
        ConductCtrl.SetToUnlockGun(m4);
        OpenEquip();
        Tap("ConductGo");
        Assert.Equal(UIController.UIState.GunShop, UIController.state);
        Assert.Equal(m4, GunShop.focusedGun);

        ConductCtrl.SetToUnlockCar(CarsData.CarType.CAR_INDEX_GT);
        OpenEquip();
        Tap("ConductGo");
        Assert.Equal(UIController.UIState.Factory, UIController.state);
        Assert.Equal(3, Factory.selectedCarIndex);
    }

    [Fact]
    public void CarDiscountIsOfferedAndOnlyChanceClearsIt()
    {
        Lock(CarsData.CarType.CAR_INDEX_LUHU);
        // The LUHU, index 1, is marked as not yet discounted, so opening equip at mission 7 offers
        // it at 2550.
        Static<bool[]>(typeof(CarsData), "_carsDiscounted")[1] = false;
        MissionData.CurrentMissionIndex = 7;
        MissionData.discountCar = CarsData.CarType.CAR_INDEX_LUHU;
        OpenEquip();
        Assert.True(ConductCtrl.instance.gameObject.activeSelf);
        Assert.Equal("2550", ConductCtrl.instance.finalCost.Text);
        Tap("ConductGo");
        Assert.Equal(1, Factory.selectedCarIndex);
        Assert.Equal("2550", Factory.buyBtn.sale.transform.Find("FinalCost").GetComponent<TextSprite>().Text);

        // Leaving the factory with the sale pending asks first; OK drops the sale.
        Tap("NextBtn");
        // Next with the sale pending stays in Factory behind a confirm; OK drops the discount,
        // records mission 7 as cancelled and moves on to Equip.
        Assert.Equal(UIController.UIState.Factory, UIController.state);
        Tap("ConfirmOk");
        Assert.Null(MissionData.discountCar);
        Assert.Equal(7, MissionData.canceledDiscountMission);
        Assert.Equal(UIController.UIState.Equip, UIController.state);
    }

    [Fact]
    public void SaleNewGunAndRatePromptsLeadWhereTheirButtonsSay()
    {
        // A discount version one behind triggers the sale prompt, and its OK opens the shop.
        ShopData.lastDiscountVersion = ShopData.disCountVersion - 1;
        OpenFactory();
        Tap("ConfirmOk");
        Assert.True(ShopOpen);

        var p90 = GunData.GunType.GUN_INDEX_P90;
        SetGun(p90, true, 1);
        // A gift not yet recommended prompts on equip, and its OK opens the gun shop on that gun.
        GiftSend.hasBeenRecommand = false;
        GiftSend.lastGift = p90;
        OpenEquip();
        Tap("ConfirmOk");
        Assert.Equal(UIController.UIState.GunShop, UIController.state);
        Assert.Equal(p90, GunShop.focusedGun);

        MissionData.CurrentMissionIndex = 9;
        // At mission 9, unrated, the rate prompt sets isRated as soon as it shows; its OK logs
        // BannerUtil.ToRate.
        Global.isRated = false;
        OpenEquip();
        Assert.True(Global.isRated);
        Tap("ConfirmOk");
        Assert.Contains(EngineHost.logs, l => l.StartsWith("BannerUtil.ToRate"));
    }

    [Fact]
    public void FinishedTopGunUpgradeRaisesTheLevelAndShowsTheTip()
    {
        // The dock at level 0, upgrading, its time passed.
        UpgradeTests.Turret(0);
        // An upgrade whose finish time is one second past completes when the equip menu opens: the
        // level goes to 1 and the upgrade tip shows, and its OK moves to the Upgrade state.
        TopGunData.isUpgrading[0] = true;
        TopGunData.upgradeFinishTime[0] = DateTime.Now.AddSeconds(-1);
        OpenEquip();
        Assert.Equal(1, TopGunData.GetLevel(TopGunData.SkillType.TYPE_DOCK));
        Assert.True(Dialog.upgrade.activeSelf);
        Tap("ConfirmOk");
        Assert.Equal(UIController.UIState.Upgrade, UIController.state);
    }
}
