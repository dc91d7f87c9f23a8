/*
 * Drives the achievement page through the engine host. Every test first seeds the static progress
 * of every achievement with Progress and, where it matters, gold or record counters. It then loads
 * the achievement scene with Open, taps or drags by object path, and checks the texts, gold, steps
 * and pop-ups that follow. Achievement data and the profile are static game state, so Progress
 * runs before Open for the page to read it, and no test relies on another's leftovers. The last
 * test opens the page through UIController instead and records every scene load to see where back
 * leads.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
    // Every achievement at its first goal with no progress, except those given as (index, value, step).
    static void Progress(params int[] indexValueStep)
    {
        foreach (var a in AchievementData.achievements)
        {
            a.InitCurrentValue(0, 0);
        }
        // Reads the arguments three at a time: Progress(3, 500, 0) gives achievement 3 the value
        // 500 at step 0. A count that is not a multiple of three throws IndexOutOfRangeException
        // on the last partial triple.
        for (int i = 0; i < indexValueStep.Length; i += 3)
        {
            AchievementData.achievements[indexValueStep[i]].InitCurrentValue(indexValueStep[i + 1], indexValueStep[i + 2]);
        }
    }

    static void Open()
    {
        EngineHost.LoadScene("achievement");
        // Ten frames let the loaded scene build its rows before any lookup.
        Frames(10);
    }

    static T Get<T>(string path) where T : Component
    {
        // GameObject.Find gives null for a missing path, so GetComponent on it throws
        // NullReferenceException and the test fails at the lookup itself.
        return GameObject.Find(path).GetComponent<T>();
    }

    [Fact]
    public void AFinishedGoalPaysItsRewardAndMovesOnAnUnfinishedOneCantBeClaimed()
    {
        Global.record.killedZombieTotal = 0;
        Progress(3, 500, 0);
        Profile.gold = 0;
        Open();
        // Process reads as value, c, goal: 500 of 500 here, while the goal text shows the 500
        // alone.
        Assert.Equal("500c500", Get<TextSprite>("AttributeUpdater/process").Text);
        Assert.Equal("500", Get<TextSprite>("AttributeUpdater/goalValue").Text);
        // This is the reward shown for step 0 of achievement 3, so claiming it with 0 gold leaves
        // exactly 5800.
        Assert.Equal("5800", Get<TextSprite>("Achievement3/Gold/Value").Text);

        Assert.True(Program.Tap("Achievement3/Button"));
        Assert.Equal(5800, Profile.gold);
        // The claim moves the achievement to step 1, whose goal is 2000 and whose reward is 14500.
        Assert.Equal(1, AchievementData.achievements[3].currentStep);
        Assert.Equal("500c2000", Get<TextSprite>("AttributeUpdater/process").Text);
        Assert.Equal("14500", Get<TextSprite>("Achievement3/Gold/Value").Text);
        // The coin animation exists right after the claim and has removed itself within 30 frames.
        Assert.NotNull(GameObject.Find("coinAnim"));
        Frames(30);
        Assert.Null(GameObject.Find("coinAnim"));

        // The value of 500 is short of the new goal of 2000, so this tap pays nothing, keeps the
        // step, and leaves the button untouchable.
        Tap("Achievement3/Button");
        Assert.Equal(5800, Profile.gold);
        Assert.Equal(1, AchievementData.achievements[3].currentStep);
        Assert.False(Get<Sprite>("Achievement3/Button").isTouchAble);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void DraggingTheListScrollsItsRows()
    {
        Progress();
        Open();
        var row = GameObject.Find("Achievement5").transform;
        float y = row.position.y;
        // The drag goes up 150 from (180, -100), and the row has to move by more than 100 of those
        // 150.
        DragUp(new Vector2(180, -100), 150);
        Assert.True(row.position.y > y + 100, "row at " + row.position.y + ", was " + y);
    }

    [Fact]
    public void AllStepsDoneShowsComplete()
    {
        // Value 270 at step 9 stands for every step of achievement 1 being done.
        Progress(1, 270, 9);
        Open();
        Assert.Equal("0c80", Get<TextSprite>("AttributeUpdater/process").Text);
        // The process text above belongs to the achievement the page shows first. Tapping row 1
        // moves the panel to it, which swaps process for complete.
        Tap("Achievement1");
        var button = Get<Sprite>("Achievement1/Button");
        Assert.Equal(achievement.R.achievement_complete, button.ImageRegionKey);
        Assert.False(button.isTouchAble);
        Assert.NotNull(GameObject.Find("AttributeUpdater/complete"));
        Assert.Null(GameObject.Find("AttributeUpdater/process"));
    }

    [Fact]
    public void ProgressComesFromTheGamesChecksAndAFinishedGoalPopsUpTheBar()
    {
        Progress();
        Open();
        Assert.Null(GameObject.Find("AchievementBar"));

        Global.record.killedZombieTotal = 499;
        // 499 plus one kill reaches 500, the first goal of achievement 3 as in the first test, and
        // the bar comes up with that achievement's title.
        Global.AddKilledZombie(1, 0);
        Assert.True(AchievementData.achievements[3].isCurrentGoalFinished);
        Assert.Equal(achievement.R.achievement_title_cold_blooded, Get<Sprite>("AchievementBar/Title").ImageRegionKey);
        // After 90 frames the bar has gone.
        Frames(90);
        Assert.Null(GameObject.Find("AchievementBar"));

        int paid = Profile.purchaseGoldTotal;
        // The total is raised only around the BuyCoins call, whose check finishes achievement 5,
        // and is then put back as it was.
        Profile.purchaseGoldTotal = 19000;
        Profile.BuyCoins(1000);
        Profile.purchaseGoldTotal = paid;
        Assert.True(AchievementData.achievements[5].isCurrentGoalFinished);
        Assert.NotNull(GameObject.Find("AchievementBar"));

        // Only the first car owned, then a second unlocked.
        for (int car = 1; car < CarsData.CARS_COUNT; car++)
        {
            MenuTests.Lock((CarsData.CarType)car);
        }
        CarsData.UnlockCar(CarsData.CarType.CAR_INDEX_POLO);
        CarsData.UnlockCar(CarsData.CarType.CAR_INDEX_LUHU);
        // Achievement 7 reads 2: the first car plus the one unlocked after it.
        Assert.Equal(2, AchievementData.achievements[7].currentValue);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void BackReturnsToWhereThePageWasOpenedFrom()
    {
        Progress();
        var loads = new List<string>();
        // Every scene name loaded is collected until the handler is removed below.
        EngineHost.onSceneLoaded += loads.Add;
        foreach (var from in new[] { "equip", "menu" })
        {
            UIController.LoadToAchievement(from);
            Frames(5);
            Tap("backBtn");
            Frames(5);
        }
        EngineHost.onSceneLoaded -= loads.Add;
        // Each opening goes through SampleLoading. Going back from the page opened from equip
        // loads menu on the way, and the last load, back from the page opened from menu, is
        // firstMenu.
        Assert.Equal(new[] { "SampleLoading", "achievement", "SampleLoading" }, loads.GetRange(0, 3));
        Assert.Equal("firstMenu", loads[loads.Count - 1]);
        Assert.Contains("menu", loads);
    }
}
