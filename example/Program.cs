/*
 * Console host for the game: registers the scenes, turns typed commands into touches and button
 * presses, runs the engine loop and prints what the screen would show after each command.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Usage = "usage: press | slide V (0..1) | release | wait S | play | tutorial | leaderboard | achievements | bump | quit";

    /// <summary>
    /// Runs one frame after loading so the first Update has happened before the opening state
    /// prints; the scene defaults to Intro when no argument is given.
    /// </summary>
    public static void Main (string[] args)
    {
        Scenes.Register ();
        Engine.Load (args.Length > 0 ? args [0] : "Intro");
        Engine.Frame ();
        Print ();
        string line;
        while ((line = Console.ReadLine ()) != null && Command (line))
            ;
    }

    /// <summary>Runs one command line and prints the state; false once the command is quit.</summary>
    public static bool Command (string line)
    {
        // Dropping empty entries makes runs of spaces act as one; a blank line gives the name "",
        // which passes the check below and prints the usage in the default case.
        var words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        string name = words.Length > 0 ? words [0] : "";
        bool needsNumber = name == "slide" || name == "wait";
        // Rejects more than two words, a number given to a command that takes none or missing
        // where one is needed, an unparsable number, or one out of range: slide 1.5, wait -1 and
        // press 2 all print the usage.
        if (needsNumber != (words.Length == 2) || words.Length > 2 || needsNumber && !float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)
            || name == "slide" && (number < 0 || number > 1) || name == "wait" && number < 0) {
            Console.WriteLine (Usage);
            return true;
        }
        // Cleared first so the printed sound line covers only this command's frames.
        AudioSource.Played.Clear ();
        // Other commands advance 0.1 s, which Engine.Run turns into 5 frames of 0.02 s; wait 0
        // runs no frame and only prints.
        float seconds = 0.1f;
        switch (name) {
        case "press": Input.held = true; break;
        case "release": Input.held = false; break;
        // When the scene has no MainScript, Find prints a notice and the assignment is skipped;
        // the commands below behave the same way.
        case "slide": Find<MainScript> ()?.scroll.value = number; break;
        case "wait": seconds = number; break;
        case "play": Find<CambioDeEscena> ()?.CambiarAEscena (true); break;
        case "tutorial": Find<CambioDeEscena> ()?.CambiarATuto (true); break;
        case "leaderboard": Find<GameServices> ()?.LeaderBoard (); break;
        case "achievements": Find<GameServices> ()?.Logros (); break;
        case "bump":
            foreach (var fish in UnityEngine.Object.FindObjectsOfType<FishMovements> ())
                Engine.Collide (fish.gameObject, new Collision { contacts = new[] { new ContactPoint { normal = new Vector3 (-1, 0, 0) } } });
            break;
        case "quit": return false;
        default: Console.WriteLine (Usage); return true;
        }
        Engine.Run (seconds);
        Print ();
        return true;
    }

    static T Find<T> () where T : Component
    {
        var found = UnityEngine.Object.FindObjectOfType<T> ();
        if (found == null)
            Console.WriteLine ("no " + typeof (T).Name + " in scene " + Engine.Scene);
        return found;
    }

    static void Print ()
    {
        Console.WriteLine ("scene " + Engine.Scene);
        var juego = UnityEngine.Object.FindObjectOfType<MainScript> ();
        if (juego != null)
            Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "level {0}  variableA {1}  variableB {2}  answer \"{3}\"  timer {4:F2}  score \"{5}\"  record \"{6}\"",
                string.Join ("+", Enumerable.Range (0, 101).Where (i => juego.niveles [i].activeSelf)), MainScript.variableA, MainScript.variableB,
                juego.texto.text, juego.circularSlider.fillAmount, juego.scoreTexto.text, juego.highScoreTexto.text));
        var menu = UnityEngine.Object.FindObjectOfType<CambioDeEscena> ();
        if (menu != null)
            Console.WriteLine ("best \"" + menu.score.text + "\"  last \"" + menu.lastScore.text + "\"  newScore " + (menu.newScore.activeSelf ? "shown" : "hidden")
                + "  message \"" + menu.google.GetComponent<GameServices> ().mensaje.text + "\"");
        foreach (var fish in UnityEngine.Object.FindObjectsOfType<FishMovements> ())
            Console.WriteLine (fish.name + " at " + fish.transform.position);
        if (AudioSource.Played.Count > 0)
            Console.WriteLine ("sounds: " + string.Join (", ", AudioSource.Played.Distinct ().Select (s => s + " x" + AudioSource.Played.Count (p => p == s))));
    }
}
