/*
 * Checks how the game manager ends a level: the countdown timer, the complete and failed panels,
 * the unlock key saved on completion, one splash ad per outcome pair, and failure from the water
 * trigger. Tests set the static flags that GameManager, TimeControl and Level5 read, then advance
 * the engine so their updates react. SceneTest puts those statics back at their first values
 * before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OutcomeTests : SceneTest
{
    [Fact]
    public void J10_TimerCountsDownWhileRunningAndFailsBelowZero()
    {
        Prefs(1, 2);
        GameManager manager = Script<GameManager>();
        TimeControl clock = Script<TimeControl>();
        Engine.Run(0.1f);
        // The clock counts only while StopLevelTime is 1. One running second shows 89, and five
        // stopped seconds leave it there.
        TimeControl.StopLevelTime = 1;
        Engine.Run(1);
        Assert.Equal("89", clock.levelTime.text);
        TimeControl.StopLevelTime = 0;
        Engine.Run(5);
        Assert.Equal("89", clock.levelTime.text);
        TimeControl.StopLevelTime = 1;
        // Running time totals 89.9 s here, which leaves about 0.1 s on the clock. The next 0.2 s
        // takes it below zero and fails the level.
        Engine.Run(88.9f);
        Assert.False(manager.LevelfailedPanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manager.LevelfailedPanel.activeSelf);
    }

    [Theory]
    [InlineData(2, 1, "Level5")]
    [InlineData(2, 2, "Level10")]
    [InlineData(2, 4, "Level13")]
    [InlineData(1, 2, "Level9")]
    [InlineData(3, 1, "Level6")]
    [InlineData(1, 3, null)]
    public void J11_OutcomesShowTheirPanelsSaveTheNamedUnlockAndTryOneAd(int level, int environment, string unlock)
    {
        // The level and the environment decide which key completion saves, as the data rows show.
        // Level 1 in environment 3 saves none of the five.
        Prefs(level, environment);
        GameManager manager = Script<GameManager>();
        manager.playPanel.SetActive(true);
        manager.liftControl.SetActive(true);
        Engine.Run(0.1f);
        GameManager.LevelCompleteStatus = 1;
        Engine.Run(0.1f);
        Assert.False(manager.playPanel.activeSelf);
        Assert.True(manager.LevelCompletePanel.activeSelf);
        foreach (string key in new[] { "Level5", "Level10", "Level13", "Level9", "Level6" })
        {
            Assert.Equal(key == unlock ? 1 : 0, PlayerPrefs.GetInt(key));
        }
        // With the lift flag set, failing also hides the lift control. Across completion and
        // failure, exactly one splash ad is shown.
        Level5.LiftControlTrue = 1;
        GameManager.LevelfailedStatus = 1;
        Engine.Run(0.1f);
        Assert.True(manager.LevelfailedPanel.activeSelf);
        Assert.False(manager.liftControl.activeSelf);
        Assert.Single(console.ToString().Split('\n'), l => l.StartsWith("StartAppWrapper.showSplash"));
    }

    [Fact]
    public void FailureWithAdsUnlockedShowsNoAdAndKeepsTheLiftControlWhenTheLiftIsOff()
    {
        // The lift flag stays at its reset value here, so the lift control remains visible.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        GameManager manager = Script<GameManager>();
        manager.liftControl.SetActive(true);
        Engine.Run(0.1f);
        GameManager.LevelfailedStatus = 1;
        Engine.Run(0.1f);
        Assert.True(manager.LevelfailedPanel.activeSelf);
        Assert.True(manager.liftControl.activeSelf);
        Assert.DoesNotContain("Admob", console.ToString());
        Assert.DoesNotContain("showSplash", console.ToString());
    }

    [Fact]
    public void J12_AnythingInTheWaterFailsTheLevel()
    {
        GameManager manager = Script<GameManager>();
        Engine.Run(0.1f);
        // A Rock-tagged body entering the water trigger is enough to fail the level.
        Enter(Script<WaterCollision>(), Body("Rock"));
        Engine.Run(0.1f);
        Assert.True(manager.LevelfailedPanel.activeSelf);
    }
}
