/*
 * These tests press UI buttons by name and check the scene that loads, the sprites and texts on
 * screen, and what the stub services print. Logged captures that printing, because the stubs'
 * Debug.Log writes to the console. Play and Then come from CrossingTests, so each test starts with
 * PlayerPrefs cleared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static CrossingTests;

// The menu and level UI, played through the example's scenes.
public class MenuTests
{
    /// <summary>
    /// Swaps Console.Out for a buffer while play runs and restores it in finally, even if play
    /// throws; it returns everything that was written.
    /// </summary>
    static string Logged(Action play)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void EachLevelsStarShowsWhetherItIsFinished()
    {
        Game.Start("Level01");
        // This is set after Game.Start because Player.Boot clears PlayerPrefs.
        PlayerPrefs.SetInt("Level03", 1);
        string screen = Then("button levelSelection");

        Assert.Contains("starLvl3 (1, 2) sprite starOn", screen);
        Assert.Contains("starLvl1 (-3, 2) sprite starOff", screen);
    }

    [Fact]
    public void ALevelOpensOnlyOnceTheOneBeforeIsFinished()
    {
        Assert.StartsWith("== Level01", Play("SceneSelection", "button Level01"));
        Assert.StartsWith("== SceneSelection", Play("SceneSelection", "button Level03"));

        // Set after Play, since each Play clears the saved keys.
        PlayerPrefs.SetInt("Level02", 1);
        Assert.StartsWith("== Level03", Then("button Level03"));
    }

    [Fact]
    public void SceneButtonsFollowTheBuildOrderAndQuitEnds()
    {
        Assert.StartsWith("== Level02", Play("Level01", "button NextScene"));
        Assert.StartsWith("== Level01", Then("button PreviousScene"));
        Assert.StartsWith("== SceneSelection", Then("button levelSelection"));
        Assert.False(Player.quit);
        Then("button quitGame");
        Assert.True(Player.quit);
    }

    [Fact]
    public void EveryThirdRetryShowsAnAdAndTheLevelReloadsFresh()
    {
        // The counter is static and outlives scene loads and earlier tests, so it is reset first.
        UIController.numberTimesFailed = 0;
        string screen = null;
        // After two retries there is no ad, and zebra1 back at -4 with two zebras on the left
        // shows a freshly loaded level.
        Assert.DoesNotContain("ad shown", Logged(() => screen = Play("Level01", "click -4 0", "button CurrentScene", "button CurrentScene")));
        Assert.Contains("zebra1 (-4, 0)", screen);
        Assert.Equal(2, UnityEngine.Object.FindObjectOfType<gameController>().zebraCountLeft);

        // The third retry shows the ad and sets the count back to 0.
        Assert.Contains("Interstitial ad shown", Logged(() => Then("button CurrentScene")));
        Assert.Equal(0, UIController.numberTimesFailed);
        Assert.Contains("boat (2, -1)", Then("click -4 0", "button moveTheBoat", "wait 1.5"));
    }

    [Fact]
    public void PanelsShowAndHideOnEachPress()
    {
        Assert.DoesNotContain("startLevel", Play("Level01", "button startScreenOff"));
        Assert.Contains("HelpPanel", Then("button helpScreen"));
        Assert.DoesNotContain("HelpPanel", Then("button helpScreen"));
        Assert.Contains("tutorialPanel", Then("button tutorialScreen"));
        Assert.DoesNotContain("tutorialPanel", Then("button tutorialScreen"));
    }

    [Fact]
    public void TheTimerCountsMinutesAndSeconds()
    {
        // "wait 61" is Math.Round(61 / 0.02) = 3050 frames.
        Assert.Contains("timerText (0, 4) text \"0h:1m:1s\"", Play("Level01", "wait 61"));
    }

    [Fact]
    public void TheLeaderboardButtonShowsTheLeaderboard()
    {
        Game.Start("SceneSelection");
        Assert.Contains("Leaderboard shown", Logged(() => Then("button ShowLeaderBoard")));
    }

    [Fact]
    public void TheBackgroundDriftsLeftAndWrapsToTheRight()
    {
        Assert.Contains("background (-0.5", Play("Level01", "wait 1"));
        Then("wait 35");
        float x = Player.sceneObjects.First(o => o.name == "background").transform.position.x;
        Assert.InRange(x, 16.5f, 17.4f);
    }
}
