/*
 * Tells a new day from the same day on the results screen. Awake compares the day stored in the
 * preferences with today's date: the same day sets diaM, while a new day stores today and starts
 * the day's best ("High Score") over at 0.
 */
using System;
using UnityEngine;

public class cambioDia : MonoBehaviour
{
    public static bool diaM;

    void Awake ()
    {
        string hoy = DateTime.Today.ToString ("yyyy-MM-dd");
        if (PlayerPrefs.GetString ("Dia") == hoy) {
            diaM = true;
        } else {
            PlayerPrefs.SetString ("Dia", hoy);
            PlayerPrefs.SetInt ("High Score", 0);
            diaM = false;
        }
    }
}
