/*
 * Each test drives the example game through Game.Start and Game.Do, then checks the printed screen
 * text or the fields of the live scripts. Play restarts a scene, and Then goes on from wherever
 * the last command left off. Player, Input and PlayerPrefs are static and shared by every test, so
 * the assembly attribute below runs the tests one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Crossings and the food and win rules, played through the example's scenes. Animals start at
// x = -4, -5, -6 ... on the left bank; seats are at x -2.27 and -1.47 on the left, 1.73 and 2.53 on the right.
public class CrossingTests
{
    /// <summary>
    /// Game.Start boots the player again, which clears PlayerPrefs, and runs one frame so that the
    /// scene is loaded before the first command.
    /// </summary>
    internal static string Play(string scene, params string[] commands)
    {
        Game.Start(scene);
        return Then(commands);
    }

    /// <summary>
    /// Adds to the running scene without restarting it, and returns the screen only after the last
    /// command.
    /// </summary>
    internal static string Then(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Do(command);
        }
        return Game.Screen();
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>
    /// Arrive is 75 frames of 0.02 s each, for Game.Do rounds 1.5 / 0.02.
    /// </summary>
    const string Cross = "button moveTheBoat", Arrive = "wait 1.5";

    [Fact]
    public void Level01IsWonByPlayAndItsKeySaved()
    {
        // Tapping the right-bank seats puts the zebras at x 4 and 5, the mirror of their start at
        // -4 and -5.
        string screen = Play("Level01", "click -4 0", "click -5 0", Cross, Arrive, "click 1.73 0", "click 2.53 0", "wait 0.1");

        Assert.Contains("zebra1 (4, 0)", screen);
        Assert.Contains("zebra2 (5, 0)", screen);
        Assert.Contains("levelFinished", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Level01"));
    }

    [Fact]
    public void ATapLoadsIntoAFreeSeatAndASecondTapUnloads()
    {
        Assert.Contains("zebra1 (-2.27, 0)", Play("Level01", "click -4 0"));
        Assert.Contains("zebra2 (-1.47, 0)", Then("click -5 0"));
        // These are seats used, zebras on the left bank and zebras in the boat: two taps give (2,
        // 0, 2).
        Assert.Equal((2, 0, 2), (Find<BoatController>().numberInBoat, Find<gameController>().zebraCountLeft, Find<gameController>().zebraCountBoat));

        Assert.Contains("zebra1 (-4, 0)", Then("click -2.27 0"));
        Assert.Equal((1, 1, 1), (Find<BoatController>().numberInBoat, Find<gameController>().zebraCountLeft, Find<gameController>().zebraCountBoat));
        // zebra2 still sits on seat 1 at -1.47, so FreeSeat returns 0 and zebra1 goes back to seat
        // 0 at -2.27.
        Assert.Contains("zebra1 (-2.27, 0)", Then("click -4 0"));
    }

    [Fact]
    public void TheBoatCrossesWithItsPassengersButNotEmpty()
    {
        // With no passenger the boat stays at its start, yet moveBoats is still cleared.
        Assert.Contains("boat (-2, -1)", Play("Level01", Cross, Arrive));
        Assert.False(UIController.instance.moveBoats);

        string screen = Then("click -4 0", Cross, Arrive);
        // The target is startPosition.x * boatOnLeft = -2 * -1 = 2, and boatOnLeft then flips to
        // 1.
        Assert.Contains("boat (2, -1)", screen);
        // The seat moves with the boat as its child: -2.27 + 4 = 1.73.
        Assert.Contains("zebra1 (1.73, 0)", screen);
        Assert.Equal(1, Find<BoatController>().boatOnLeft);
        Assert.False(UIController.instance.moveBoats);
    }

    [Fact]
    public void ALionLeftWithAsManyZebrasFailsTheLevel()
    {
        Assert.DoesNotContain("levelFailed", Play("Level02", "click -4 0"));
        Assert.Contains("levelFailed", Then(Cross, Arrive));
        Assert.True(Find<gameController>().gameOver);
    }

    [Fact]
    public void AnElephantTakesBothSeats()
    {
        Assert.Contains("elephant1 (-2.27, 0)", Play("Level05", "click -4 0"));
        Assert.Equal(2, Find<BoatController>().numberInBoat);
        Assert.Contains("zebra3 (-6, 0)", Then("click -6 0"));

        // The first tap unloads the elephant and frees both seats, so zebra3 takes seat 0; the
        // elephant needs two seats, so it stays ashore.
        string screen = Then("click -2.27 0", "click -6 0", "click -4 0");
        Assert.Contains("zebra3 (-2.27, 0)", screen);
        Assert.Contains("elephant1 (-4, 0)", screen);
        Assert.Equal(1, Find<BoatController>().numberInBoat);
    }

    [Fact]
    public void OnlyTheBankWhereTheBoatIsCanLoad()
    {
        // The boat is now on the right, so the tap on the left-bank zebra changes nothing.
        Assert.Contains("zebra2 (-5, 0)", Play("Level01", "click -4 0", Cross, Arrive, "click -5 0"));
        Assert.Equal(1, Find<BoatController>().numberInBoat);
    }

    [Fact]
    public void LionsEatBuffaloOnlyTwoOrMoreAtATime()
    {
        Assert.DoesNotContain("levelFailed", Play("Level04", "click -4 0", "click -6 0", Cross, Arrive));
        Assert.Contains("levelFailed", Play("Level04", "click -6 0", "click -7 0", Cross, Arrive));
    }

    [Fact]
    public void GrassLeftWithAsManyZebrasOrBuffaloFailsOnEitherBank()
    {
        Assert.Contains("levelFailed", Play("Level06", "click -5 0", "click -6 0", Cross, Arrive));

        Assert.DoesNotContain("levelFailed", Play("Level06",
            "click -4 0", "click -7 0", Cross, Arrive, "click 1.73 0", "click 2.53 0",
            "click 4 0", Cross, Arrive, "click -2.27 0",
            "click -6 0", "click -5 0", Cross, Arrive, "click 1.73 0", "click 2.53 0"));
        Assert.Contains("levelFailed", Then("click 5 0", Cross, Arrive));

        Assert.Contains("levelFailed", Play("Level06", "click -5 0", "click -7 0", Cross, Arrive, "click 1.73 0", "click 2.53 0",
            "click 5 0", Cross, Arrive, "click -4 0", Cross, Arrive, "click 2.53 0", Cross, Arrive));
    }
}
