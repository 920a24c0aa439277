/*
 * The engine host's scenes: each builds its objects with the project's classes wired as the code
 * expects, and Clips plays the game scene's animation clips from the animator bools.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const string Game = "Juego";
    public const string Tutorial = "Tutorial";

    /// <summary>
    /// The new GameObject registers itself with the engine, so whatever is made here belongs to the
    /// scene being built.
    /// </summary>
    static T Make<T> (string name) where T : Component, new()
    {
        return new GameObject (name).AddComponent<T> ();
    }

    static Transform Zero (Transform t)
    {
        t.localScale = new Vector3 ();
        return t;
    }

    /// <summary>
    /// Engine.Load runs the builder under the requested name, then Awake and Start on what it made;
    /// both loading scenes share Loader, and Tutorial builds nothing, so only its name prints.
    /// </summary>
    public static void Register ()
    {
        Engine.Scenes ["Intro"] = Intro;
        Engine.Scenes ["LoadScreen"] = () => Loader (Game);
        Engine.Scenes ["LoadTuto"] = () => Loader (Tutorial);
        Engine.Scenes [Game] = Juego;
        Engine.Scenes [Tutorial] = () => { };
    }

    static void Intro ()
    {
        // GameServices.Start activates the platform that CambioDeEscena.Start reports to, so it
        // comes first.
        var google = new GameObject ("google");
        google.AddComponent<GameServices> ().mensaje = Make<TextMesh> ("mensaje");
        // Its Awake runs with all the others before any Start, so diaM is set before the menu
        // starts.
        Make<cambioDia> ("cambioDia");
        var menu = Make<CambioDeEscena> ("menu");
        menu.playData = new GameObject ("playData").transform;
        menu.circulo = Make<Animator> ("circulo");
        menu.score = Make<TextMesh> ("score");
        menu.lastScore = Make<TextMesh> ("lastScore");
        menu.newScore = new GameObject ("newScore");
        menu.newScore.SetActive (false);
        menu.google = google;
        for (int i = 0; i < 3; i++) {
            var fish = Make<FishMovements> ("fish" + i);
            fish.transform.position = new Vector3 (i * 4, 0, 0);
            fish.maxDist = 2;
        }
    }

    static void Loader (string escena)
    {
        var loader = Make<LoadingScreen> ("loading");
        loader.circularSlider = Make<Image> ("circularSlider");
        loader.circularSlider.fillAmount = 0;
        loader.escena = escena;
        loader.velocidad = 0.01f;
    }

    static void Juego ()
    {
        var juego = Make<MainScript> ("juego");
        juego.Colores = new[] { new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1), new Color (1, 1, 0),
            new Color (1, 0, 1), new Color (0, 1, 1), new Color (1, 0.5f, 0) };
        // 101 level objects, indices 0 to 100, all inactive at first; the host prints the indices
        // of those that are active.
        juego.niveles = new GameObject[101];
        for (int i = 0; i <= 100; i++) {
            juego.niveles [i] = new GameObject ("nivel" + i);
            juego.niveles [i].SetActive (false);
        }
        juego.circulo = new GameObject ("circulo").transform;
        juego.textoCirculo = new GameObject ("textoCirculo").transform;
        juego.scoreTexto = Make<TextMesh> ("scoreTexto");
        juego.GlobalHighscoreTexto = Make<TextMesh> ("GlobalHighscoreTexto");
        juego.highScoreTexto = Make<TextMesh> ("highScoreTexto");
        // Each sound sits on its own object named after its field, so AudioSource.Play records
        // that name and the host can tell the sounds apart.
        juego.sonidoTexto = Make<AudioSource> ("sonidoTexto");
        juego.sonidoNivel = Make<AudioSource> ("sonidoNivel");
        juego.sonidoCorrecto = Make<AudioSource> ("sonidoCorrecto");
        juego.sonidoFalso = Make<AudioSource> ("sonidoFalso");
        juego.sonidoRecord = Make<AudioSource> ("sonidoRecord");
        juego.musica = Make<AudioSource> ("musica");
        juego.sonidoPuntos = Make<AudioSource> ("sonidoPuntos");
        juego.panelColor = Make<Image> ("panelColor");
        juego.reloj = new Sprite { name = "reloj" };
        juego.masDos = new Sprite { name = "masDos" };
        juego.masCuatro = new Sprite { name = "masCuatro" };
        juego.masSeis = new Sprite { name = "masSeis" };
        juego.masOcho = new Sprite { name = "masOcho" };
        juego.correctoSprite = Make<SpriteRenderer> ("correctoSprite").transform;
        juego.scroll = Make<Scrollbar> ("scroll");
        juego.circularSlider = Make<Image> ("circularSlider");
        juego.texto = Make<TextMesh> ("texto");
        // texto, nuevoNivelData, alMenuData and nivelComienzaData start at scale zero for Clips to
        // grow; alMenuDataB keeps scale 1 because Clips moves it rather than scaling it.
        Zero (juego.texto.transform);
        juego.nuevoNivelData = Zero (new GameObject ("nuevoNivelData").transform);
        juego.alMenuData = Zero (new GameObject ("alMenuData").transform);
        juego.alMenuDataB = new GameObject ("alMenuDataB").transform;
        juego.nivelComienzaData = Make<TextMesh> ("nivelComienzaData");
        Zero (juego.nivelComienzaData.transform);
        juego.alMenu = new GameObject ("alMenu");
        juego.alMenu.AddComponent<SpriteRenderer> ();
        juego.textoAnimator = Make<Animator> ("textoAnimator");
        juego.circuloDistanciaAnimator = Make<Animator> ("circuloDistanciaAnimator");
        juego.panelA = Make<Animator> ("panelA");
        juego.panelB = Make<Animator> ("panelB");
        juego.timerAnimator = Make<Animator> ("timerAnimator");
        Make<Clips> ("clips").juego = juego;
    }
}

/// <summary>
/// The game scene's animation clips. Each starts on the rising edge of the animator bool that
/// MainScript sets and moves a data transform through its keyframes, half a second a step.
/// </summary>
public class Clips : MonoBehaviour
{
    public MainScript juego;
    bool correcto, cambiar, despega, gameOver;

    static Action<float> Escala (Transform t) { return x => t.localScale = new Vector3 (x, x, x); }

    /// <summary>
    /// True only when the bool has gone from false to true since the last call, so a bool left on
    /// starts its clip once and must go off and on again to restart it.
    /// </summary>
    static bool Sube (ref bool last, bool now)
    {
        bool up = now && !last;
        last = now;
        return up;
    }

    void Start ()
    {
        // Scales nivelComienzaData from 0 to 0.1 and back to 0, half a second each way, once when
        // the scene starts.
        StartCoroutine (Clip (Escala (juego.nivelComienzaData.transform), 0.5f, 0, 0.1f, 0));
    }

    void Update ()
    {
        if (Sube (ref correcto, juego.textoAnimator.GetBool ("Correcto")))
            StartCoroutine (Seguidos (Clip (Escala (juego.nuevoNivelData), 0.5f, 0, 0.2f, 0), Clip (Escala (juego.nivelComienzaData.transform), 0.5f, 0, 0.1f, 0)));
        if (Sube (ref cambiar, juego.textoAnimator.GetBool ("Cambiar a numero")))
            StartCoroutine (Clip (Escala (juego.texto.transform), 0.1f, juego.texto.transform.localScale.x, 0.1f));
        if (Sube (ref despega, juego.circuloDistanciaAnimator.GetBool ("Despega Dedo")))
            StartCoroutine (Clip (Escala (juego.texto.transform), 0.1f, juego.texto.transform.localScale.x, 0));
        if (Sube (ref gameOver, juego.panelA.GetBool ("gameOver")))
            StartCoroutine (Seguidos (Clip (Escala (juego.alMenuData), 0.5f, 0, 0.1f), Clip (y => juego.alMenuDataB.localPosition = new Vector3 (0, y, 0), 1f, 0, 0.85f)));
    }

    /// <summary>
    /// Steps through each consecutive pair of keys over the given seconds, one value per frame,
    /// then sets the last key exactly so the loop's rounding can't leave it short; at 0.02 s frames
    /// a 0.5 s step takes about 25 frames.
    /// </summary>
    static IEnumerator Clip (Action<float> set, float seconds, params float[] keys)
    {
        for (int k = 1; k < keys.Length; k++)
            for (float s = 0; s < seconds; s += Time.deltaTime) {
                set (Mathf.Lerp (keys [k - 1], keys [k], s / seconds));
                yield return null;
            }
        set (keys [keys.Length - 1]);
    }

    /// <summary>
    /// Runs the clips one after another, stepping each to its end and yielding once per step, so a
    /// clip starts only after the previous one has set its last key.
    /// </summary>
    static IEnumerator Seguidos (params IEnumerator[] clips)
    {
        foreach (var clip in clips)
            while (clip.MoveNext ())
                yield return null;
    }
}
