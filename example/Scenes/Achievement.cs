using UnityEngine;
using static Builder;

// The "achievement" scene: the list of achievements, the detail panel, the reward animations, and
// the achievement bar that pops up when a goal is reached.
public static partial class Scenes
{
    public const float AchievementRow = 100;

    static partial void RegisterAchievement()
    {
        EngineHost.RegisterScene("achievement", () => BuildAchievement());
    }

    public static AchievementTouchEventDelegate BuildAchievement()
    {
        Common();
        var go = Node("AchievementMenu");
        var menu = Add<AchievementTouchEventDelegate>(go);
        menu.achievementMenu = go;
        menu.backBtn = Sprite("backBtn", go.transform, -380, 200);
        menu.coinAnim = RewardAnim("coinAnim", go.transform, global::menu.R.common_gold_icon);
        menu.gloryAnim = RewardAnim("gloryAnim", go.transform, global::menu.R.common_meritorious_icon);

        var updater = Add<AchievementAttributeUpdater>(Node("AttributeUpdater", go.transform, -200, 0));
        Sprite("Title", updater.transform, 0, 150);
        updater.condition = Node("condition", updater.transform, 0, -60);
        updater.conditions = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            updater.conditions[i] = Sprite("condition" + i, updater.condition.transform);
        }
        Text("Index", updater.conditions[2].transform, "num_white", 30);
        menu.attributeUpdater = Wire(updater);

        // A portrait list whose rows are scrolled so that the first claimable one is on top.
        var list = Add<UIList>(Node("List", go.transform, 180, 0));
        list.isLandscape = false;
        list.UpdateSize(460, 400);
        list.ItemSize = AchievementRow;
        list.isTouchAble = true;
        menu.list = list;
        menu.achievements = new AchievementItem[AchievementData.achievements.Length];
        for (int i = 0; i < menu.achievements.Length; i++)
        {
            var row = Sprite("Achievement" + i, null, 0, 0, -1);
            row.SetSize(new Vector2(440, AchievementRow - 10));
            var item = Add<AchievementItem>(row.gameObject);
            item.index = i;
            item.achievementMenu = menu;
            var gold = Node("Gold", row.transform, 60, 0, -1);
            Sprite("Icon", gold.transform);
            Text("Value", gold.transform, "num_golden", 30);
            Sprite("Button", row.transform, 170, 0, -1);
            Sprite("Title", row.transform, -100, 20, -1);
            list.AddItem(row);
            menu.achievements[i] = item;
        }
        Wire(menu);
        return menu;
    }

    // A one-shot frame animation that hides itself at its end.
    static GetCoinsAnim RewardAnim(string name, Transform parent, string frame)
    {
        var s = Sprite(name, parent, 0, 0, -5);
        s.isTouchAble = false;
        s.SetImage(frame);
        var anim = new UVAnimation();
        anim.frameNames = new[] { frame, frame, frame };
        anim.frameDuration = 0.1f;
        anim.mode = UVAnimation.Mode.ONCE;
        s.uvAnimations = new[] { anim };
        return Add<GetCoinsAnim>(s.gameObject);
    }

    // The bar every scene with a 2D page holds (its art and the titles are in the menu and upgrade
    // atlases): it plays its clip and sound and hides at the clip's end.
    public static AchievementBarCtrl AchievementBar()
    {
        var bar = Sprite("AchievementBar", null, 0, 180, -45);
        bar.isTouchAble = false;
        Sprite("Title", bar.transform, 0, 0, -1).isTouchAble = false;
        Add<AudioSource>(bar.gameObject);
        Clip(bar, "ShowAchievementBar", 2f, "Hide");
        return Add<AchievementBarCtrl>(bar.gameObject);
    }
}
