/*
 * Drives the game through the example host's scenes and commands, with the saved preferences and
 * the Play Games store in a temporary folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so each test gets its own temporary folder. Parallel
/// runs are turned off for the assembly because the environment variables and static engine state
/// set here are shared by the whole process.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Created when the instance is built and deleted with everything in it by Dispose, so the
    /// prefs and store files written by Start do not outlive the test.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory ().FullName;
    /// <summary>
    /// Same format the game writes to the "Dia" preference, which the new-day test compares
    /// against.
    /// </summary>
    static readonly string Today = DateTime.Today.ToString ("yyyy-MM-dd");

    public GameTests ()
    {
        Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (folder, "prefs.txt"));
        Environment.SetEnvironmentVariable ("PLAYGAMES_STORE", Path.Combine (folder, "playgames.txt"));
        // Sign-in is cleared so a test starts signed out unless Start passes a value.
        Environment.SetEnvironmentVariable ("PLAYGAMES_SIGNIN", null);
        // Resets static engine state that a previous test may have left behind.
        Social.Active = null;
        Input.held = false;
        Scenes.Register ();
    }

    public void Dispose ()
    {
        Directory.Delete (folder, true);
    }

    /// <summary>
    /// Prefs are given as "key=value" pairs separated by ';' and written one per line. The store
    /// entry gets a closing newline. The sign-in variable is set and the recorded sounds are
    /// cleared before the scene loads, so startup code sees this test's setup. Returns the console
    /// output of the load and first frame.
    /// </summary>
    string Start (string scene, string prefs, string store = "", string signIn = null)
    {
        File.WriteAllText (Path.Combine (folder, "prefs.txt"), prefs.Replace (';', '\n'));
        File.WriteAllText (Path.Combine (folder, "playgames.txt"), store + "\n");
        Environment.SetEnvironmentVariable ("PLAYGAMES_SIGNIN", signIn);
        AudioSource.Played.Clear ();
        return Say (() => { Engine.Load (scene); Engine.Frame (); });
    }

    /// <summary>
    /// Captures everything written to the console. The finally block restores the old writer even
    /// when the action throws, for example on a failed Assert, so later output is not lost.
    /// </summary>
    static string Say (Action action)
    {
        var output = new StringWriter ();
        var old = Console.Out;
        Console.SetOut (output);
        try {
            action ();
        } finally {
            Console.SetOut (old);
        }
        return output.ToString ();
    }

    /// <summary>
    /// Runs console commands in order and fails the test at the first one Program.Command returns
    /// false for.
    /// </summary>
    static string Say (params string[] lines)
    {
        return Say (() => {
            foreach (var line in lines)
                Assert.True (Program.Command (line));
        });
    }

    /// <summary>
    /// Looked up on every use because loading a scene can replace the MainScript object.
    /// </summary>
    static MainScript Juego { get { return UnityEngine.Object.FindObjectOfType<MainScript> (); } }

    /// <summary>
    /// Index of the one active level among 0..100. Single throws if none or more than one is
    /// active, so reading it also checks that exactly one level is showing.
    /// </summary>
    static int Nivel { get { return Enumerable.Range (0, 101).Single (i => Juego.niveles [i].activeSelf); } }

    /// <summary>Waits for the round to start, then slides to the answer, or one off it, and lets go.</summary>
    static string Answer (bool right, float wait = 1)
    {
        // The wrong value stays in 0..9 and always differs from the answer: 9 gives (9+1)%10 = 0.
        int value = right ? Juego.resultado : (Juego.resultado + 1) % 10;
        // Slides to the middle of the value's tenth, so 3 gives 0.35. The invariant culture keeps
        // '.' as the decimal sign whatever the machine's locale.
        return Say ("wait " + wait.ToString (CultureInfo.InvariantCulture), "press",
            "slide " + Math.Min (1, (value + 0.5f) / 10).ToString (CultureInfo.InvariantCulture), "release");
    }

    string Store { get { return File.ReadAllText (Path.Combine (folder, "playgames.txt")); } }

    [Fact]
    public void CorrectAnswersScoreByTimeLeftAndChangeTheLevel ()
    {
        Start (Scenes.Game, "");
        int first = Nivel;
        Answer (true);
        Say ("wait 3");
        Assert.NotEqual (first, Nivel);
        Assert.Equal ("100", Juego.scoreTexto.text);
        Assert.Equal (2, Juego.counter);
        // Answering after 5.5 s instead of 1 s earns 75 rather than 100, so the total is 175.
        Answer (true, 5.5f);
        Say ("wait 3");
        Assert.Equal ("175", Juego.scoreTexto.text);
        Assert.Equal ("175", Juego.highScoreTexto.text);
        Assert.Equal (Scenes.Game, Engine.Scene);
    }

    [Theory]
    [InlineData ("wrong")]
    [InlineData ("timeout")]
    public void AWrongAnswerOrTimeoutEndsTheGame (string how)
    {
        // Today's date keeps the results screen from starting a new day, which would zero the high
        // score this test expects to be 100.
        Start (Scenes.Game, "Dia=" + Today);
        Answer (true);
        Say ("wait 2");
        if (how == "wrong")
            Answer (false);
        else
            Say ("wait 21");
        Say ("wait 3");
        Assert.Equal ("Intro", Engine.Scene);
        Assert.Equal ("100", PlayerPrefs.GetString ("Last Score"));
        Assert.Equal (100, PlayerPrefs.GetInt ("High Score"));
        // The finished-game counter goes from 0 to 1.
        Assert.Equal (1, PlayerPrefs.GetInt ("publicidad"));
    }

    [Fact]
    public void TheFifthFinishedGameShowsTheInterstitial ()
    {
        // Starting the counter at 4 makes this the fifth finished game. The outputs are joined so
        // the ad line is found whichever call printed it.
        Start (Scenes.Game, "publicidad=4");
        string output = Answer (false) + Answer (true, 0.1f) + Say ("wait 3");
        Assert.Equal ("0", PlayerPrefs.GetString ("Last Score"));
        Assert.Contains ("[ads] interstitial shown", output);
        Assert.Equal (0, PlayerPrefs.GetInt ("publicidad"));
    }

    [Fact]
    public void TheResultsScreenPromotesAndReportsTheLastScoreOnTheSameDay ()
    {
        // A last score of 2600 beats both stored bests. Being signed in lets it reach the store as
        // a leaderboard score.
        Start ("Intro", "Dia=" + Today + ";High Score=100;Last Score=2600;Global High Score=200", "", "signed-in");
        Say ("wait 0.1");
        Assert.Equal (2600, PlayerPrefs.GetInt ("High Score"));
        Assert.Equal (2600, PlayerPrefs.GetInt ("Global High Score"));
        Assert.True (UnityEngine.Object.FindObjectOfType<CambioDeEscena> ().newScore.activeSelf);
        Assert.Contains ("score <leaderboard-id> 2600", Store);
        Assert.Contains ("achievement <achievement-dos-id>", Store);
        Assert.DoesNotContain ("achievement <achievement-tres-id>", Store);
    }

    [Fact]
    public void TheResultsScreenStartsANewDayAndShowsDashesForEmptyScores ()
    {
        // An old date starts a new day: High Score drops to 0 and "Dia" becomes today. A last
        // score of 0 and the zeroed best both show as "-".
        Start ("Intro", "Dia=2000-01-01;High Score=100;Last Score=0;Global High Score=200", "", "signed-in");
        Say ("wait 0.1");
        var menu = UnityEngine.Object.FindObjectOfType<CambioDeEscena> ();
        Assert.Equal (0, PlayerPrefs.GetInt ("High Score"));
        Assert.Equal (Today, PlayerPrefs.GetString ("Dia"));
        Assert.Equal ("-", menu.score.text);
        Assert.Equal ("-", menu.lastScore.text);
        Assert.False (menu.newScore.activeSelf);
        Assert.Equal (200, PlayerPrefs.GetInt ("Global High Score"));
    }

    [Theory]
    [InlineData ("play", 51, "LoadScreen", Scenes.Game)]
    [InlineData ("play", 50, "LoadTuto", Scenes.Tutorial)]
    [InlineData ("tutorial", 51, "LoadTuto", Scenes.Tutorial)]
    public void TheButtonsLoadTheirSceneOnceTheLoadingFillIsFull (string button, int best, string loader, string scene)
    {
        // At a global best of 51 the play button leads to the game, while at 50 it still leads to
        // the tutorial.
        Start ("Intro", "Global High Score=" + best);
        Say (button, "wait 1.5");
        Assert.Equal (loader, Engine.Scene);
        // After 1.5 s the loader is still filling; the next second completes it.
        Assert.True (UnityEngine.Object.FindObjectOfType<LoadingScreen> ().circularSlider.fillAmount < 1);
        Say ("wait 1");
        Assert.Equal (scene, Engine.Scene);
    }

    [Theory]
    [InlineData ("leaderboard", "signed-in", "[playgames] leaderboard <leaderboard-id>: best 1000")]
    [InlineData ("leaderboard", null, "[playgames] leaderboard <leaderboard-id>: best 1000")]
    [InlineData ("achievements", null, "[playgames] achievements: <achievement-cero-id>")]
    [InlineData ("achievements", "fail", "Check your internet connection")]
    public void ThePlayGamesButtonsSignInWhenNeeded (string button, string signIn, string shown)
    {
        // The store holds a lower server score of 300, so the leaderboard still shows the local
        // best of 1000.
        Start ("Intro", "Global High Score=1000", "score <leaderboard-id> 300 " + Today, signIn);
        var mensaje = UnityEngine.Object.FindObjectOfType<GameServices> ().mensaje;
        string output = Say (button);
        // Without an active sign-in the button first shows "Please wait", and the sign-in finishes
        // during the next second.
        if (signIn != "signed-in") {
            Assert.Equal ("Please wait", mensaje.text);
            output = Say ("wait 1") + mensaje.text;
        }
        Assert.Contains (shown, output);
        // Only a failed sign-in leaves its message on screen; otherwise the text is cleared.
        Assert.Equal (signIn == "fail" ? shown : "", mensaje.text);
    }

    [Fact]
    public void StartupSyncTakesAHigherServerScore ()
    {
        // The sync runs during Start's load and first frame, so the higher server score is already
        // stored.
        Start ("Intro", "Global High Score=1000", "score <leaderboard-id> 4000 " + Today, "signed-in");
        Assert.Equal (4000, PlayerPrefs.GetInt ("Global High Score"));
    }

    [Fact]
    public void StagesFollowTheCorrectAnswers ()
    {
        Start (Scenes.Game, "");
        // Each pair is a counter and the stage it must give; the pairs sit on both sides of the
        // boundaries 5, 10, 20, 35 and 50.
        foreach (var (counter, grupos) in new[] { (4, 0), (5, 1), (9, 1), (10, 2), (19, 2), (20, 3), (34, 3), (35, 4), (49, 4), (50, 5) }) {
            Juego.counter = counter;
            Juego.SetGrupos ();
            Assert.Equal (grupos, Juego.grupos);
        }
    }

    [Theory]
    [InlineData (1, 1, 15)]
    [InlineData (4, 1, 16)]
    [InlineData (9, 15, 32)]
    [InlineData (19, 32, 61)]
    [InlineData (34, 61, 85)]
    [InlineData (49, 85, 100)]
    public void TheNextLevelIsDrawnFromTheStageRange (int counter, int min, int max)
    {
        Start (Scenes.Game, "");
        Say ("wait 1");
        // The counter is set just before a correct answer. The next level must fall in that
        // stage's range, checked both as the stored nivel and as the active level object.
        Juego.counter = counter;
        Answer (true, 0);
        Say ("wait 1");
        Assert.InRange (Juego.nivel, min, max);
        Assert.InRange (Nivel, min, max);
    }

    [Fact]
    public void TheFishSwimsToItsTargetAndTurnsAwayAfterABump ()
    {
        Start ("Intro", "");
        var fish = UnityEngine.Object.FindObjectsOfType<FishMovements> ().Last ();
        var start = fish.transform.position;
        // With the target 1.5 units away, half a second moves the fish 0.5 units, checked to 2
        // decimals.
        fish.rndShift = start + new Vector3 (0, 0, 1.5f);
        Say ("wait 0.5");
        Assert.Equal (0.5f, Vector3.Distance (start, fish.transform.position), 2);
        Say ("bump");
        // A bump retargets the fish 2 units along -x from its starting point, and it closes that
        // distance at the same rate.
        Assert.Equal (fish.startingPoint + new Vector3 (-2, 0, 0), fish.rndShift);
        float before = Vector3.Distance (fish.transform.position, fish.rndShift);
        Say ("wait 0.5");
        Assert.Equal (before - 0.5f, Vector3.Distance (fish.transform.position, fish.rndShift), 2);
    }

    [Theory]
    [InlineData (0)]
    [InlineData (1)]
    public void SoundsPlayOnlyWhenSwitchedOn (int on)
    {
        // Sound and music are both on or both off. When on, the load plays musica then
        // sonidoNivel; when off, nothing is recorded and no "sounds:" line is printed.
        Start (Scenes.Game, "Sonido=" + on + ";Musica=" + on);
        string start = string.Join (",", AudioSource.Played);
        string output = Answer (true) + Say ("wait 2") + Answer (false) + Say ("wait 2");
        if (on == 1) {
            Assert.Equal ("musica,sonidoNivel", start);
            foreach (var sound in new[] { "sonidoTexto", "sonidoCorrecto", "sonidoPuntos", "sonidoNivel", "sonidoFalso" })
                Assert.Contains (sound, output);
        } else {
            Assert.Equal ("", start);
            Assert.DoesNotContain ("sounds:", output);
        }
    }
}
