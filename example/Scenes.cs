// The game's scenes in build order, built in code as the engine would load them from its scene files.
// Sprites are blank placeholders with a name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index 0 is the menu, then Level01 to Level12, with n formatted to two digits (n = 3 gives
    /// "Level03"). SceneManager.LoadScene looks scene names up in this array, and a name missing
    /// from it loads nothing.
    /// </summary>
    public static readonly string[] BuildOrder =
        new[] { "SceneSelection" }.Concat(Enumerable.Range(1, 12).Select(n => $"Level{n:00}")).ToArray();

    // What each level holds, as its win rule in gameController names it.
    static readonly Dictionary<string, string> Levels = new Dictionary<string, string>
    {
        ["Level01"] = "zebra zebra",
        ["Level02"] = "zebra zebra lion",
        ["Level03"] = "buffalo buffalo lion lion lion",
        ["Level04"] = "lion lion zebra buffalo buffalo",
        ["Level05"] = "elephant elephant zebra zebra",
        ["Level06"] = "zebra lion buffalo grass",
        ["Level07"] = "zebra lion elephant grass",
        ["Level08"] = "lion lion lion buffalo buffalo grass",
        ["Level09"] = "elephant lion lion buffalo grass",
        ["Level10"] = "zebra lion buffalo grass elephant",
        ["Level11"] = "zebra lion lion elephant grass",
        ["Level12"] = "zebra lion lion elephant elephant grass",
    };

    /// <summary>
    /// Every scene gets the camera, background, ad manager, canvas and stars. Only names found in
    /// Levels go on to get the gameController, panels, boat and animals, so the menu stops after
    /// the stars.
    /// </summary>
    public static void Build(string scene)
    {
        new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<cameraAdjustment>();
        Place("background", 0, 0).AddComponent<repeatingBackGround>();
        new GameObject("adManager").AddComponent<adManager>();

        UIController ui = new GameObject("Canvas").AddComponent<UIController>();
        ui.starOn = new Sprite { name = "starOn" };
        ui.starOff = new Sprite { name = "starOff" };
        ui.timerText = Place("timerText", 0, 4).AddComponent<Text>();
        ui.tutorialPanel = Panel("tutorialPanel", false);
        // The menu shows the twelve stars; a level keeps them wired but hidden.
        for (int n = 1; n <= 12; n++)
        {
            // The stars sit in four columns and three rows. For n = 6: (6-1)%4*2-3 gives x = -1,
            // and 2-(5/4)*2 gives y = 0.
            GameObject star = Place($"starLvl{n}", (n - 1) % 4 * 2 - 3, 2 - (n - 1) / 4 * 2);
            star.AddComponent<Image>();
            star.SetActive(scene == "SceneSelection");
            // The stars are wired by field name, so UIController needs public fields named
            // theImageLvl1 through theImageLvl12.
            typeof(UIController).GetField($"theImageLvl{n}").SetValue(ui, star);
        }
        if (!Levels.TryGetValue(scene, out string animals))
        {
            return;
        }

        gameController game = new GameObject("gameController").AddComponent<gameController>();
        game.levelFinished = Panel("levelFinished", false);
        game.levelFailed = Panel("levelFailed", false);
        game.startLevel = Panel("startLevel", true);
        game.HelpPanel = Panel("HelpPanel", false);
        // Seats are at (-2.27, 0) and (-1.47, 0) on the left bank, mirrored by 2 on the right.
        Place("boat", -2, -1).AddComponent<BoatController>();
        string[] names = animals.Split(' ');
        for (int i = 0; i < names.Length; i++)
        {
            // Animals line up leftward from x = -4, so the third one sits at (-6, 0). Each name is
            // the word plus its 1-based position: Level01 yields zebra1 and zebra2.
            GameObject animal = Place($"{names[i]}{i + 1}", -4 - i, 0);
            animal.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
            // The script type is looked up by name in gameController's assembly, so "grass" needs
            // a class named grassController there.
            animal.AddComponent(typeof(gameController).Assembly.GetType(names[i] + "Controller"));
        }
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>
    /// An inactive panel gets no Start or Update from Player and is left out of Screen until
    /// something activates it.
    /// </summary>
    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }
}
