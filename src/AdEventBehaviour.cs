/*
 * Ad lifecycle callbacks for load, failure, open, leaving the app and closing; all bodies are
 * empty.
 */
using UnityEngine;

public class AdEventBehaviour : MonoBehaviour
{
    void OnAdLoaded ()
    {
    }

    void OnAdFailedToLoad (object errorMessage)
    {
    }

    void OnAdOpened ()
    {
    }

    void OnAdLeftApplication ()
    {
    }

    void OnAdClosing ()
    {
    }

    void OnAdClosed ()
    {
    }
}
