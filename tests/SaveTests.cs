/*
 * Checks that saved progress survives a restart. The tests set values in the game's static stores
 * and save them with Global.SaveAllData. NextStart then reads them back: it is a collectible load
 * context that loads the game and engine assemblies again, so their statics start empty and can
 * only learn the values from the PlayerPrefs file. Values come back through reflection as objects
 * of the fresh assemblies' types, so they are compared with plain ints and bools or reached
 * through dynamic. The second test rewrites two saved JSON strings after the save to model an
 * older save.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    // The next start: the game and the engine loaded afresh (new statics), reading the PlayerPrefs file.
    sealed class NextStart : AssemblyLoadContext
    {
        /// <summary>
        /// The fresh copies load from the same directory as the running game, so both run the same
        /// code but hold separate statics.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(Profile).Assembly.Location);
        /// <summary>
        /// Public and private statics alike, so private store fields can be read as they are.
        /// </summary>
        const BindingFlags Static = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;

        /// <summary>
        /// true makes the context collectible, so Unload can release the second copy at the end of
        /// a test.
        /// </summary>
        public NextStart() : base(true)
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            // Only these four names load again. For any other name, null passes the request to the
            // default context, so the framework and test libraries stay shared with the test run.
            bool own = Array.IndexOf(new[] { "Game", "UnityEngine", "Ads", "LitJSON" }, name.Name) >= 0;
            return own ? LoadFromAssemblyPath(Path.Combine(Dir, name.Name + ".dll")) : null;
        }

        // A static member of the fresh game: property, field, or method (enum arguments as ints).
        public object Get(string type, string member, params object[] args)
        {
            // LoadFromAssemblyName goes through Load above, so this is the fresh Game;
            // throwOnError true fails at once on a misspelled type.
            Type t = LoadFromAssemblyName(new AssemblyName("Game")).GetType(type, true);
            PropertyInfo p = t.GetProperty(member, Static);
            if (p != null)
            {
                return p.GetValue(null);
            }
            FieldInfo f = t.GetField(member, Static);
            if (f != null)
            {
                return f.GetValue(null);
            }
            // The lookup is by name alone, so the named method must have no overload among its
            // type's statics.
            MethodInfo m = t.GetMethod(member, Static);
            ParameterInfo[] ps = m.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                // Callers pass ints because the fresh enum types differ from the test's own. For
                // example, (int)m60 becomes the fresh GunType with the same number, written back
                // into args in place.
                if (ps[i].ParameterType.IsEnum)
                {
                    args[i] = Enum.ToObject(ps[i].ParameterType, args[i]);
                }
            }
            return m.Invoke(null, args);
        }
    }

    [Fact]
    public void SaveAllDataWritesEveryStoreToTheFileAndTheNextStartReadsIt()
    {
        var m60 = GunData.GunType.GUN_INDEX_M60;
        // Each line touches a different store, so the checks below cover each store's save and
        // load.
        Profile.gold = 4321;
        Profile.meritorious = 77;
        Profile.NitroCount = 9;
        // isPaidUser is never set directly; its check below expects it to follow from this saved
        // purchase total.
        Profile.purchaseGloryTotal = 40;
        CarsData.UnlockCar(CarsData.CarType.CAR_INDEX_GT);
        CarsData.equipedDriveCarIndex = CarsData.CarType.CAR_INDEX_GT;
        GunData.gunsLevel[2] = 3;
        GunStore.UnlockGun(m60);
        GunStore.BuyGun(m60);
        TopGunData.isOn = false;
        MissionData.CurrentMissionIndex = 12;
        AchievementData.achievements[3].currentValue = 66;
        TutorialCache.Done(TutorialCache.Step.Nitro);
        EndLessData.isSceneTwoUnlocked = true;
        Global.record.distance = 555;
        Global.SaveAllData();
        // Only the file carries the values over: what is in memory here is dropped.
        PlayerPrefs.DeleteAll();

        // The first Get loads the fresh assemblies, whose stores can take these values only from
        // the file written above.
        var next = new NextStart();
        Assert.Equal(4321, next.Get("Profile", "gold"));
        Assert.Equal(77, next.Get("Profile", "meritorious"));
        Assert.Equal(9, next.Get("Profile", "NitroCount"));
        Assert.Equal(true, next.Get("Profile", "isPaidUser"));
        // 3 is CAR_INDEX_GT's number, as the equipedDriveCarIndex check shows.
        Assert.Equal(true, next.Get("CarsData", "GetCarsUnlock", 3));
        Assert.Equal(3, (int)next.Get("CarsData", "equipedDriveCarIndex"));
        Assert.Equal(3, ((int[])next.Get("GunData", "gunsLevel"))[2]);
        Assert.Equal(true, next.Get("GunStore", "GetGunsUnlock", (int)m60));
        // The expected count comes from this test's GunStore, which still holds the bought M60.
        Assert.Equal(GunStore.GunCountAvailable(m60), next.Get("GunStore", "GunCountAvailable", (int)m60));
        Assert.Equal(false, next.Get("TopGunData", "isOn"));
        Assert.Equal(12, next.Get("MissionData", "CurrentMissionIndex"));
        // dynamic reaches the element without naming its type, which belongs to the fresh
        // assembly.
        Assert.Equal(66, ((dynamic)next.Get("AchievementData", "achievements"))[3].currentValue);
        Assert.Equal(true, next.Get("TutorialCache", "isDone", (int)TutorialCache.Step.Nitro));
        Assert.Equal(true, next.Get("EndLessData", "isSceneTwoUnlocked"));
        Assert.Equal(555, ((dynamic)next.Get("Global", "record")).distance);
        next.Unload();
        // Refills this test's prefs from the file after the DeleteAll above.
        EngineHost.ReloadPlayerPrefs();
    }

    // A save from before a value existed: AchievementData and TutorialCache read what the JSON
    // holds and keep the rest; the other stores load as saved.
    [Fact]
    public void AMissingJsonValueLoadsAsTheDefault()
    {
        Profile.gold = 2468;
        Global.SaveAllData();
        // An empty object stands for an achievement save with no entries.
        PlayerPrefs.SetString(AchievementData.ACHIEVEMENT_DATA_KEY, "{}");
        // A list with only two entries: the checks expect GameControl to take a saved true and
        // DoubleHurt to keep its default false.
        PlayerPrefs.SetString("CrossX_Tutorial_Preference", "[true,true]");
        // Writes the edited strings to the file the fresh start reads.
        PlayerPrefs.Save();

        var next = new NextStart();
        Assert.Equal(0, ((dynamic)next.Get("AchievementData", "achievements"))[3].currentValue);
        Assert.Equal(false, next.Get("AchievementData", "hasAchievementDone"));
        Assert.Equal(true, next.Get("TutorialCache", "isDone", (int)TutorialCache.Step.GameControl));
        Assert.Equal(false, next.Get("TutorialCache", "isDone", (int)TutorialCache.Step.DoubleHurt));
        // Shows the other stores still load as saved next to the edited ones.
        Assert.Equal(2468, next.Get("Profile", "gold"));
        next.Unload();
    }
}
