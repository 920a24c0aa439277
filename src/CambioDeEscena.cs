/*
 * Runs the results screen. On start it promotes the last run's score to the stored best when the
 * cambioDia.diaM flag is set, then reports that best to GameServices and unlocks score
 * achievements. Each frame it refreshes the best and last score labels and raises Global High
 * Score when it is beaten. Its public methods pick the tutorial or game loading scene.
 */
using UnityEngine;

public class CambioDeEscena : MonoBehaviour
{
    public Transform playData;
    public Animator circulo;

    public TextMesh score;
    public TextMesh lastScore;
    public GameObject newScore;

    int scoreInt;
    int lastScoreInt;
    bool triggerEscena;
    public GameObject google;

    void Start ()
    {
        scoreInt = PlayerPrefs.GetInt ("High Score");
        // Last Score is kept as a string while High Score is an int; the string must hold integer
        // text for int.Parse, and a missing key reads as "0".
        lastScoreInt = int.Parse(PlayerPrefs.GetString("Last Score", "0"));

        if (lastScoreInt > scoreInt && cambioDia.diaM) {
            score.text = PlayerPrefs.GetString ("Last Score");
            PlayerPrefs.SetInt ("High Score", lastScoreInt);
        }

        //Google Play Games
        if(lastScoreInt == PlayerPrefs.GetInt ("High Score") && PlayerPrefs.GetInt ("High Score") != 0 && cambioDia.diaM)
        {
            // Runs only when this run's score matches a nonzero stored best, including one just
            // promoted above.
            google.GetComponent<GameServices>().ReportarPuntaje (PlayerPrefs.GetInt ("High Score"));
            // Thresholds are cumulative: a run of 2600 passes 1000, 2000 and 2500, so LogroCero,
            // LogroUno and LogroDos are all reported.
            scoreInt = lastScoreInt;
            //Puntos para logros
            if (lastScoreInt >= 1000)
                google.GetComponent<GameServices>().LogroCero ();
            if (lastScoreInt >= 2000)
                google.GetComponent<GameServices>().LogroUno ();
            if (lastScoreInt >= 2500)
                google.GetComponent<GameServices>().LogroDos ();
            if (lastScoreInt >= 3000)
                google.GetComponent<GameServices>().LogroTres ();
            if (lastScoreInt >= 3500)
                google.GetComponent<GameServices>().LogroCuatro ();
            if (lastScoreInt >= 4000)
                google.GetComponent<GameServices>().LogroCinco ();
            if (lastScoreInt >= 4500)
                google.GetComponent<GameServices>().LogroSeis ();
            if (lastScoreInt >= 5000)
                google.GetComponent<GameServices>().LogroSiete ();

        }

        //Termina Google Play Games
    }

    void Update ()
    {
        if (playData.transform.localScale.x <= 0.0175f && triggerEscena)
            triggerEscena = false;

        if (PlayerPrefs.GetInt ("High Score") != scoreInt) {
            score.text = PlayerPrefs.GetInt ("High Score").ToString ();
        }
        // Global High Score only rises: once the stored best exceeds it, the best is copied over
        // and the newScore marker is shown.
        if (PlayerPrefs.GetInt ("High Score") > PlayerPrefs.GetInt ("Global High Score") && cambioDia.diaM) {
            PlayerPrefs.SetInt ("Global High Score", PlayerPrefs.GetInt ("High Score"));
            newScore.SetActive (true);
        }
        // A zero or missing best shows as a dash.
        if (PlayerPrefs.GetInt("High Score", 0) != 0) {
            score.text = scoreInt.ToString ();
        } else
            score.text = "-";
		if (PlayerPrefs.GetString ("Last Score", "0") != "0") {
            lastScore.text = PlayerPrefs.GetString ("Last Score");
        } else
            lastScore.text = "-";
    }

    public void CambiarAEscena (bool trigger)
    {
        // Players with a Global High Score of 50 or less go to the tutorial loader even when
        // trigger is false; above 50 the game loader runs only when trigger is true.
        if (PlayerPrefs.GetInt ("Global High Score") > 50) {
            if (trigger)
                Application.LoadLevel ("LoadScreen");
        } else
            Application.LoadLevel ("LoadTuto");
    }

    public void CambiarATuto (bool trigger)
    {
        if (trigger)
            Application.LoadLevel ("LoadTuto");
    }

}
