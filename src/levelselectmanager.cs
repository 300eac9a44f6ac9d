/*
 * Turns a tap or mouse release on the level select screen into a scene change. Each frame, Update
 * calls inputManager, which casts a ray from the screen point where the first touch ended or the
 * mouse button was released. It then compares the name of the hit object against fixed button
 * names. A match calls ReklamGoster and starts loadLevel with that button's scene name. loadLevel
 * and quitLevel play the tap clip through the attached AudioSource, set nowLoading.canFade, wait
 * half a second and then load the scene, and Escape leads to "menu". Awake sets the time scale,
 * listener volume and the soundEnabled pref to 1.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine.UI; 

public class levelselectmanager : MonoBehaviour 
{ 
	public AudioClip menuTapSfx; 
	private GameObject objectTapped; 
	private RaycastHit hitInfo; 
	private Ray ray ; 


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
		inputManager(); 

		if (Input.GetKeyDown(KeyCode.Escape)) 
		{ 
			StartCoroutine(quitLevel("menu")); 
		} 
	} 
	
	void inputManager()

	{ 
		// A touch is checked before the mouse, and if neither ended this frame the method returns,
		// so the raycast runs only once per release and never reuses an old ray.
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended) 
			{ 
				ray = Camera.main.ScreenPointToRay(Input.touches[0].position); 
			} 
			else if (Input.GetMouseButtonUp(0)) 
			{ 
				ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			} 
			else 
			{ return; } 
		
		// Only objects with colliders can be hit, and a hit whose name matches no case, such as
		// scenery, does nothing.
		if (Physics.Raycast(ray, out hitInfo)) 
			{ 
				objectTapped = hitInfo.transform.gameObject; 
				switch(objectTapped.name) 
				{ 
					case "multiplayer": 
					ReklamGoster();
					StartCoroutine(loadLevel("Multiplayer demo")); 
					break; 

					case "MenuButton_01": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level1")); 
					break; 
				
					case "MenuButton_02": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level2")); 
					break; 
				
					case "MenuButton_03": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level3")); 
					break; 
				
					case "MenuButton_04": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level4")); 
					break; 
				
					case "MenuButton_05": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level5")); 
					break; 
				
					case "MenuButton_06": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level6")); 
					break; 
				
					case "MenuButton_07": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level7")); 
					break; 
				
					case "MenuButton_08": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level8")); 
					break; 
				
					case "MenuButton_09": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level9")); 
					break; 

					case "MenuButton_10": 
					ReklamGoster();
					StartCoroutine(loadLevel("Level10")); 
					break; 


				} 
			} 
		} 
		void ReklamGoster()
		{
			ReklamScript.InsterstitialGoster ();
		} 
	IEnumerator loadLevel(string _level) 
	{ 
		playSfx(menuTapSfx); 
		// Squashes the tapped button's Y scale to 0.001 as visible feedback during the half-second
		// wait.
		objectTapped.transform.localScale = new Vector3(6.8f,0.001f,2.2f); 
		nowLoading.canFade = true; 
		// WaitForSeconds uses scaled time, so the timeScale of 1 set in Awake keeps this delay at
		// 0.5 seconds.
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
	
	void playSfx(AudioClip _sfx) 
	{ 
		GetComponent<AudioSource>().clip = _sfx; 
		// Play is only called when nothing is playing, so a second tap during the sound does not
		// restart it.
		if (GetComponent<AudioSource>().isPlaying == false){ 
		GetComponent<AudioSource>().Play();} 
	} 
	
} 
