/*
 * Runs one session of the puzzle game. Start restores the saved counters and scores, then picks a
 * first level and its hidden answer. After that, Update calls a fixed sequence of step methods
 * every frame. Most steps pass work to each other through private bool flags: one step raises a
 * flag and a later step consumes it in the same or a following frame. The local scale or position
 * of animated transforms acts as timing signals for when a level starts, when it changes and how
 * far the game-over screen has moved. Releasing the touch compares the slider value with the
 * hidden answer: a match adds points based on time left and switches to a new level from a range
 * that widens with correct answers, while a miss or an empty timer leads on to saving the score
 * and loading the Intro scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{
	/// <summary>
	/// Count of finished games since the last interstitial, loaded from and saved to the
	/// "publicidad" preference.
	/// </summary>
	public int counterP;
	public Color[] Colores;
	/// <summary>
	/// Points actually earned. scoreParaTexto chases this value each frame so the shown number
	/// counts up, scoreParaTextoInt is that value rounded, and scoreTriggerSonido holds last
	/// frame's rounded value so a change can be detected.
	/// </summary>
	private float score;
	private float scoreParaTexto;
	private float scoreParaTextoInt;
	private float scoreTriggerSonido;
	private int highScore;
	public int globalHighscore;
	public Transform circulo;
	public Transform textoCirculo;
	public TextMesh scoreTexto;
	public TextMesh GlobalHighscoreTexto;
	public TextMesh highScoreTexto;
	public AudioSource sonidoTexto;
	private int textoCambio;
	public AudioSource sonidoNivel;
	public AudioSource sonidoCorrecto;
	public AudioSource sonidoFalso;
	public AudioSource sonidoRecord;
	public AudioSource musica;
	public AudioSource sonidoPuntos;
	/// <summary>
	/// Static so code outside this class can read them without a reference to this instance.
	/// despegaDedoGlobal marks a release that ended a round, timeUp marks the timer running out,
	/// and variableA/variableB are values SetVariables derives from the answer.
	/// </summary>
	public static bool despegaDedoGlobal;
	public static bool timeUp;
	public static float variableA;
	public static float variableB;
	/// <summary>
	/// Becomes true once the answer text has grown to its shown scale. DedoSeDespega and
	/// setResultado both ignore a release until it is set.
	/// </summary>
	private bool sePuedeDespegar;
	private bool despegaDedo;
	private bool recordTrigger;
	/// <summary>
	/// Starts at 1 and goes up by one for every correct answer; SetGrupos maps it to the difficulty
	/// stage.
	/// </summary>
	public int counter;
	public Image panelColor;
	public Sprite reloj;
	public Transform correctoSprite;
	public Sprite masDos;
	public Sprite masCuatro;
	public Sprite masSeis;
	public Sprite masOcho;
	public Scrollbar scroll;
	/// <summary>
	/// Indexed directly by level number, with CambioDeNivel reaching up to 100, so it needs an
	/// entry at each of those indices.
	/// </summary>
	public GameObject[] niveles;
	public Image circularSlider;
	public float time;
	private float speed;
	private float resultadoFloat;
	private int resultadoInt;
	/// <summary>
	/// The hidden answer, always taken from posiblesResultados at an index from 0 to 8.
	/// </summary>
	public int resultado;
	private int[] posiblesResultados;
	/// <summary>
	/// Level just drawn by CambioDeNivel. nivelActual is the level in play and nivelPasado is the
	/// one to hide once the change animation is done.
	/// </summary>
	public int nivel;
	private int nivelActual;
	private int nivelPasado;
	private bool correcto;
	public bool falso;
	private bool cambiarANumero;
	private bool nuevoNivelTrigger;
	private bool nivelComenzado;
	private bool preparadosParaMenu;
	public int grupos;
	public bool esJuego;
	public TextMesh texto;
	public Transform nuevoNivelData;
	public Transform alMenuData;
	public Transform alMenuDataB;
	public TextMesh nivelComienzaData;
	public GameObject alMenu;
	public Animator textoAnimator;
	public Animator circuloDistanciaAnimator;
	public Animator panelA;
	public Animator panelB;
	public Animator timerAnimator;
	private Color nuevoColor;
	private Color colorInicial;
	/// <summary>
	/// Answer pools of ten entries each. The arrays ending in A serve levels 1 to 15 in the first
	/// stage; the others serve every later stage.
	/// </summary>
	private int[] porDosA = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
	private int[] entreDosA = new int[]{2, 4, 6, 8, 10, 2, 4, 6, 8, 10};
	private int[] entreTresA = new int[]{3, 6, 9, 3, 6, 9, 3, 6, 9, 3};
	private int[] entreCuatroA = new int[]{4, 8, 4, 8, 4, 8, 4, 8, 4, 8};
	private int[] entreCincoA = new int[]{5, 10, 5, 10, 5, 10, 5, 10, 5, 10};
	private int[] entreSeisA = new int[]{6, 6, 6, 6, 6, 6, 6, 6, 6, 6};
	private int[] entreOchoA = new int[]{8, 8, 8, 8, 8, 8, 8, 8, 8, 8};
	private int[] porDos = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
	private int[] entreDos = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
	private int[] entreTres = new int[]{3, 6, 9, 3, 6, 9, 3, 6, 9, 3};
	private int[] entreCuatro = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
	private int[] entreCinco = new int[]{1, 2, 1, 2, 5, 1, 2, 5, 5, 10};
	private int[] entreSeis = new int[]{3, 6, 9, 3, 6, 9, 3, 6, 9, 3};
	private int[] entreSiete = new int[]{7, 7, 7, 7, 7, 7, 7, 7, 7, 7};
	private int[] entreOcho = new int[]{8, 2, 4, 6, 8, 10, 4, 2, 4, 8};
	private int[] entreNueve = new int[]{9, 9, 9, 9, 9, 9, 9, 9, 9, 9};
	private int[] entreDiez = new int[]{3, 2, 10, 5, 5, 10, 1, 4, 1, 10};
	private int[] entreDoce = new int[]{3, 6, 9, 3, 6, 9, 3, 6, 9, 3};
	private int[] entreDieciseis = new int[]{4, 8, 4, 8, 4, 8, 4, 8, 4, 8};
	private int[] entreDieciocho = new int[]{9, 9, 9, 9, 9, 9, 9, 9, 9, 9};
	private int[] entreVeinticuatro = new int[]{3, 6, 3, 6, 3, 6, 3, 6, 3, 6};
	private int[] entreTreintaydos = new int[]{4, 8, 4, 8, 4, 8, 4, 8, 4, 8};
	private int[] entreCuarenta = new int[]{2, 4, 6, 8, 10, 2, 4, 6, 8, 10};

	// Use this for initialization
	void Start ()
	{

		// Saved counters and records; a key that has never been written reads as 0.
		counterP = PlayerPrefs.GetInt ("publicidad");
		globalHighscore = PlayerPrefs.GetInt ("Global High Score");
		highScore = PlayerPrefs.GetInt ("High Score");

		texto.text = resultadoInt.ToString ();
		GlobalHighscoreTexto.text = globalHighscore.ToString ();
		cambiarANumero = false;
		despegaDedo = false;
		correcto = false;
		falso = false;

		nuevoNivelTrigger = false;

		nivelActual = 1;
		nivelPasado = 1;

		circularSlider.fillAmount = 1;

		nivelComenzado = false;

		esJuego = false;

		// Random.Range with ints excludes the upper bound, so the first level is 1 to 14.
		nivelActual = UnityEngine.Random.Range (1, 15);
		nivelPasado = nivelActual;
		niveles [nivelActual].SetActive (true);

		// Both start as the panel's scene color; a wrong answer sends the panel back to
		// colorInicial.
		nuevoColor = panelColor.color;
		colorInicial = panelColor.color;

		counter = 1;
		grupos = 0;

		textoCambio = resultadoInt;

		score = 0;
		scoreParaTexto = 0;
		// Seeds the change detector with the current rounded score, so no points sound plays on
		// the first frame.
		scoreTriggerSonido = scoreParaTextoInt;

		if (PlayerPrefs.GetInt ("Musica") == 1) {
			
			musica.Play ();
			sonidoNivel.Play ();
		}

	


		// Same level-to-pool mapping as the first-stage table in CambioDeNivel, and Range(0, 9)
		// gives indices 0 to 8. Example: level 2 uses entreTresA, so resultado is 3, 6 or 9.
		switch (nivelActual) {
		case 1:
			posiblesResultados = entreCuatroA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];
			break;
		case 2:
			posiblesResultados = entreTresA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 3:
			posiblesResultados = entreDosA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 4:
			posiblesResultados = entreTresA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 5:
			posiblesResultados = entreDos;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 6:
			posiblesResultados = entreCuatroA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 7:
			posiblesResultados = entreDosA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 8:
			posiblesResultados = entreCincoA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 9:
			posiblesResultados = entreSeisA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 10:
			posiblesResultados = porDosA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 11:
			posiblesResultados = entreOchoA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 12:
			posiblesResultados = entreOchoA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 13:
			posiblesResultados = entreCincoA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 14:
			posiblesResultados = entreCincoA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
		case 15:
			posiblesResultados = entreCuatroA;
			resultado = posiblesResultados [UnityEngine.Random.Range (0, 9)];

			break;
	

		}





	}
	// Update is called once per frame
	void Update ()
	{


		// Order matters. Input and timer checks raise flags, setResultado and CambioDeNivel act on
		// them, SetVariables derives values from any new answer, and SetBoolAnimadores forwards
		// and clears the one-frame flags last, so everything raised this frame reaches the
		// animators in the same frame.
		SeAcaboElTiempo ();
		DedoTocaPantalla ();
		DedoSeDespega ();
		setResultado ();
		CambioDeNivel ();
		DesactivarNivelPasado ();
		SetEsJuego ();
		NivelHaComenzado ();
		RegresarAMenu ();

		SetVariables ();
		CambioColor ();
		SetGrupos ();
		SetCambioDeNumero ();

		SetBoolAnimadores ();
		SetHighScore ();


		if (esJuego) {
		
			// Exponential approach at rate 4 per second. Example: with score 100 and a shown 0 at
			// 60 fps, the first frame moves about 6.7, and the steps shrink as the value nears
			// 100.
			scoreParaTexto = Mathf.Lerp (scoreParaTexto, score, Time.deltaTime * 4f);
		} 
		scoreParaTextoInt = Mathf.Round (scoreParaTexto);
		scoreTexto.text = scoreParaTextoInt.ToString ();



		// Plays a tick on each frame the rounded shown score changes, so a count-up produces a run
		// of ticks.
		if (scoreTriggerSonido != scoreParaTextoInt && PlayerPrefs.GetInt ("Sonido") == 1) {

			sonidoPuntos.Play ();
		}
		scoreTriggerSonido = scoreParaTextoInt;

		// The record is shown and its sound played only once the count-up has reached the real
		// score. The global record is raised first, so pitch 1.4 plays when the session record
		// equals or beats it and pitch 1 when it is below.
		if (scoreParaTextoInt == score) {
			highScoreTexto.text = highScore.ToString ();
			if (highScore >= globalHighscore) {

				globalHighscore = highScore;

			}
			if (recordTrigger && PlayerPrefs.GetInt ("Sonido") == 1) {
				
				if (highScore < globalHighscore) {

					sonidoRecord.pitch = 1f;
					sonidoRecord.Play ();
				} else {
					sonidoRecord.pitch = 1.4f;
					sonidoRecord.Play ();
				}	
			}
			recordTrigger = false;

		}




		// Writes the session high score every frame; globalHighscore is only updated in memory and
		// on screen here.
		PlayerPrefs.SetInt ("High Score", highScore);
		GlobalHighscoreTexto.text = globalHighscore.ToString ();

		// While held, the text shows resultadoInt from the previous frame, since it is recomputed
		// just below.
		if (Input.GetMouseButton (0)) {
			texto.text = resultadoInt.ToString ();
		}
		// Maps the slider's 0..1 to 0..10 by flooring. Example: 0.57 becomes 5.7, then 5; only
		// exactly 1 gives 10.
		resultadoFloat = scroll.value * 10f;
		resultadoInt = Mathf.FloorToInt (resultadoFloat);

		// The animated scale of these data transforms acts as a timeline marker; here the menu
		// animation reaching 0.1 clears timeUp.
		if (alMenuData.transform.localScale.x >= .1f) {

			timeUp = false;
		}

		if (texto.transform.localScale.x >= .06f) {
			sePuedeDespegar = true;

		}



		// Once the return to the menu has begun, music fades toward silence at a lerp rate of 2.5
		// per second.
		if (preparadosParaMenu) {

			musica.volume = Mathf.Lerp (musica.volume, 0f, Time.deltaTime * 2.5f);
		}
	

}

/// <summary>
/// Reads the level-start animation's scale. Past 0.09 it marks the level as started, which
/// SetEsJuego consumes; from 0.01 on it clears the static release flag for the new round.
/// </summary>
public void NivelHaComenzado ()
{

	if (nivelComienzaData.transform.localScale.x >= .09f) {
		nivelComenzado = true;
	}

	if (nivelComienzaData.transform.localScale.x >= .01f) {

		despegaDedoGlobal = false;

	}
}

/// <summary>
/// Turns the start signal into play and runs the timer circle.
/// </summary>
public void SetEsJuego ()
{

	if (nivelComenzado) {

		esJuego = true;
		nivelComenzado = false;
	}

	if (esJuego) {

		// Drains the full circle in 20 seconds of play, since 1 divided by 1/20 per second is 20.
		circularSlider.fillAmount -= Time.deltaTime / 20;
	} else {
		// Between rounds the circle refills quickly at a lerp rate of 10 per second.
		circularSlider.fillAmount = Mathf.Lerp (circularSlider.fillAmount, 1, Time.deltaTime * 10);
	}

		// A new round begins only after the refill has reached exactly 1 and the start animation
		// has passed 0.07. nivelComenzado then switches esJuego on in the next frame.
		if (!nivelComenzado && circularSlider.fillAmount == 1) {

			if (nivelComienzaData.transform.localScale.x >= .07f) {
				nivelComenzado = true;	}
		}

}

/// <summary>
/// Forwards state flags to the animators and applies the reward for a correct answer.
/// </summary>
public void SetBoolAnimadores ()
{

	textoAnimator.SetBool ("Cambiar a numero", cambiarANumero);
	textoAnimator.SetBool ("Correcto", correcto);


		// Runs once per correct answer, because correcto is cleared at the end of this block.
		if (correcto) {

			// Picks one of the first seven palette colors; Range(0, 7) excludes 7.
			nuevoColor = Colores [UnityEngine.Random.Range (0, 7)];
			counter++;
	
		// Remaining fill sets the points, the sprite and a lower sound pitch for slower answers:
		// 0.8 and up gives 100, 0.65 to 0.8 gives 75, 0.4 to 0.65 gives 50, below that 25.
		// Example: answering after 6 seconds leaves 0.7, which earns 75 with masSeis.
		if (circularSlider.fillAmount >= 0.8f) {
				sonidoCorrecto.pitch = 0.85f;

			
			score = score + 100;
			correctoSprite.GetComponent<SpriteRenderer>().sprite = masOcho;

		}

		if (circularSlider.fillAmount >= 0.65f && circularSlider.fillAmount <= .8f) {
				sonidoCorrecto.pitch = .8f;

			
			score = score + 75;
			correctoSprite.GetComponent<SpriteRenderer>().sprite = masSeis;
		}


		if (circularSlider.fillAmount >= 0.4f && circularSlider.fillAmount <= .65f) {
				sonidoCorrecto.pitch = .75f;
			
			score = score + 50;
			correctoSprite.GetComponent<SpriteRenderer>().sprite = masCuatro;
		}
		if (circularSlider.fillAmount <= 0.4f) {
				sonidoCorrecto.pitch = 0.7f;
			
			score = score + 25;
			correctoSprite.GetComponent<SpriteRenderer>().sprite = masDos;
		}	

		// No success sound once the game-over sequence has begun.
		if (!preparadosParaMenu) {

				if (PlayerPrefs.GetInt ("Sonido") == 1) {

					sonidoCorrecto.Play ();


				}

		}
			correcto = false;



	}
		
	
		
	

	textoAnimator.SetBool ("Falso", falso);
	panelA.SetBool ("gameOver", falso);
	panelB.SetBool ("GameOver", falso);
		// The distance-circle and timer animators get gameOver only during the menu sequence,
		// while its scale is at most 0.055.
		if (preparadosParaMenu) {
			if(alMenuData.transform.localScale.x <= 0.055f){
		circuloDistanciaAnimator.SetBool ("gameOver", falso);
		timerAnimator.SetBool ("gameOver", falso);

			}

	}
		if (falso) {

			nuevoColor = colorInicial;
		
		}



	// These two bools are one-frame pulses: input or timer steps set them earlier in this frame,
	// they are sent here, then cleared.
	circuloDistanciaAnimator.SetBool ("Toca Pantalla", cambiarANumero);
	cambiarANumero = false;
	circuloDistanciaAnimator.SetBool ("Despega Dedo", despegaDedo);
	despegaDedo = false;



}

public void setResultado ()
{
		// Judges only a release that DedoSeDespega, which runs just before this in Update, has
		// pulsed this frame. resultadoInt here is last frame's slider value, the same one the
		// text showed.
		if (Input.GetMouseButtonUp (0) && sePuedeDespegar && despegaDedo) {
		if (resultadoInt == resultado) {


			// SetBoolAnimadores consumes correcto later this frame. nuevoNivelTrigger waits in
			// CambioDeNivel until the level-change animation is ready.
			correcto = true;
			nuevoNivelTrigger = true;
		} else {

			// falso drives the game-over animators and resets the panel color in
			// SetBoolAnimadores.
			falso = true;

				if (!preparadosParaMenu) {

					if (PlayerPrefs.GetInt ("Sonido") == 1) {

						sonidoFalso.Play ();	

					}

				}




		}	

	}
}

public void CambioDeNivel ()
{

	// Acts only once the level-change animation has scaled past 0.1, then clears the trigger so
	// one correct answer causes one change.
	if (nuevoNivelData.transform.localScale.x >= .1f && nuevoNivelTrigger) {
		// The stage picks the level range, with the int upper bound excluded: 0 gives 1 to 14, 1
		// gives 1 to 15, 2 gives 15 to 31, 3 gives 32 to 60, 4 gives 61 to 84, 5 gives 85 to 99.
		// Drawing the current level bumps it by one, so the level always changes, and the result
		// can reach the bound: 99 becomes 100.
		switch (grupos) {
		case 0:
			nivel = Random.Range (1, 15);
			if (nivelActual == nivel) {
				nivel++;
			}
			break;
		case 1:
			nivel = Random.Range (1, 16);
			if (nivelActual == nivel) {
				nivel++;
			}
			break;
		case 2:
			nivel = Random.Range (15, 32);
			if (nivelActual == nivel) {
				nivel++;
			};
			break;
		case 3:
			nivel = Random.Range (32, 61);
			if (nivelActual == nivel) {
				nivel++;
			};
			break;
		case 4:
			nivel = Random.Range (61, 85);
			if (nivelActual == nivel) {
				nivel++;
			};
			break;
		case 5:
			nivel = Random.Range (85, 100);
			if (nivelActual == nivel) {
				nivel++;
			};
			break;
		}

		niveles [nivel].SetActive (true);
		sonidoNivel.pitch = UnityEngine.Random.Range (.9f, 1.3f);

			if (PlayerPrefs.GetInt ("Musica") == 1) {
			sonidoNivel.Play ();

			}

		// The old level stays active until DesactivarNivelPasado sees the change animation shrink
		// back to 0.1 or below.
		nivelPasado = nivelActual;
		nivelActual = nivel;


		// The first stage uses the A pools. Example: level 10 with porDosA gives an answer from 1
		// to 9.
		if (grupos == 0) {
			switch (nivelActual) {
			case 1:
				posiblesResultados = entreCuatroA;
				break;
			case 2:
				posiblesResultados = entreTresA;
				break;
			case 3:
				posiblesResultados = entreDosA;

				break;
			case 4:
				posiblesResultados = entreTresA;

				break;
			case 5:
				posiblesResultados = entreDos;

				break;
			case 6:
				posiblesResultados = entreCuatroA;

				break;
			case 7:
				posiblesResultados = entreDosA;

				break;
			case 8:
				posiblesResultados = entreCincoA;

				break;
			case 9:
				posiblesResultados = entreSeisA;

				break;
			case 10:
				posiblesResultados = porDosA;

				break;
			case 11:
				posiblesResultados = entreOchoA;

				break;
			case 12:
				posiblesResultados = entreOchoA;

				break;
			case 13:
				posiblesResultados = entreCincoA;

				break;
			case 14:
				posiblesResultados = entreCincoA;

				break;
			case 15:
				posiblesResultados = entreCuatroA;
		

				break;
		

			}

		}


		// From the second stage on, levels 1 to 15 switch to the other pools, and levels up to 100
		// are mapped.
		if (grupos >= 1) {
			switch (nivelActual) {
			case 1:
				posiblesResultados = entreCuatro;
				break;
			case 2:
				posiblesResultados = entreTres;

				break;
			case 3:
				posiblesResultados = entreDos;

				break;
			case 4:
				posiblesResultados = entreTres;

				break;
			case 5:
				posiblesResultados = entreDos;

				break;
			case 6:
				posiblesResultados = entreCuatro;

				break;
			case 7:
				posiblesResultados = entreDos;

				break;
			case 8:
				posiblesResultados = entreCincoA;

				break;
			case 9:
				posiblesResultados = entreSeis;

				break;
			case 10:
				posiblesResultados = porDos;

				break;
			case 11:
				posiblesResultados = entreOcho;

				break;
			case 12:
				posiblesResultados = entreOcho;

				break;
			case 13:
				posiblesResultados = entreCincoA;

				break;
			case 14:
				posiblesResultados = entreCincoA;

				break;
			case 15:
				posiblesResultados = entreCuatro;

				break;



			case 16:
				posiblesResultados = entreDiez;

				break;
			case 17:
				posiblesResultados = entreSeis;

				break;
			case 18:
				posiblesResultados = entreDos;

				break;
			case 19:
				posiblesResultados = entreSeis;

				break;

			case 20:
				posiblesResultados = entreDos;

				break;

	
			case 21:
				posiblesResultados = entreDos;

				break;
			case 22:
				posiblesResultados = entreDos;

				break;
			case 23:
				posiblesResultados = entreCuatro;

				break;
			case 24:
				posiblesResultados = porDos;

				break;
			case 25:
				posiblesResultados = entreDiez;

				break;
			case 26:
				posiblesResultados = entreCuatro;

				break;
			case 27:
				posiblesResultados = entreDos;

				break;
			case 28:
				posiblesResultados = entreDiez;

				break;
			case 29:
				posiblesResultados = entreSeis;

				break;
			case 30:
				posiblesResultados = entreSeis;

				break;
			case 31:
				posiblesResultados = entreCinco;

				break;
			case 32:
				posiblesResultados = entreDiez;

				break;




			case 33:
				posiblesResultados = entreSeis;

				break;
			case 34:
				posiblesResultados = entreSeis;

				break;
			case 35:
				posiblesResultados = entreNueve;

				break;
			case 36:
				posiblesResultados = entreDieciseis;

				break;
			case 37:
				posiblesResultados = entreTres;

				break;
			case 38:
				posiblesResultados = entreCuatro;

				break;
			case 39:
				posiblesResultados = entreOcho;

				break;
			case 40:
				posiblesResultados = entreDos;

				break;
			case 41:
				posiblesResultados = entreSeis;

				break;
			case 42:
				posiblesResultados = entreCuatro;

				break;
			case 43:
				posiblesResultados = entreOcho;

				break;
			case 44:
				posiblesResultados = entreCuatro;

				break;
			case 45:
				posiblesResultados = entreCuatro;

				break;
			case 46:
				posiblesResultados = entreSeis;

				break;
			case 47:
				posiblesResultados = entreTres;

				break;
			case 48:
				posiblesResultados = entreOcho;

				break;
			case 49:
				posiblesResultados = entreSeis;

				break;
			case 50:
				posiblesResultados = entreDoce;

				break;

			case 51:
				posiblesResultados = entreOcho;

				break;
			case 52:
				posiblesResultados = entreCinco;

				break;
			case 53:
				posiblesResultados = entreSeis;

				break;
			case 54:
				posiblesResultados = entreDiez;

				break;
			case 55:
				posiblesResultados = entreCuarenta;

				break;
			case 56:
				posiblesResultados = entreDiez;

				break;
			case 57:
				posiblesResultados = entreSeis;

				break;
			case 58:
				posiblesResultados = entreOcho;

				break;
			case 59:
				posiblesResultados = entreDiez;

				break;
			case 60:
				posiblesResultados = entreDiez;

				break;
			case 61:
				posiblesResultados = entreNueve;

				break;
			case 62:
				posiblesResultados = entreDieciseis;

				break;
			case 63:
				posiblesResultados = entreOcho;

				break;
			case 64:
				posiblesResultados = entreCuatro;

				break;
			case 65:
				posiblesResultados = entreCinco;

				break;
			case 66:
				posiblesResultados = entreDiez;

				break;
			case 67:
				posiblesResultados = entreSiete;

				break;
			case 68:
				posiblesResultados = entreDieciseis;

				break;
			case 69:
				posiblesResultados = entreSeis;

				break;
			case 70:
				posiblesResultados = entreOcho;

				break;

			case 71:
				posiblesResultados = entreSeis;

				break;
			case 72:
				posiblesResultados = entreCuarenta;

				break;
			case 73:
				posiblesResultados = entreCuatro;

				break;
			case 74:
				posiblesResultados = entreSeis;

				break;
			case 75:
				posiblesResultados = entreDieciseis;

				break;
			case 76:
				posiblesResultados = entreDieciseis;

				break;

			case 77:
				posiblesResultados = entreDiez;

				break;
			case 78:
				posiblesResultados = entreOcho;

				break;
			case 79:
				posiblesResultados = entreOcho;

				break;
			
			case 80:
				posiblesResultados = entreDoce;

				break;

			case 81:
				posiblesResultados = entreCuarenta;

				break;
			case 82:
				posiblesResultados = entreDieciocho;

				break;
			case 83:
				posiblesResultados = entreSeis;

				break;
			case 84:
				posiblesResultados = entreOcho;

				break;
			case 85:
				posiblesResultados = entreDiez;

				break;
			case 86:
				posiblesResultados = entreCuarenta;

				break;
			case 87:
				posiblesResultados = entreCuarenta;

				break;
			case 88:
				posiblesResultados = entreOcho;

				break;
			case 89:
				posiblesResultados = entreDieciseis;

				break;
		case 90:
				posiblesResultados = entreCuarenta;

				break;
			case 91:
				posiblesResultados = entreTreintaydos;

				break;
			case 92:
				posiblesResultados = entreCuarenta;

				break;
			case 93:
				posiblesResultados = entreCuarenta;

				break;
			case 94:
				posiblesResultados = entreVeinticuatro;

				break;
		case 95:
				posiblesResultados = entreCuarenta;

				break;
		case 96:
				posiblesResultados = entreDieciseis;

				break;
			case 97:
				posiblesResultados = entreOcho;

				break;
			
			
			case 98:
				posiblesResultados = entreDoce;

				break;
				
			case 99:
				posiblesResultados = entreSeis;

				break;
			
			case 100:
				posiblesResultados = entreNueve;

				break;


			}	
		}
	// Uses indices 0 to 8. SetVariables, called later this frame, derives variableA from the new
	// value.
	resultado = posiblesResultados[Random.Range(0,9)];
		nuevoNivelTrigger = false;
}

}

/// <summary>
/// Hides the previous level once the change animation is at 0.1 or below. After the first change
/// the two levels stay different, so this runs on every such frame and clears sePuedeDespegar each
/// time. Update sets it back later in the same frame if the text scale reaches 0.06, so that check
/// decides the frame's final value.
/// </summary>
public void DesactivarNivelPasado ()
{
	if (nivelActual != nivelPasado) {

		if (nuevoNivelData.transform.localScale.x <= .1f) {

			niveles [nivelPasado].SetActive (false);
			sePuedeDespegar = false;

		}

	}
}

/// <summary>
/// A press during play starts the text animation through cambiarANumero and plays the tap sound.
/// </summary>
public void DedoTocaPantalla ()
{
	if (Input.GetMouseButtonDown (0) && esJuego) {
		cambiarANumero = true;

			if (PlayerPrefs.GetInt ("Sonido") == 1) {
		
			sonidoTexto.Play ();
			}

	}
}

/// <summary>
/// A release during play ends play for the round. The timer stops draining and starts refilling in
/// SetEsJuego, and the distance animator gets a one-frame pulse.
/// </summary>
public void DedoSeDespega ()
{
	if (Input.GetMouseButtonUp (0) && sePuedeDespegar && esJuego) {
		despegaDedo = true;
		esJuego = false;
		despegaDedoGlobal = true;

	}

}

public void RegresarAMenu ()
{
	
		// Starts the menu sequence only when all of these hold: no round is in play, the
		// level-change and level-start scales are both exactly 0, and the menu animation has
		// reached 0.05. The score is then saved as a string under "Last Score".
		if (!esJuego) {

			if (nuevoNivelData.transform.localScale.x == 0) {

				if (nivelComienzaData.transform.localScale.x == 0) {

					if (alMenuData.transform.localScale.x >= .05) {

						preparadosParaMenu = true;
						PlayerPrefs.SetString ("Last Score", score.ToString ());
					

				}

			}

		}
	}

		if (preparadosParaMenu) {

			// As the menu panel rises past 0.8, the circle and its text shrink toward zero.
			if (alMenuDataB.transform.localPosition.y >= .8f) {
				textoCirculo.transform.localScale = Vector3.Lerp (textoCirculo.transform.localScale, new Vector3 (0, 0, 0), Time.deltaTime * 8f);
				circulo.transform.localScale = Vector3.Lerp (circulo.transform.localScale, new Vector3 (0, 0, 0), Time.deltaTime * 8f);
				timerAnimator.SetBool ("gameOver", true);
			}
			}

		if (preparadosParaMenu) {

			// Past 0.821 the session ends and the ad counter advances. Starting from 0, four games
			// store 1 to 4, and the fifth shows the interstitial and stores 0.
			if (alMenuDataB.transform.localPosition.y >= .821f) {
				if (counterP >= 4) {

					EasyGoogleMobileAds.GetInterstitialManager ().ShowInterstitial ();
					PlayerPrefs.SetInt ("publicidad", 0);
				

				} else {

					counterP++;
					PlayerPrefs.SetInt ("publicidad", counterP);
				
				}
				// Loads the Intro scene by name.
				Application.LoadLevel ("Intro");
			}
		
		
	}




}

/// <summary>
/// Ends the round when the timer fill is exactly 0 during play. It counts as a wrong answer, shows
/// the clock sprite on the menu object, pulses the release animation and sets the static timeUp,
/// which Update clears once the menu animation reaches 0.1.
/// </summary>
public void SeAcaboElTiempo ()
{
	if (esJuego && circularSlider.fillAmount == 0) {
		esJuego = false;
		falso = true;
		alMenu.GetComponent<SpriteRenderer>().sprite = reloj;
		despegaDedo = true;
		timeUp = true;

			if (PlayerPrefs.GetInt ("Sonido") == 1) {
			
			sonidoFalso.Play ();

			}
			
	}

}

/// <summary>
/// Moves the panel toward the target color at a lerp rate of 2 per second. Correct answers set a
/// random target; wrong answers set the starting color.
/// </summary>
public void CambioColor ()
{
	panelColor.color = Color.Lerp (panelColor.color, nuevoColor, Time.deltaTime * 2f);

}

/// <summary>
/// Runs every frame and derives variableA, and for some levels variableB, from resultado with a
/// fixed factor per level. Float literals keep fractions. Example: level 55 with resultado 6 gives
/// 0.3.
/// </summary>
public void SetVariables ()
{


	switch (nivelActual) {
	case 1:
		variableA = (resultado / 4f);
		break;
	case 2:
		variableA = (resultado / 3f);
		break;
	case 3:
		variableA = (resultado / 2f);
		break;
	case 4:
		variableA = (resultado / 3f);
		break;
	case 5:
		// Level 5 uses the answer itself; levels 10, 24 and 40 double it, 25 triples it, and 32
		// multiplies it by 1.5.
		variableA = (resultado);
		break;
	case 6:
		variableA = (resultado / 4f);
		break;
	case 7:
		variableA = (resultado / 2f);
		break;
	case 8:
		variableA = (resultado / 5f);
		break;
	case 9:
		variableA = (resultado / 6f);
		break;
	case 10:
		variableA = (resultado * 2);
		break;
	case 11:
		variableA = (resultado / 8f);
		break;
	case 12:
		variableA = (resultado / 8f);
		break;
	case 13:
		variableA = (resultado / 5f);
		break;
	case 14:
		variableA = (resultado / 5f);
		break;
	case 15:
		variableA = (resultado / 4f);
		break;
	case 16:
		variableA = (resultado / 10f);
		break;
	case 17:
		variableA = (resultado / 6f);
		break;
	case 18:
		variableA = (resultado / 2f);
		break;
	case 19:
		variableA = (resultado / 6f);
		break;
	case 20:
		variableA = (resultado);
		break;
	case 21:
		variableA = (resultado / 2f);
		break;
	case 22:
		variableA = (resultado / 2f);
		break;
	case 23:
		variableA = (resultado / 4f);
		break;
	case 24:
		variableA = (resultado * 2);
		break;
	case 25:
		variableA = (resultado * 3);
		break;
	case 26:
		variableA = (resultado / 4f);
		break;
	case 27:
		variableA = (resultado);
		break;
	case 28:
		variableA = (resultado / 10f);
		break;
	case 29:
		variableA = (resultado / 6f);
		break;
	case 30:
		variableA = (resultado / 6f);
		break;
	case 31:
		variableA = (resultado / 5f);
		break;
	case 32:
		variableA = (resultado * 1.5f);
		break;

	// variableB is set only for levels 33, 36, 45, 46, 47, 49 and 90; other levels leave its last
	// value in place. Example: level 47 with resultado 6 gives variableA 2 and variableB 4.
	case 33:
		variableA = (resultado / 6f);
		variableB = (resultado / 3f);
		break;
	case 34:
		variableA = (resultado / 6f);
		break;
	case 35:
		variableA = (resultado / 9f);
		break;
	case 36:
		variableA = resultado / 16f;
		variableB = resultado / 4f;
		break;
	case 37:
		variableA = (resultado / 3f);
		break;
	case 38:
		variableA = (resultado / 4f);
		break;
	case 39:
		variableA = (resultado / 8f);
		break;
	case 40:
		variableA = (resultado * 2);
		break;
	case 41:
		variableA = (resultado / 6f);
		break;
	case 42:
		variableA = (resultado / 4f);
		break;
	case 43:
		variableA = (resultado / 8f);
		break;
	case 44:
		variableA = (resultado / 4f);
		break;
	case 45:
		variableA = (resultado / 4f);
		variableB = (resultado / 2f);
		break;
	case 46:
		variableA = (resultado / 6f);
		variableB = (resultado / 3f);
		break;
	case 47:
		variableA = (resultado / 3f);
		variableB = (resultado / 1.5f);
		break;
	case 48:
		variableA = (resultado / 8f);
		break;
	case 49:
		variableA = (resultado / 6f);
		variableB = (resultado / 3f);
		break;

	case 50:
		variableA = (resultado / 12f);
		break;
	case 51:
		variableA = (resultado / 8f);
		break;
	case 52:
		variableA = (resultado / 5f);
		break;
	case 53:
		variableA = (resultado / 6f);
		break;
	case 54:
		variableA = (resultado / 10f);
		break;
	case 55:
		variableA = (resultado / 20f);
		break;
	case 56:
		variableA = (resultado / 20f);
		break;
	case 57:
		variableA = (resultado / 6f);
		break;
	case 58:
		variableA = (resultado / 8f);
		break;
	case 59:
		variableA = (resultado / 10f);
		break;
	case 60:
		variableA = (resultado / 10f);
		break;
	
	case 61:
		variableA = (resultado / 9f);
		break;
	case 62:
		variableA = resultado / 16f;
		break;
	case 63:
		variableA = (resultado / 8f);
		break;
	case 64:
		variableA = (resultado / 4f);
		break;
	case 65:
		variableA = (resultado / 5f);
		break;
	case 66:
		variableA = (resultado / 10f);
		break;
	case 67:
		variableA = (resultado / 7f);
		break;
	case 68:
		variableA = resultado / 16f;
		break;
	case 69:
		variableA = (resultado / 6f);
		break;
	case 70:
		variableA = (resultado / 8f);
		break;
	
	case 71:
		variableA = (resultado / 6f);
		break;
	case 72:
		variableA = (resultado / 20f);
		break;
	case 73:
		variableA = (resultado / 4f);
		break;
	case 74:
		variableA = (resultado / 6f);
		break;
	case 75:
		variableA = resultado / 16f;
		break;
	case 76:
		variableA = resultado / 16f;
		break;

	case 77:
		variableA = (resultado / 10f);
		break;
	case 78:
		variableA = (resultado / 8f);
		break;
	case 79:
		variableA = (resultado / 8f);
		break;
	

	case 80:
		variableA = (resultado / 12f);
		break;
	case 81:
		variableA = (resultado / 20f);
		break;
	case 82:
		variableA = (resultado / 18f);
		break;
	case 83:
		variableA = (resultado / 6f);
		break;
	case 84:
		variableA = (resultado / 8f);
		break;
	case 85:
		variableA = (resultado / 10f);
		break;
	case 86:
		variableA = (resultado / 20f);
		break;
	case 87:
		variableA = (resultado / 20f);
		break;
	case 88:
		variableA = (resultado / 8f);
		break;
	case 89:
		variableA = (resultado / 16f);
		break;
	case 90:
		variableA = resultado / 20f;
		variableB = resultado / 5f;
		break;
	case 91:
		variableA = (resultado / 32f);
		break;
	case 92:
		variableA = (resultado / 10f);
		break;
	case 93:
		variableA = (resultado / 40f);
		break;
		case 94:
		variableA = (resultado / 24f);
		break;
		case 95:
		variableA = resultado/20f;
		break;
		case 96:
		variableA = resultado/16f;
		break;
		case 97:
		variableA = resultado/8f;
		break;
		case 98:
		variableA = resultado/12f;
		break;
		case 99:
		variableA = resultado/6f;
		break;
		case 100:
		variableA = resultado/9f;
		break;
	}
}

/// <summary>
/// Maps counter to a stage: 1 to 4 gives 0, 5 to 9 gives 1, 10 to 19 gives 2, 20 to 34 gives 3, 35
/// to 49 gives 4, 50 and up gives 5. Example: counter 12 gives stage 2, so CambioDeNivel draws from
/// levels 15 to 31.
/// </summary>
public void SetGrupos ()
{
	if (counter <= 4) {
		grupos = 0;
	} 
	if (counter >= 5 && counter <= 9) {
		grupos = 1;
	} 
	if (counter >= 10 && counter <= 19) {
		grupos = 2;
	}
	if (counter >= 20 && counter <= 34) {
		grupos = 3;
	}
	if (counter >= 35 && counter <= 49) {
		grupos = 4;
	}
	if (counter >= 50) {
		grupos = 5;
	}

}

/// <summary>
/// Plays a tick on each frame during play where the floored slider number differs from last
/// frame's.
/// </summary>
public void SetCambioDeNumero ()
{

		if (resultadoInt != textoCambio && esJuego && PlayerPrefs.GetInt ("Sonido") == 1) {
		sonidoTexto.Play ();
	}
	textoCambio = resultadoInt;
}

/// <summary>
/// Raises the session record as the shown count passes it, so the record grows along with the
/// count-up. recordTrigger holds the sound until Update sees the count reach the real score.
/// </summary>
public void SetHighScore ()
{

	if (highScore < scoreParaTextoInt) {
		highScore = Mathf.FloorToInt (scoreParaTextoInt);
		recordTrigger = true;
	
	}

}


}
