/*
 * Builds the object tree of the menu scene each time the host asks for "menu", and registers the
 * tutorial arrow prefab that scene uses. BuildMenu picks a start page if none was set, builds the
 * shared pieces, then calls one builder per page; each builder makes nodes, sprites, texts and
 * clips and fills the fields of that page's component. The pages reach each other only through the
 * references handed between builders. All dimming pages share one UIMask rectangle, and the
 * equipment and gun-shop pages share the factory's NextBtnState. Build order matters, because some
 * Awake methods read other pages or turn children off.
 */
using UnityEngine;
using static Builder;

// The `menu` scene: the factory, equipment, gun-shop, buy, confirm and level-select pages under
// UIController, the slot machine, the offer walls, the recommend pop-up, the IAP shop and the 3D
// show cars. World z orders the touch: lower is in front. The pages that hide themselves in Awake
// or Start (equipment, gun shop, dialogs, slot machine, offer wall) are roots; the buy page, level
// select, float tip and mask wait under UIController, whose Awake turns them off; the factory is a
// root so that its top bar and back and next buttons stay on the equipment and gun-shop pages.
public static partial class Scenes
{
    /// <summary>
    /// Registers BuildMenu as the builder the host runs for the scene named "menu", plus a factory
    /// for the tutorial arrow.
    /// </summary>
    static partial void RegisterMenu()
    {
        EngineHost.RegisterScene("menu", BuildMenu);
        // The tutorial arrow NextBtnState parents to itself while the next-and-start step is pending.
        EngineHost.RegisterPrefab("Prefabs/Tutorial/TutorialNext", () =>
        {
            // The arrow is built with no parent; NextBtnState reparents it when it needs it.
            var next = Sprite("TutorialNext", null);
            // Touch is off so the arrow does not take the taps aimed at the button it marks.
            next.isTouchAble = false;
            Add<TutorialNextAnim>(next.gameObject);
            return next.gameObject;
        });
    }

    /// <summary>
    /// Builds the whole scene from nothing. Pages are made before UIController, because their
    /// components must be in its fields when it is added.
    /// </summary>
    static void BuildMenu()
    {
        // Started on its own (as the editor plays an open scene), no menu has chosen a page yet:
        // open it as the main menu's mode buttons do.
        if (UIController.firstShowPage == UIController.UIState.Main)
        {
            // Both fields are set so the first page to show and the current state agree on
            // Factory.
            UIController.firstShowPage = UIController.UIState.Factory;
            UIController.state = UIController.UIState.Factory;
        }
        // The pieces shared with other scenes and the shop are built before any menu node exists.
        Common();
        BuildShop();
        var ui = Node("UIController");
        // There is one mask for the whole menu, and every page builder below receives this same
        // rectangle. At z -45 it sits in front of the pages at -10 to -40 and behind the offer
        // wall at -50.
        var uiMask = Backdrop("UIMask", ui.transform, -45, false);
        var floatTip = Add<FloatCost>(Node("FloatTip", ui.transform));
        // The prefix is set on the TextSprite found on the float-tip node. It is the same kind of
        // font prefix the Text helper takes.
        floatTip.GetComponent<TextSprite>().prefix = "num_white";

        // The dialogs come first: ConductCtrl's Awake asks whether the confirm dialog is up.
        var confirm = BuildConfirmDialog();
        // The factory comes before the equipment and gun-shop pages, because both builders take
        // it.
        var factory = BuildFactory(uiMask);
        var equip = BuildEquip(factory, uiMask);
        var gunShop = BuildGunShop(factory, equip, uiMask);
        // These links point back to pages built after the factory, so they can only be filled in
        // here.
        factory.controller = ui;
        factory.equipMenu = equip.gameObject;
        factory.gunShopMenu = gunShop.gameObject;
        // The buy menu and level select hang under UIController. The other pages are roots.
        var buy = BuildBuyMenu(ui.transform, factory, gunShop, uiMask);
        var levels = BuildLevelSelect(ui.transform);
        // These three keep no returned reference, because UIController has no field for them.
        BuildConduct();
        BuildSlot();
        BuildOfferWall();

        // Added last: its Awake turns its children off after theirs have run.
        var controller = Add<UIController>(ui);
        // All eight assignments are needed before the scene runs. Each page field holds the
        // GameObject, except levelSelectPage and floatTip, which hold the components.
        controller.factoryMenu = factory.gameObject;
        controller.equipMenu = equip.gameObject;
        controller.gunShopMenu = gunShop.gameObject;
        controller.levelSelectPage = levels;
        controller.buyMenu = buy.gameObject;
        controller.confirmMenu = confirm.gameObject;
        controller.mask = uiMask.gameObject;
        controller.floatTip = floatTip;
    }

    /// <summary>
    /// Makes a sprite that takes no touch, for images and parts of buttons; its z is left to the
    /// Sprite default.
    /// </summary>
    static Sprite Label(string name, Transform parent, float x = 0, float y = 0)
    {
        var s = Sprite(name, parent, x, y);
        s.isTouchAble = false;
        return s;
    }

    /// <summary>
    /// Builds the buy button used by both the factory and the gun shop. It has a 0.2 s show clip, a
    /// looping arrow, and a sale group.
    /// </summary>
    static BuyButton BuildBuyButton(string name, Transform parent, float x, float y, float z)
    {
        var s = Sprite(name, parent, x, y, z);
        Clip(s, "BuyShow", 0.2f);
        var btn = Add<BuyButton>(s.gameObject);
        btn.label = Label("Label", s.transform);
        btn.costIcon = Label("CostIcon", s.transform);
        btn.costValue = Text("CostValue", s.transform, "num_golden");
        btn.press = Label("Press", s.transform);
        btn.arrow = Node("Arrow", s.transform);
        // Only the arrow's clip loops; the button's show clip plays once.
        Clip(Add<Animation>(btn.arrow), "ArrowMove", 0.5f).loop = true;
        btn.sale = Label("Sale", s.transform).gameObject;
        // The final price sits under the sale node, so turning off that node hides the price with
        // it.
        Text("FinalCost", btn.sale.transform, "num_golden");
        return btn;
    }

    // A sprite the code plays UV animation 0 on; its Awake reads the shader of its material.
    static void UvAnimated(Sprite s)
    {
        // Each call makes a new material, so every animated sprite has its own and does not share
        // the shader's state.
        s.renderer.sharedMaterial = new Material(Shader.Find("Lantevan2D/UnlitTransparent"));
        // One UVAnimation gives the index 0 that the code plays.
        s.uvAnimations = new[] { new UVAnimation() };
    }

    /// <summary>
    /// Builds a star rating from three stacked bars (front, yellow, red). It is used for the three
    /// car values and the gun rating.
    /// </summary>
    static GunStar BuildStar(string name, Transform parent, float y)
    {
        var star = Add<GunStar>(Node(name, parent, 0, y));
        star.barFront = Label("BarFront", star.transform);
        star.barYellow = Label("BarYellow", star.transform);
        star.barRed = Label("BarRed", star.transform);
        return star;
    }

    /// <summary>
    /// Builds the factory page: top bar, back and next buttons, the car page with its eight-car
    /// list, and the 3D show cars. Its show and hide clips run 0.3 s each.
    /// </summary>
    static FactoryTouchEventDelegate BuildFactory(RGBARectangle uiMask)
    {
        var go = Node("FactoryMenu");
        var f = Add<FactoryTouchEventDelegate>(go);
        f.factoryMenu = go;
        f.mask = uiMask;
        Clip(f, "FactoryMenuShow", 0.3f, "OnShowEnd");
        Clip(f, "FactoryMenuHide", 0.3f, "OnHideEnd");
        var t = go.transform;
        // At z 10 the background sits behind every other factory node, since a higher z lies
        // further back.
        f.background = Node("Background", t, 0, 0, 10);

        // The top bar, the back and next buttons stay on the equipment and gun-shop pages.
        f.goldValue = Text("GoldValue", t, "num_golden", -250, 210);
        f.meritoriousValue = Text("GloryValue", t, "num_blue", -120, 210);
        f.addBtn = Sprite("FactoryAdd", t, 0, 210, -2);
        // FreeDiamond is a bare touchable Rectangle, ButtonSize on each side. It gives a hit area
        // with no image of its own; the pressed look is a label under it.
        var diamond = Add<Rectangle>(Node("FreeDiamond", t, 100, 210, -2));
        diamond.UpdateSize(ButtonSize, ButtonSize);
        diamond.isTouchAble = true;
        f.freeDiamondBtn = diamond;
        f.freeDiamondPress = Label("FreeDiamondPress", diamond.transform);
        f.freeCoins = Node("FreeCoins", t, 200, 210, -2);
        Sprite("Bg", f.freeCoins.transform);
        // Back and next sit at z -18, in front of the gun-shop backdrop at -15, so they still take
        // taps on that page. They stay behind the buy menu at -30.
        f.backBtn = Sprite("BackBtn", t, -380, 200, -18);
        var next = Sprite("NextBtn", t, 370, -190, -18);
        Node("Press", next.transform);
        f.nextBtnState = Add<NextBtnState>(next.gameObject);
        f.nextBtnState.word = Label("Word", next.transform);
        f.connector2 = Label("Connector2", t, 300, -190);
        Clip(f.connector2, "Connector2Show", 0.3f);
        f.nextBtnCenter = Node("NextBtnCenter", t, 300, -150);
        Clip(Add<Animation>(f.nextBtnCenter), "Connector1Show", 0.3f);
        f.missionText = Wire(Add<MissionText>(Node("MissionText", t, -380, 130)));
        f.freeGloryText = Wire(Add<FreeGloryText>(Node("FreeGloryText", t, 330, 130))).gameObject;

        // The car page; its hide clip turns it off.
        f.main = Sprite("FactoryMain", t, 0, 20, 5);
        // The size is set here because the Sprite helper takes none; 300 by 200 is the car page's
        // area.
        f.main.SetSize(new Vector2(300, 200));
        var m = f.main.transform;
        f.carList = Label("CarListBar", m, 0, -190);
        // Label takes no z, so the position is set again to place the bar at z -6 below the car
        // page.
        f.carList.transform.localPosition = new Vector3(0, -190, -6);
        Clips(f.carList, 0.3f, "CarListShow", "CarListHide");
        // Item spacing of 100: all eight cars fit the 854-wide screen.
        var list = Add<UIList>(Node("CarList", f.carList.transform));
        // The list is 854 wide and 80 tall, and touchable so it can be dragged.
        list.UpdateSize(854, 80);
        list.isTouchAble = true;
        list.ItemSize = 100;
        f.carListItem = new Sprite[8];
        var masks = new RGBARectangle[8];
        var locks = new Sprite[8];
        // Each car item knows the factory and its own index, 0 to 7. Its mask and lock are
        // gathered in arrays, then copied into the numbered fields below.
        for (int i = 0; i < 8; i++)
        {
            var item = Sprite("Car" + i, list.transform, 0, 0, -1);
            Node("Sale", item.transform);
            var attr = Add<CarAttribute>(item.gameObject);
            attr.factoryMenu = go;
            attr.index = i;
            masks[i] = Add<RGBARectangle>(Node("Mask" + i, item.transform));
            locks[i] = Label("Lock" + i, item.transform);
            list.AddItem(item);
            f.carListItem[i] = item;
        }
        // The first and last cars are kept as the two ends of the list.
        f.firstCar = f.carListItem[0];
        f.lastCar = f.carListItem[7];
        f.mask0 = masks[0]; f.mask1 = masks[1]; f.mask2 = masks[2]; f.mask3 = masks[3];
        f.mask4 = masks[4]; f.mask5 = masks[5]; f.mask6 = masks[6]; f.mask7 = masks[7];
        f.lock0 = locks[0]; f.lock1 = locks[1]; f.lock2 = locks[2]; f.lock3 = locks[3];
        f.lock4 = locks[4]; f.lock5 = locks[5]; f.lock6 = locks[6]; f.lock7 = locks[7];
        f.attribute = Node("Attribute", m, 300, 60);
        Clip(Add<Animation>(f.attribute), "AttributeShow", 0.3f);
        f.handlingValue = BuildStar("Handling", f.attribute.transform, 40);
        f.weightValue = BuildStar("Weight", f.attribute.transform, 0);
        f.speedValue = BuildStar("Speed", f.attribute.transform, -40);
        // The buy, nitro and shock buttons sit at z -7, in front of the car list bar at -6.
        f.buyBtn = BuildBuyButton("BuyBtn", m, 300, -80, -7);
        f.nitroBtn = BuildProp("NitroBtn", m, -300, -80, "NitroBtnShow", "NitroBtnHide");
        f.shockBtn = BuildProp("ShockBtn", m, -200, -80, "ShockBtnShow", "ShockBtnHide");
        f.laser = Label("FactoryLaser", m);
        Add<Laser>(f.laser.gameObject);
        Clip(f.laser, "LaserShow", 0.3f);
        f.lightLeft = Node("LightLeft", m, -400, -170);
        f.lightRight = Node("LightRight", m, 400, -170);

        // The 3D cars, each with its three turret models; the clips show and hide them.
        var cars = Node("ShowCars", t, 0, 0, -100);
        f.showCar = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            var car = Node("ShowCar" + i, cars.transform);
            var show = Add<ShowCar>(car);
            show.topGun01 = Node("TopGun01", car.transform);
            show.topGun02 = Node("TopGun02", car.transform);
            show.topGun03 = Node("TopGun03", car.transform);
            // All eight cars use the clip names ShowCarShow0 and ShowCarHide0, with Show and Hide
            // as the clips' last argument.
            Clip(show, "ShowCarShow0", 0.3f, "Show");
            Clip(show, "ShowCarHide0", 0.3f, "Hide");
            f.showCar[i] = car;
        }
        return f;
    }

    /// <summary>
    /// Builds a prop button (nitro or shock) at z -7, with its own show and hide clips. It has a
    /// value text, a lack mark and a press node.
    /// </summary>
    static PropBtnState BuildProp(string name, Transform parent, float x, float y, string show, string hide)
    {
        var s = Sprite(name, parent, x, y, -7);
        Clips(s, 0.3f, show, hide);
        var p = Add<PropBtnState>(s.gameObject);
        p.value = Text("Value", s.transform, "num_white");
        p.lack = Label("Lack", s.transform);
        p.press = Node("Press", s.transform);
        return p;
    }

    /// <summary>
    /// Builds the equipment page: four slots, the upgrade button with six bolts, slot and
    /// achievement buttons, and a bottom bar. It reuses the factory's top bar and next button.
    /// </summary>
    static EquipTouchEventDelegate BuildEquip(FactoryTouchEventDelegate factory, RGBARectangle uiMask)
    {
        var go = Node("EquipMenu");
        var e = Add<EquipTouchEventDelegate>(go);
        e.equipMenu = go;
        e.factoryMenu = factory;
        e.mask = uiMask;
        // The factory's single NextBtnState is shared, so this page updates the same next button.
        e.nextBtnState = factory.nextBtnState;
        Clip(e, "EquipMenuShow", 0.3f, "OnShowEnd");
        Clip(e, "EquipMenuHide", 0.3f, "OnHideEnd");
        var t = go.transform;
        e.equipBtns = new EquipItemBtn[4];
        for (int i = 0; i < 4; i++)
        {
            // The four slots form a 2 by 2 grid: i=0 at (-260,100), 1 at (260,100), 2 at
            // (-260,20), 3 at (260,20).
            var slot = Sprite("EquipSlot" + i, t, i % 2 == 0 ? -260 : 260, i < 2 ? 100 : 20, -2);
            Label("Image", slot.transform);
            Label("Name", slot.transform);
            Label("PowerBar", slot.transform);
            e.equipBtns[i] = Add<EquipItemBtn>(slot.gameObject);
            e.equipBtns[i].index = i;
        }
        e.upgradeBtn = Sprite("UpgradeBtn", t, 0, -120, -2);
        Clip(e.upgradeBtn, "UpgradeBtnShow", 0.3f, "Show");
        // Its press comes from the bolts' light on the same button.
        var light = Add<UpgradeLight>(e.upgradeBtn.gameObject);
        light.electricity1 = Label("Electricity1", e.upgradeBtn.transform);
        light.electricity2 = Label("Electricity2", e.upgradeBtn.transform);
        light.electricity3 = Label("Electricity3", e.upgradeBtn.transform);
        light.electricity4 = Label("Electricity4", e.upgradeBtn.transform);
        light.electricity5 = Label("Electricity5", e.upgradeBtn.transform);
        light.electricity6 = Label("Electricity6", e.upgradeBtn.transform);
        e.slot = Sprite("SlotBtn", t, -120, -120, -2);
        e.achiGetBtn = Sprite("AchiGetBtn", t, 120, -120, -2);
        e.bottom = Label("Bottom", t, 0, -200);
        Clips(e.bottom, 0.3f, "BottomShow", "BottomHide");
        e.laser = Label("EquipLaser", t);
        Add<Laser>(e.laser.gameObject);
        Clip(e.laser, "LaserShow", 0.3f);
        return e;
    }

    /// <summary>
    /// Builds the gun-shop page on a backdrop at z -15: the display gun, a vertical gun list, the
    /// buy and upgrade buttons, and the gun's name, rating and unlock text.
    /// </summary>
    static GunShopTouchEventDelegate BuildGunShop(FactoryTouchEventDelegate factory, EquipTouchEventDelegate equip, RGBARectangle uiMask)
    {
        var back = Backdrop("GunShop", null, -15);
        var go = back.gameObject;
        var g = Add<GunShopTouchEventDelegate>(go);
        // The gun-shop page field holds the backdrop rectangle itself; the other page links are
        // GameObjects.
        g.gunShopMenu = back;
        g.mask = uiMask;
        g.equipMenu = equip.gameObject;
        g.factoryMenu = factory.gameObject;
        g.nextBtnState = factory.nextBtnState;
        Clip(g, "GunShopMenuShow", 0.3f, "OnShowEnd");
        Clip(g, "GunShopMenuHide", 0.3f, "OnHideEnd");
        var t = go.transform;
        g.displayGunBack = Label("DisplayGunBack", t, 0, 60);
        Clip(g.displayGunBack, "DisplayGunBackHide", 0.3f);
        g.displayGunFront = Label("DisplayGunFront", t, 0, 60);
        Clips(g.displayGunFront, 0.3f, "DisplayGunFrontShow", "DisplayGunFrontHide");
        g.displayGunMask = Add<RGBARectangle>(Node("DisplayGunMask", t, 0, 60));

        // The gun list scrolls up and down and snaps a gun to its centre.
        g.gunList = Node("GunList", t, -300, 0, -1);
        Clips(Add<Animation>(g.gunList), 0.3f, "GunListShow", "GunListHide");
        var list = Add<UIList>(Node("Guns", g.gunList.transform));
        list.UpdateSize(100, 240);
        list.isTouchAble = true;
        // The list is vertical, snaps to an item, and steps 80 per item, so its 240 height shows
        // three guns (240 / 80 = 3).
        list.isLandscape = false;
        list.forcedItem = true;
        list.ItemSize = 80;
        // There is one item per gun. Each item's type is its index cast to GunType, so list order
        // follows the order of that enum.
        for (int i = 0; i < GunData.GUNS_COUNT; i++)
        {
            var item = Label("Gun" + i, list.transform);
            Text("Count", item.transform, "num_golden");
            Label("Lock", item.transform);
            Label("New", item.transform);
            Add<GunItemState>(item.gameObject).type = (GunData.GunType)i;
            list.AddItem(item);
        }

        // Broadcast Show and Hide reach the buy and upgrade buttons.
        g.other = Node("Other", t);
        g.buyBtn = BuildBuyButton("GunBuyBtn", g.other.transform, 250, -60, -1);
        var up = Sprite("GunUpgradeBtn", g.other.transform, 250, -150, -1);
        g.upgradeBtn = Add<GunShopUpgrade>(up.gameObject);
        g.upgradeBtn.upgradeLight = Label("UpgradeLight", up.transform);
        // The flash sits under its own holder node and gets its own material from UvAnimated.
        g.upgradeBtn.flash = Label("Flash", Node("FlashHolder", up.transform).transform);
        UvAnimated(g.upgradeBtn.flash);
        g.upgradeBtn.max = Node("Max", up.transform);
        g.gunName = Label("GunName", t, 0, 160);
        g.unlockText = Label("UnlockText", t, 0, -20);
        Add<FadeInAndOut>(g.unlockText.gameObject);
        g.unlockMission = Text("UnlockMission", t, "num_white", 60, -20);
        g.gunstar = BuildStar("GunStar", t, 120);
        g.clipNum = Text("ClipNum", t, "num_white", 0, -100);
        g.equiped = Label("Equiped", t);
        return g;
    }

    /// <summary>
    /// Builds the quantity buy dialog at z -30, in front of every page but behind the confirm
    /// dialog at -35. Its controller link is the UIController node it hangs under.
    /// </summary>
    static BuyTouchEventDelegate BuildBuyMenu(Transform parent, FactoryTouchEventDelegate factory, GunShopTouchEventDelegate gunShop, RGBARectangle uiMask)
    {
        var back = Backdrop("BuyMenu", parent, -30);
        var b = Add<BuyTouchEventDelegate>(back.gameObject);
        b.buyMenu = back;
        b.mask = uiMask;
        b.controller = parent.gameObject;
        b.factoryMenu = factory.gameObject;
        b.gunShopMenu = gunShop.gameObject;
        Clip(b, "BuyMenuShow", 0.3f, "OnShowEnd");
        Clip(b, "BuyMenuHide", 0.3f, "OnHideEnd");
        var t = back.transform;
        // The panel grows from scale 0 by its clip, so the buttons are not its children.
        b.main = Label("BuyMain", t);
        Clips(b.main, 0.3f, "MainShow", "MainHide");
        b.topic = Label("Topic", t, 0, 150);
        b.icon = Label("BuyIcon", t, -100, 60);
        b.amount = Text("Amount", t, "num_white", 0, 0);
        b.buyPrice = Text("BuyPrice", t, "num_blue", 0, -60);
        b.buy = Node("Buy", t);
        // Plus and minus sit on either side of the amount text at y 0.
        b.plus = Sprite("BuyPlus", t, 100, 0, -1);
        b.minus = Sprite("BuyMinus", t, -100, 0, -1);
        b.okBtn = Sprite("BuyOk", t, 100, -140, -1);
        Node("Press", b.okBtn.transform);
        b.cancelBtn = Sprite("BuyCancel", t, -100, -140, -1);
        return b;
    }

    /// <summary>
    /// Builds the confirm dialog at z -35. It has three content groups (Default, Message, Upgrade)
    /// that share one OK and one cancel button.
    /// </summary>
    static ConfirmDialogCtrl BuildConfirmDialog()
    {
        var back = Backdrop("ConfirmDialog", null, -35);
        var c = Add<ConfirmDialogCtrl>(back.gameObject);
        var t = back.transform;
        // The field name is kept as written; it holds the Default group.
        c.defalut = Node("Default", t);
        c.des = Label("Des", c.defalut.transform, 0, 80);
        c.icon = Label("Icon", c.defalut.transform, -100, 30);
        c.value = Text("Value", c.defalut.transform, "num_golden", 0, 30);
        c.message = Node("Message", t);
        c.messageLabel = Text("MessageLabel", c.message.transform, "num_white", 0, 60);
        c.upgrade = Node("Upgrade", t);
        Label("Image", c.upgrade.transform, 0, 60);
        c.ok = Sprite("ConfirmOk", t, 100, -140, -1);
        c.pressLight = Node("PressLight", c.ok.transform);
        c.cancel = Sprite("ConfirmCancel", t, -100, -140, -1);
        return c;
    }

    /// <summary>
    /// Builds level select with three level sprites. Only levels 1 and 2 get unlock buttons, each
    /// with a press node.
    /// </summary>
    static LevelSelectPage BuildLevelSelect(Transform parent)
    {
        var go = Node("LevelSelect", parent, 0, 0, -10);
        var l = Add<LevelSelectPage>(go);
        var t = go.transform;
        l.level0 = Sprite("Level0", t, -250, 40, -1);
        l.level1 = Sprite("Level1", t, 0, 40, -1);
        l.level2 = Sprite("Level2", t, 250, 40, -1);
        l.button1 = Sprite("UnlockLevel1", t, 0, -100, -1);
        l.button2 = Sprite("UnlockLevel2", t, 250, -100, -1);
        l.button1Press = Node("Press", l.button1.transform);
        l.button2Press = Node("Press", l.button2.transform);
        l.backbtn = Sprite("LevelBack", t, -380, 120, -1);
        return l;
    }

    /// <summary>
    /// Builds the conduct panel at z -40, in front of the confirm dialog at -35. Its discount group
    /// holds the original and final cost.
    /// </summary>
    static void BuildConduct()
    {
        var back = Backdrop("Conduct", null, -40);
        var c = Add<ConductCtrl>(back.gameObject);
        var t = back.transform;
        c.text = Text("ConductText", t, "num_white", 0, 120);
        c.image = Label("ConductImage", t, -150, 20);
        c.go = Sprite("ConductGo", t, 100, -140, -1);
        c.close = Sprite("ConductClose", t, 350, 180, -1);
        c.disCount = Node("DisCount", t, 100, 20);
        c.costIcon = Label("CostIcon", c.disCount.transform);
        c.originalCost = Text("OriginalCost", c.disCount.transform, "num_golden", 60, 20);
        c.finalCost = Text("FinalCost", c.disCount.transform, "num_golden", 60, -20);
        // Delete is placed exactly on OriginalCost at (60,20), so it lies over the old price.
        c.delete = Label("Delete", c.disCount.transform, 60, 20);
    }

    /// <summary>
    /// Builds the slot machine as a root at z -12. It has its own mask, coin and glory texts, add
    /// and close buttons, and three reels.
    /// </summary>
    static void BuildSlot()
    {
        var go = Node("Slot", null, 0, 0, -12);
        var s = Add<SlotCtrl>(go);
        var t = go.transform;
        s.mask = Backdrop("SlotMask", t, 0);
        s.coin = Text("SlotCoin", t, "num_golden", -250, 200);
        s.glory = Text("SlotGlory", t, "num_blue", -100, 200);
        s.add = Sprite("SlotAdd", t, 0, 200, -1);
        s.close = Sprite("SlotClose", t, 380, 200, -1);
        var main = Node("SlotMain", t);
        s.main = Add<Animation>(main);
        Clip(s.main, "SlotShow", 0.3f);
        s.items = new SlotItem[3];
        for (int i = 0; i < 3; i++)
        {
            // The slots are spaced 250 apart: i=0 at x -250, 1 at 0, 2 at 250.
            var slot = Node("Slot" + i, t, -250 + 250 * i, 0, -1);
            var item = Add<SlotItem>(slot);
            item.index = i;
            item.button = Sprite("SlotButton" + i, slot.transform, 0, -100);
            item.bg = Label("Bg", slot.transform);
            item.run = Label("Run", slot.transform);
            UvAnimated(item.run);
            item.icon = Label("Icon", slot.transform, 0, -140);
            item.cost = Text("Cost", slot.transform, "num_white", 0, -170);
            var result = Node("Result", slot.transform, 0, 40);
            item.result = Add<SlotResult>(result);
            item.result.icon = Label("Icon", result.transform);
            item.result.value = Text("Value", result.transform, "num_white", 40, 0);
            // Only slot 2 gets a max-award label; maxAward stays unset on the other two.
            if (i == 2)
            {
                item.maxAward = Add<SlotMaxAward>(Label("MaxAward", slot.transform, 0, 100).gameObject);
            }
            // The transform is stored, not the GameObject.
            item.joyStick = Node("JoyStick", slot.transform, 80, 0).transform;
            s.items[i] = item;
        }
    }

    /// <summary>
    /// Builds the offer wall at z -50, the front-most backdrop in the menu, ahead of the shared
    /// mask at -45.
    /// </summary>
    static void BuildOfferWall()
    {
        var back = Backdrop("OfferWall", null, -50);
        var o = Add<OfferWallPanel>(back.gameObject);
        o.getCoins = Sprite("OfferGetCoins", back.transform, -150, 0, -1);
        o.getGlory = Sprite("OfferGetGlory", back.transform, 150, 0, -1);
        o.cancel = Sprite("OfferCancel", back.transform, 0, -150, -1);
    }
}
