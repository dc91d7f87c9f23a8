/*
 * Builds the "upgrade" scene when the host loads it: RegisterUpgrade fills the partial hook that
 * Register calls, and BuildUpgrade lays out the scene. It first makes the shared menu parts, the
 * shop, the confirm dialog and the two popups, then the UpgradeMenu node, whose controller gets
 * every button, label, skill tile, board and bar as a field. UpgradeSkill and UpgradeConfirmDialog
 * each build one of those pieces. Each sub-controller goes to Wire only after its fields are set,
 * and the menu controller goes last, once all of its fields hold their objects.
 */
using UnityEngine;
using static Builder;

// The "upgrade" scene: the top-gun dock and its seven skills, the upgrade board, the confirm dialog,
// the level-up popup, the offer-wall panel, the shop and the achievement bar.
public static partial class Scenes
{
    static partial void RegisterUpgrade()
    {
        // The lambda discards the controller that BuildUpgrade returns.
        EngineHost.RegisterScene("upgrade", () => BuildUpgrade());
    }

    public static UpgradeTouchEventDelegate BuildUpgrade()
    {
        Common();
        // The shop is built before the menu so that ctrl.shop below can take the instance returned
        // here.
        var shop = BuildShop();
        UpgradeConfirmDialog();
        // The level-up backdrop sits at z 0, behind the confirm dialog (-40), the shop (-42) and
        // the offer wall (-50), so any of those opened over it stays in front.
        var levelUp = Add<LevelUpEff>(Backdrop("LevelUpEff", null, 0).gameObject);
        levelUp.icon = Sprite("icon", levelUp.transform, -300, 0, -1);
        Clip(levelUp, "LevelUpEffShow", 1f);
        var wall = Add<OfferWallPanel>(Backdrop("OfferWallPanel", null, -50).gameObject);
        wall.getCoins = Sprite("getCoins", wall.transform, -150, 0, -1);
        wall.getGlory = Sprite("getGlory", wall.transform, 150, 0, -1);
        wall.cancel = Sprite("cancel", wall.transform, 350, 200, -1);

        var go = Node("UpgradeMenu");
        var ctrl = Add<UpgradeTouchEventDelegate>(go);
        ctrl.upgradeMenu = go;
        ctrl.shop = shop;
        ctrl.backBtn = Sprite("backBtn", go.transform, -380, 200);
        ctrl.addBtn = Sprite("addBtn", go.transform, -200, 200);
        ctrl.freeDiamondBtn = Sprite("freeDiamondBtn", go.transform, 300, 200);
        ctrl.freeDiamondPress = Sprite("freeDiamondPress", ctrl.freeDiamondBtn.transform, 0, 0, 1);
        // The countdown labels hold digits from the scene file: Update parses them.
        ctrl.hour = Text("hour", go.transform, "num_white", 260, 120);
        ctrl.minute = Text("minute", go.transform, "num_white", 300, 120);
        ctrl.second = Text("second", go.transform, "num_white", 340, 120);
        // All three start at "00" so that the parsing in Update finds digits from the first frame.
        ctrl.hour.Text = ctrl.minute.Text = ctrl.second.Text = "00";
        var glory = Add<FreeGloryText>(Node("freeGloryText", ctrl.freeDiamondBtn.transform, 0, -40));
        Wire(glory);
        ctrl.freeGloryText = glory.gameObject;
        // The three top-gun nodes share one position, -150 by 60, and are stacked on the same
        // spot.
        ctrl.topGun01 = Node("TopGun01", go.transform, -150, 60);
        ctrl.topGun02 = Node("TopGun02", go.transform, -150, 60);
        ctrl.topGun03 = Node("TopGun03", go.transform, -150, 60);
        ctrl.skillItems = new UpgradeSkillItem[8];
        // The loop index is cast to TopGunData.SkillType, so skillItems[i] is the tile for skill
        // value i. The x position is -300 + i * 85, which runs from -300 for i = 0 to 295 for i =
        // 7.
        for (int i = 0; i < 8; i++)
        {
            ctrl.skillItems[i] = UpgradeSkill(go.transform, (TopGunData.SkillType)i, -300 + i * 85);
        }

        var board = Add<UpgradeBoard>(Node("UpgradeBoard", go.transform, 150, 0));
        board.upgradeCtrl = ctrl;
        board.upgradeBtn = Sprite("upgradeBtn", board.transform, 100, -70);
        board.buttonLabel = Sprite("buttonLabel", board.upgradeBtn.transform, 0, 0, -1);
        board.propCtrl = Add<UpgradePropCtrl>(Node("UpgradeProp", board.transform, -100, 60));
        foreach (var p in new[] { "Prop1", "Prop2" })
        {
            // Prop1 sits at y 0 and Prop2 30 units below it, each with its name, current value and
            // next value.
            var prop = Node(p, board.propCtrl.transform, 0, p == "Prop1" ? 0 : -30);
            Sprite("Name", prop.transform);
            Text("PreValue", prop.transform, "num_white", 40);
            Text("NextValue", prop.transform, "num_white", 100);
        }
        board.dockNeed = Add<UpgradeDockNeed>(Node("DockNeed", board.transform, 100, 40));
        // levelText hangs under an extra "Need" child, not directly under DockNeed.
        board.dockNeed.levelText = Text("levelText", Node("Need", board.dockNeed.transform).transform, "num_white");
        board.dockNeed.button = Sprite("button", board.dockNeed.transform);
        board.dockNeed.buttonLabel = Sprite("buttonLabel", board.dockNeed.button.transform, 0, 0, -1);
        Wire(board);
        ctrl.upgradeBoard = board;

        ctrl.processBar = Add<UpgradeProcessBar>(Node("processBar", go.transform, 0, -100));
        Wire(ctrl.processBar);
        ctrl.missionText = Add<MissionText>(Node("missionText", go.transform, 0, 200));
        Wire(ctrl.missionText);
        // The menu controller is wired last, after upgradeBoard, processBar and missionText are
        // assigned and wired themselves.
        Wire(ctrl);
        return ctrl;
    }

    // One skill tile with the children UpgradeSkillItem finds (the dock has no unlock children).
    static UpgradeSkillItem UpgradeSkill(Transform parent, TopGunData.SkillType type, float x)
    {
        // Tiles are named by the skill's number, so type 3 gives "Skill3", and all sit in one row
        // at y -180.
        var go = Node("Skill" + (int)type, parent, x, -180);
        var item = Add<UpgradeSkillItem>(go);
        item.skillType = type;
        Sprite("Background", go.transform);
        Sprite("Light", go.transform, 0, 0, -1);
        Add<FadeInAndOut>(Sprite("Item", go.transform, 0, 0, -1).gameObject);
        Sprite("Bar", go.transform, 0, -40, -1);
        var level = Add<Level>(Node("Level", go.transform, 0, 25, -1));
        level.lv = Sprite("lv", level.transform);
        level.value = Text("value", level.transform, "num_white", 20);
        // Only non-dock tiles get the unlock background and the light with its 0.5 s clip.
        if (type != TopGunData.SkillType.TYPE_DOCK)
        {
            Sprite("UnlockBackground", go.transform, 0, 0, -1);
            Clip(Sprite("UnlockLight", go.transform, 0, 0, -1), "UnlockLightShow", 0.5f);
        }
        return item;
    }

    // The shared confirm dialog: its three layouts, OK and Cancel.
    public static ConfirmDialogCtrl UpgradeConfirmDialog()
    {
        // At z -40 the dialog sits in front of the level-up popup but behind the shop and the
        // offer wall.
        var dialog = Add<ConfirmDialogCtrl>(Backdrop("ConfirmDialog", null, -40).gameObject);
        dialog.ok = Sprite("ok", dialog.transform, 100, -100, -1);
        dialog.cancel = Sprite("cancel", dialog.transform, -100, -100, -1);
        dialog.upgrade = Node("upgrade", dialog.transform);
        Sprite("Image", dialog.upgrade.transform, 0, 40, -1);
        // Wire gives the dialog back as its return value. BuildUpgrade ignores that value.
        return Wire(dialog);
    }
}
