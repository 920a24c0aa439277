/*
 * Wraps the Play Games leaderboard and achievements behind Unity's Social API. Start activates the
 * platform, and the leaderboard and achievement buttons sign the player in on demand. After
 * sign-in they sync scores or unlock achievements before opening the platform view. Score and
 * achievement reports are skipped while the player is signed out. The PlayerPrefs keys High Score
 * and Global High Score are shared with the results screen, which also calls ReportarPuntaje and
 * the Logro methods.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GameServices : MonoBehaviour
{

    public TextMesh mensaje;
    
    /// <summary>
    /// The leaderboard id is used for every score report, load and view in this class; the eight
    /// achievement ids below map to the score thresholds in DesbloquearLogros.
    /// </summary>
    private String leaderboard = "<leaderboard-id>";
    private String achievementCero = "<achievement-cero-id>";
    private String achievementUno = "<achievement-uno-id>";
    private String achievementDos = "<achievement-dos-id>";
    private String achievementTres = "<achievement-tres-id>";
    private String achievementCuatro = "<achievement-cuatro-id>";
    private String achievementCinco = "<achievement-cinco-id>";
    private String achievementSeis = "<achievement-seis-id>";
    private String achievementSiete = "<achievement-siete-id>";
    
    void Start ()
    {
		PlayGamesPlatform.Activate ();

        // Players who are already signed in get achievements and scores synced at startup;
        // otherwise nothing happens until a button starts sign-in.
        if(Social.localUser.authenticated){
			DesbloquearLogros();
			ObtenerPuntuacion();
			}

    }
    
    public void LeaderBoard ()
    {
        if (Social.localUser.authenticated) {
			ObtenerPuntuacion();
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
        } else {
            // Authentication is asynchronous, so this message stays until the callback clears it
            // or replaces it with a connection hint.
            mensaje.text = "Please wait";
            Social.localUser.Authenticate ((bool success) => {
                if (success) {
                    ObtenerPuntuacion();
                    ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
                    mensaje.text = String.Empty;
                } else {
                    mensaje.text = "Check your internet connection";
                }
            });
        }
    
    }

    public void Logros ()
    {
        if (Social.localUser.authenticated) {
            DesbloquearLogros ();
            Social.ShowAchievementsUI ();
        } else {
            mensaje.text = "Please wait";
            Social.localUser.Authenticate ((bool success) => {
			if (success) {
				DesbloquearLogros();
				Social.ShowAchievementsUI ();
				mensaje.text = String.Empty;
			} else {
                    mensaje.text = "Check your internet connection";
				}
			});
		}

    }

    public void ReportarPuntaje (int puntos)
    {
        if (Social.localUser.authenticated) {

            // The result is ignored, so a failed report is neither retried nor shown.
            Social.ReportScore (puntos, leaderboard, (bool success) => {
                if (success) {
                    
                }
            });
        }
    }

    public void LogroCero ()
    {
        if (Social.localUser.authenticated) {
            // Progress of 100 unlocks the achievement in full; the same pattern repeats in the
            // seven methods below, each with its own id.
            Social.ReportProgress (achievementCero, 100.0, (bool success) => {
                if (success) {
                        
                }
            });
        }
    }

    public void LogroUno ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementUno, 100.0, (bool success) => {
                if (success) {
                        
                }
            });
        }
    }

    public void LogroDos ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementDos, 100.0, (bool success) => {
                if (success) {

                    }
                });
        }
    }

    public void LogroTres ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementTres, 100.0, (bool success) => {
                if (success) {
                        
                }
            });
        }
    }

    public void LogroCuatro ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementCuatro, 100.0, (bool success) => {
                if (success) {

                    }
                });
        }
    }

    public void LogroCinco ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementCinco, 100.0, (bool success) => {
                if (success) {

                    }
                });
        }
    }

    public void LogroSeis ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementSeis, 100.0, (bool success) => {
                if (success) {

                    }
                });
        }
    }

    public void LogroSiete ()
    {
        if (Social.localUser.authenticated) {
            Social.ReportProgress (achievementSiete, 100.0, (bool success) => {
                if (success) {

                    }
                });
        }
    }

	public void ObtenerPuntuacion(){

		// Both leaderboard loads start without waiting for each other, so their callbacks may run
		// in either order.
		ILeaderboard lb = Social.CreateLeaderboard();
		lb.id = leaderboard;
		lb.timeScope = TimeScope.AllTime;

		lb.LoadScores( ok => {

			if(ok){
				// Keeps the larger of the local and server all-time scores on both sides: a server
				// 4000 over a local 3000 is saved locally, while a local 3000 over a server 2500
				// is reported. Equal values do nothing.
				if(PlayerPrefs.GetInt("Global High Score") < (int)lb.localUserScore.value){
					PlayerPrefs.SetInt("Global High Score", (int)lb.localUserScore.value);
				}
				else if(PlayerPrefs.GetInt("Global High Score") > (int)lb.localUserScore.value){

					Social.ReportScore (PlayerPrefs.GetInt("Global High Score"), leaderboard, (bool successOne) => {
						if (successOne) {


						}
					});
				}
			}else{
				Debug.Log("Error retrieving leaderboard");
			}
		});

		ILeaderboard leaderboardScore = Social.CreateLeaderboard();
		leaderboardScore.id = leaderboard;
		leaderboardScore.timeScope = TimeScope.Today;

		leaderboardScore.LoadScores( okOne => {
			
			if(okOne){

					// After the daily board loads, the local High Score is reported rather than
					// Global High Score, so this device's stored best reaches the leaderboard.
					Social.ReportScore (PlayerPrefs.GetInt("High Score"), leaderboard, (bool successOne) => {
						if (successOne) {
					}
				});
			}
			else{
				Debug.Log("Error retrieving leaderboard");


			}
		});
	}

	public void DesbloquearLogros(){
		// Checks are cumulative on Global High Score: 3200 unlocks LogroCero through LogroTres,
		// and each call still requires sign-in.
		if(PlayerPrefs.GetInt("Global High Score") >= 1000){
			LogroCero();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 2000){
			LogroUno();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 2500){
			LogroDos();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 3000){
			LogroTres();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 3500){
			LogroCuatro();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 4000){
			LogroCinco();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 4500){
			LogroSeis();
		}

		if(PlayerPrefs.GetInt("Global High Score") >= 5000){
			LogroSiete();
		}
	}
    
}
