/*
 * Handles the main menu through public click handlers. PlayButton_Click starts a coroutine that
 * plays the tap clip, sets nowLoading.canFade, waits 0.5 seconds and loads "levelselect". The
 * other handlers play the clip and open an external page. Escape calls
 * ReklamScript.InsterstitialGoster and then loads "quit" the same way. Awake and Start apply the
 * same time, audio, pref and sleep settings as the level select screen.
 */
using UnityEngine; 
using System.Collections; 

public class menuManager : MonoBehaviour 
{ 
	public AudioClip menuTapSfx; 
	private GameObject objectTapped; 
	void Awake ()
	{ 
		Time.timeScale = 1f; 
		AudioListener.volume = 1.0f; 
		objectTapped = null; 
		PlayerPrefs.SetInt("soundEnabled", 1); 
	} 
	void Start () 
	{ 
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	} 
	
	void Update () 
	{ 

		if (Input.GetKeyDown(KeyCode.Escape)) 
		{ 
			ReklamScript.InsterstitialGoster ();
			StartCoroutine(quitLevel("quit")); 
		} 
	} 
	public void PlayButton_Click()
	{
		StartCoroutine(loadLevel("levelselect")); 
	}
	public void RateUs_Click()
	{ 
		playSfx(menuTapSfx); 
		new WaitForSeconds(0.5f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.medieval.wars.3d");
	}
	
	public void MoreGames_Click()
	{ 
		playSfx(menuTapSfx); 
		new WaitForSeconds(0.5f);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=example+studio");
	}
	public void PrivacyPolicy_Click()
	{ 
		playSfx(menuTapSfx); 
		new WaitForSeconds(0.5f);
		Application.OpenURL("http://studio.example/privacy.html");
	}
	IEnumerator loadLevel(string _level) 
	{  
		playSfx(menuTapSfx);
		nowLoading.canFade = true;
		yield return new WaitForSeconds(0.5f); 
		UnityEngine.SceneManagement.SceneManager.LoadScene(_level);
	}
	IEnumerator quitLevel(string _level) 

	{ 
		playSfx(menuTapSfx); 
		nowLoading.canFade = true;
		yield return new WaitForSeconds(0.5f); 
		UnityEngine.SceneManagement.SceneManager.LoadScene(_level);
	} 
	
	/// <summary>
	/// The AudioSource is fetched with GetComponent on every call, so this GameObject must carry
	/// one or these lines throw.
	/// </summary>
	void playSfx(AudioClip _sfx) 
	{ 
		GetComponent<AudioSource>().clip = _sfx; 
		if (GetComponent<AudioSource>().isPlaying == false){ 
		GetComponent<AudioSource>().Play();} 
	} 
	
} 
