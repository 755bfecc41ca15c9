// The example start: it does the engine's part for the game's scripts. It builds the scenes
// (Scenes.cs), runs the stand-in's player loop, and turns typed commands into taps and button
// presses; after each command it prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Game.Start(args.Length > 0 ? args[0] : Scenes.BuildOrder[0]);
Console.Write(Game.Screen());
for (string line; !Player.quit && (line = Console.ReadLine()) != null;)
{
    Game.Do(line);
    Console.Write(Game.Screen());
}

public static class Game
{
    public const float Step = 0.02f;

    public static void Start(string scene)
    {
        Player.Boot(Scenes.BuildOrder, Scenes.Build, scene);
        Player.Frame(Step);
    }

    // click X Y: one frame with the mouse pressed at world point (X, Y); button NAME: presses the UI
    // button wired to UIController.NAME; wait SECONDS: frames with no input. A scene asked for is
    // loaded before the command ends.
    public static void Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click" when words.Length == 3:
                Player.Frame(Step, new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
                break;
            case "button" when words.Length == 2:
                UnityEngine.Object.FindObjectOfType<UIController>().gameObject.SendMessage(words[1]);
                Player.Frame(Step);
                break;
            case "wait" when words.Length == 2:
                for (int frame = 0; frame < Math.Round(float.Parse(words[1]) / Step); frame++)
                {
                    Player.Frame(Step);
                }
                break;
            default:
                Console.WriteLine("commands: click X Y | button NAME | wait SECONDS");
                return;
        }
        if (Player.loading)
        {
            Player.Frame(Step);
        }
    }

    // The active scene, then each active object: name, position, and its sprite or text.
    public static string Screen() => $"== {SceneManager.GetActiveScene().name}\n" + string.Concat(
        Player.sceneObjects.Where(o => o.activeSelf).Select(o =>
            $"{o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})" +
            (o.GetComponent<Image>() is Image image ? $" sprite {image.sprite?.name}" : "") +
            (o.GetComponent<Text>() is Text text ? $" text \"{text.text}\"" : "") + "\n"));
}
