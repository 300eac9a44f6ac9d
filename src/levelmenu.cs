/*
 * Pauses play on Escape by setting Time.timeScale to 0 and showing pausemenu; the button handlers
 * load the "menu" scene, reload or advance the active scene's build index, or resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelmenu: MonoBehaviour {
	int leveltoload;
	string leveltoRELOAD;
	public GameObject pausemenu;

	void Start () {
	}

	void Update () {
		// Checking timeScale first stops Escape from pausing again while already paused.
		if (Time.timeScale != 0 && Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 0;
			ReklamScript.InsterstitialGoster ();
			pausemenu.SetActive (true);
		}
	}

	public void home (){
		ReklamScript.InsterstitialGoster();
		SceneManager.LoadScene ("menu");
	}

	public void replay(){
		ReklamScript.InsterstitialGoster();
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	public void nextlevel(){
		ReklamScript.InsterstitialGoster();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void gameContinue(){
		Time.timeScale = 1;
		pausemenu.SetActive (false);
	}
}
