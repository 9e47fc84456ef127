/*
 * Reads the player's settings from the command-line arguments and opens the menu scene. It then
 * reads console lines until input ends or "quit" arrives. The first word of each line picks a
 * command and the second word, if any, is its argument. The commands hand clicks, presses,
 * releases and drags to Host, set the simulated tilt, or step frames. Each command writes its
 * result back to the console; "print" lists what is on screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scripts: builds the scenes, runs frames and takes typed
/// commands, one a line. Arguments: the control layout (0 tilt, 1 arrows, 2 wheel) and "gas" for
/// auto-gas, as the player's settings.
/// </summary>
public static class Program {
    const string Help = "commands: click NAME | press NAME | release NAME | drag DX | tilt X | run N | print | quit";

    public static void Main(string[] args) {
        if (args.Length > 0) {
            // int.Parse throws on a non-numeric first argument; no range check is made here, so
            // the value goes to SetManager as given.
            SetManager.Instance.Controller = int.Parse(args[0]);
        }
        // This is an exact match against every argument; without "gas", auto-gas is off.
        SetManager.Instance.GAS = args.Contains("gas");
        Scenes.StartMenu();
        Console.WriteLine(Help);
        Console.Write(Print());
        string line;
        // A null from ReadLine (end of input) also ends the loop; "quit" is trimmed first, so "
        // quit " still stops.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
            // RemoveEmptyEntries collapses repeated spaces, so "run   5" gives ["run", "5"]; any
            // words after the second are dropped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line yields no words and prints nothing, not even the help.
            if (words.Length > 0) {
                Console.Write(Run(words[0], words.Length > 1 ? words[1] : ""));
            }
        }
    }

    static string Run(string command, string arg) {
        // The lookup runs for every command, with "" when there is no argument, but only click,
        // press and release use it; GameObject.Find sees active objects only, hence the "no active
        // object" reply.
        GameObject target = GameObject.Find(arg);
        switch (command) {
            case "click":
            case "press":
            case "release":
                if (target == null) {
                    return "no active object " + arg + "\n";
                }
                if (command == "click") {
                    Host.Click(target);
                } else if (command == "press") {
                    Host.Down(target);
                } else {
                    Host.Up(target);
                }
                return "";
            case "drag":
                // A drag always goes to the object named "steeringWheel", as a horizontal delta;
                // float.Parse throws on a bad number.
                Host.Drag(GameObject.Find("steeringWheel"), new Vector2(float.Parse(arg), 0));
                return "";
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(arg), 0, 0);
                return "";
            case "run":
                // "run 3" steps three frames; zero or a negative count steps none.
                for (int i = int.Parse(arg); i > 0; i--) {
                    Host.Step();
                }
                return "";
            case "print":
                return Print();
            default:
                return Help + "\n";
        }
    }

    /// <summary>What is on screen: active panels, buttons, texts and fills, and the cars.</summary>
    public static string Print() {
        // Collects the string for each found component of type T and drops nulls, so a selector
        // can leave an object out by returning null.
        string Join<T>(Func<T, string> show) where T : Component {
            return string.Join(" ", UnityEngine.Object.FindObjectsOfType<T>().Select(show).Where(s => s != null));
        }
        string text = "panels: " + Join<Transform>(t => t.name.EndsWith("Panel") ? t.name : null)
            + "\nbuttons: " + Join<Button>(b => b.interactable ? b.name : b.name + "(off)")
            + "\ntexts: " + Join<Text>(t => t.name + "=" + t.text)
            + "\nfills: " + Join<Image>(i => i.name + "=" + i.fillAmount.ToString("0.00"))
            + "\ntime scale: " + Time.timeScale + "\n";
        // The car lines appear only while GamePlay exists and a GameController is set, that is, in
        // the race.
        if (GamePlay.Instance && GameMgr.Instance.GameController != null) {
            LineCarControl car = GameMgr.Instance.GameController.lineCarControl;
            text += $"player: {car.transform.position} speed {car.speed:0.0}\n";
            foreach (PoliceCar police in UnityEngine.Object.FindObjectsOfType<PoliceCar>()) {
                text += $"police: {police.transform.position} speed {police.speed:0.0}\n";
            }
        }
        return text;
    }
}
