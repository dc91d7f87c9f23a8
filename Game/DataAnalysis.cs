/*
 * Static wrappers that report game events through ApsalarUtil.Event, passing alternating parameter
 * names and values after the event name. Several methods send two events: a general one with the
 * item as a parameter, and a specific one whose name has the index, enum name or cost appended.
 * StartGame also checks whether a named package is installed and, if it is, reports that along
 * with PlatformUtil.country.
 */
using System;

public static class DataAnalysis
{
    static DataAnalysis()
    {
    }

    public static void StartGame()
    {
        ApsalarUtil.Event("StartGame");
        if (PlatformUtil.isInstalled("cc.cz.madkite.freedom"))
        {
            DetectFreedom();
        }
    }

    public static void PassMission(int idx)
    {
        ApsalarUtil.Event("PassMission", "index", idx);
    }

    public static void FailedMission(int idx)
    {
        ApsalarUtil.Event("FailedMission", "index", idx);
    }

    public static void BuyCar(int idx,bool discount,int mission)
    {
        ApsalarUtil.Event("BuyCar", "index", idx, "discount", discount);
        // The specific event name embeds the car index: idx 3 gives "BuyCar_3", with discount and
        // mission as its parameters.
        ApsalarUtil.Event("BuyCar_" + idx, "discount", discount, "mission", mission);
    }

    public static void UnlockGun(GunData.GunType type,int mission)
    {
        // Enum.GetName returns null for a value that is not a defined member, and concatenating
        // null gives just "UnlockGun_".
        string name = Enum.GetName(typeof(GunData.GunType), type);

        ApsalarUtil.Event("UnlockGun", "gunName", name);
        ApsalarUtil.Event("UnlockGun_" + name, "mission", mission);
    }

    public static void BuyGun(GunData.GunType type,int mission,bool discount)
    {
        string name = Enum.GetName(typeof(GunData.GunType), type);
        // The second GetName call returns the same string as name.
        ApsalarUtil.Event("BuyGun", "gunName", Enum.GetName(typeof(GunData.GunType), type), "discount", discount);
        ApsalarUtil.Event("BuyGun_" + name, "mission", mission, "discount", discount);
    }

    public static void OpenOfferWallSelect(string page)
    {
        ApsalarUtil.Event("OpenOfferWallSelect", "page", page);
    }

    public static void OpenOfferWall(string type)
    {
        ApsalarUtil.Event("OpenOfferWall", "type", type);
    }

    public static void CompleteOfferWall(int award, string type)
    {
        ApsalarUtil.Event("CompleteOfferWall", "award", award, "type", type);
    }

    public static void ShowBank()
    {
        ApsalarUtil.Event("ShowBank");
    }

    public static void PreToBuy(double cost, string type)
    {
        ApsalarUtil.Event("PreToBuy", "type", type);
        // The cost uses double's default formatting in the current culture, so type "pack" and
        // cost 4.99 yield "PreToBuy_pack_4.99".
        ApsalarUtil.Event("PreToBuy_"+type+"_"+cost);
    }

    public static void CompleteToBuy(double cost, string type, int mission)
    {
        // The general event is named CompleteBuy, not CompleteToBuy.
        ApsalarUtil.Event("CompleteBuy", "type", type, "cost", cost,"mission",mission);
        // Unlike PreToBuy, this per-cost name leaves out the type, e.g. "CompleteBuy_4.99".
        ApsalarUtil.Event("CompleteBuy_" + cost);
    }

    public static void UpgradeGunCapacity(GunData.GunType gunType,int level)
    {
        string name = Enum.GetName(typeof(GunData.GunType), gunType);
        ApsalarUtil.Event("UpgradeGunCapacity", "type", name);
        ApsalarUtil.Event("UpgradeGunCapacity_"+name, "level", level); 
    }

    public static void UpgradeLaserGun(TopGunData.SkillType type,int level)
    {
        string name = Enum.GetName(typeof(TopGunData.SkillType), type);
        ApsalarUtil.Event("UpgradeLaserGun", "type", name);
        ApsalarUtil.Event("UpgradeLaserGun_" + name, "level", level); 
    }

    public static void FinisheNow(TopGunData.SkillType type,int level)
    {
        string name = Enum.GetName(typeof(TopGunData.SkillType), type);
        // Unlike the other upgrade events, the general event here carries level as well as type.
        ApsalarUtil.Event("UpgradeFinishNow", "type", name,"level",level);
        ApsalarUtil.Event("UpgradeFinishNow_" + name, "level", level);
    }

    public static void FinishAchievement(int index, int level)
    {
        // The achievement index is sent under the "type" key.
        ApsalarUtil.Event("FinishedAchievement", "type", index);
        ApsalarUtil.Event("FinishedAchievement_" + index, "level", level);
    }

    public static void AddBlood(int mission)
    {
        ApsalarUtil.Event("AddBlood", "mission", mission);
    }

    public static void Survive(int mission)
    {
        ApsalarUtil.Event("Survive", "mission", mission);
    }

    public static void PlaySlot(int index)
    {
        ApsalarUtil.Event("PlaySlot", "index", index);
    }

    public static void DetectFreedom()
    {
        ApsalarUtil.Event("FreedomInstalled", "country", PlatformUtil.country);
    }
}
