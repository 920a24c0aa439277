/*
 * Shows a loading screen: Start launches a coroutine that waits one second and begins loading the
 * scene asynchronously with activation held back, while Update fills an Image each frame and
 * releases activation once the fill is full and the scene is streamed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public Image circularSlider;
	

	private AsyncOperation async;

	public float segundos;

	public string escena;
	public float velocidad;

	// Use this for initialization
	void Start () {
		StartCoroutine("load");
			}
	
	// Update is called once per frame
	void Update () {

		if(circularSlider.fillAmount < 1f){
						// The step is added once per frame, so the fill time depends on the frame
						// rate.
						circularSlider.fillAmount += velocidad;
				}

		if(circularSlider.fillAmount> 0.25f && circularSlider.fillAmount == 1f && Application.GetStreamProgressForLevel(escena) == 1f && async != null){
						ActivateScene();
				}
	}

	IEnumerator load(){
		yield return new WaitForSeconds (1f);

		async = Application.LoadLevelAsync (escena);

		// This keeps the loaded scene from replacing this one until ActivateScene sets it back to
		// true.
		async.allowSceneActivation = false;

		yield return async;

	}

	public void ActivateScene(){

		// This relies on load having created async, which happens one second after Start; Update
		// calls it only once async is set.
		async.allowSceneActivation = true;

	}
}
