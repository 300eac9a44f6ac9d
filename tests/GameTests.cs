/*
 * Each test opens a scene through the example host, replays typed actions and checks what the stub
 * engine printed, the active scene or static values such as PlayerPrefs and Time.timeScale. Play
 * opens the scene first and only then swaps Console output for a fresh StringWriter, so the opened
 * scene's own LoadScene line and any output from its Awake and Start are not captured. Act plays
 * further actions into that same writer and returns everything written since Play, so a later Act
 * result also includes the earlier output.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: the tests share one class, so they run in turn.
public class GameTests
{
	static StringWriter output;
	static string Scene => SceneManager.GetActiveScene().name;

	static string Play(string scene, params string[] actions)
	{
		Program.Open(scene);
		// The order matters: a test that needs the opening output has to redirect before calling
		// Program.Open, as UnlockedLevels_LoseTheirLockIcons does.
		Console.SetOut(output = new StringWriter());
		return Act(actions);
	}

	static string Act(params string[] actions)
	{
		Array.ForEach(actions, Program.Act);
		return output.ToString();
	}

	[Fact]
	public void Play_LoadsLevelSelectAfterHalfASecond()
	{
		// The press runs one frame and "wait 0.3" runs three more, so 0.4 s has passed and only
		// the tap sound has played. The extra 0.3 s in the next step brings the total to 0.7 s,
		// and only then is the scene levelselect.
		Assert.Equal("Play tap\n", Play("menu", "press PlayButton_Click", "wait 0.3"));
		Assert.True(nowLoading.canFade);
		Act("wait 0.3");
		Assert.Equal("levelselect", Scene);
	}

	[Fact]
	public void Links_OpenTheirAddresses()
	{
		Assert.Equal("Play tap\nOpenURL https://play.google.com/store/apps/details?id=com.example.medieval.wars.3d\nPlay tap\nOpenURL https://play.google.com/store/apps/developer?id=example+studio\nPlay tap\nOpenURL http://studio.example/privacy.html\n",
			Play("menu", "press RateUs_Click", "wait 1", "press MoreGames_Click", "wait 1", "press PrivacyPolicy_Click"));
	}

	[Fact]
	public void BackOnMenu_ShowsAdvertThenQuits()
	{
		Assert.Equal("Interstitial\nPlay tap\n", Play("menu", "back", "wait 0.3"));
		Act("wait 0.3");
		Assert.Equal("quit", Scene);
	}

	[Fact]
	public void LevelButtons_LoadTheirLevels_OtherTapsDoNothing()
	{
		// Taps and clicks on lock icons come first. The mouse is then set by hand to a point where
		// nothing stands, and the first frame of "wait 1" reads it and then clears it, so none of
		// these may print anything.
		Play("levelselect", "tap lock4", "click lock5");
		Input.mousePosition = new Vector3(-5, 0, 0);
		Input.mouseUp = true;
		Assert.Equal("Interstitial\nPlay tap\n", Act("wait 1", "tap MenuButton_03", "wait 0.3"));
		// The tapped button's scale is checked right after the tap, before the scene changes 0.3 s
		// later.
		Assert.Equal(new Vector3(6.8f, 0.001f, 2.2f), GameObject.Find("MenuButton_03").transform.localScale);
		Act("wait 0.3");
		Assert.Equal("Level3", Scene);
		// Multiplayer stands at x 11, beyond the ten numbered buttons, and has no lock icon.
		Play("levelselect", "click multiplayer", "wait 0.6");
		Assert.Equal("Multiplayer demo", Scene);
	}

	[Fact]
	public void BackOnLevelSelect_LoadsMenu()
	{
		Play("levelselect", "back", "wait 0.6");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void Screens_ResetOnOpening()
	{
		foreach (var scene in new[] { "menu", "levelselect" })
		{
			// Everything is set to zero first, so the assert below shows that opening the scene
			// sets these values again rather than keeping them.
			Time.timeScale = AudioListener.volume = Screen.sleepTimeout = 0;
			PlayerPrefs.SetInt("soundEnabled", 0);
			Play(scene);
			Assert.Equal((1f, 1f, 1, SleepTimeout.NeverSleep), (Time.timeScale, AudioListener.volume, PlayerPrefs.GetInt("soundEnabled"), Screen.sleepTimeout));
		}
	}

	[Fact]
	public void UnlockedLevels_LoseTheirLockIcons()
	{
		// Levels 1, 3 and 10 are unlocked. Lock icons exist only for 2 to 10, so the expected
		// output hides lock3 and lock10 and says nothing about level 1.
		for (int i = 1; i <= 10; i++)
			PlayerPrefs.SetInt("scene1:" + i, i == 1 || i == 3 || i == 10 ? 1 : 0);
		Console.SetOut(output = new StringWriter());
		Program.Open("levelselect");
		// The output is captured during Open, so this covers work done in Awake or Start.
		Assert.Equal("LoadScene levelselect\nSetActive lock3 False\nLog Unlocked\nSetActive lock10 False\nLog Unlocked\n", output.ToString());
	}

	[Fact]
	public void Selectlevel_LoadsAfterAdvert()
	{
		Assert.Equal("Interstitial\nLoadScene scene3\n", Play("levelselect", "press Selectlevel 3"));
	}

	[Fact]
	public void BackInLevel_PausesOnce()
	{
		// The second back prints nothing, so a back while already paused does not pause again or
		// show another advert.
		Assert.Equal("Interstitial\nSetActive pause menu True\n", Play("Level2", "back", "back"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Continue_Resumes()
	{
		Assert.EndsWith("SetActive pause menu False\n", Play("Level2", "back", "press gameContinue"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMenu_LoadsNextSameAndMenu()
	{
		Assert.Equal("Interstitial\nLoadScene Level3\nInterstitial\nLoadScene Level3\nInterstitial\nLoadScene menu\n",
			Play("Level2", "press nextlevel", "press replay", "press home"));
	}

	[Fact]
	public void Camera_TurnsAQuarterAndFlipsTheFlag()
	{
		PlayerPrefs.SetInt("camera", 0);
		Play("Level1", "press camrotation");
		// Euler(0, 90, 0) builds yAngle 90. After four presses the angle is 360 % 360 = 0, and the
		// flag has flipped from 0 to 1.
		Assert.Equal((Quaternion.Euler(0, 90, 0), 0), (Camera.main.transform.localRotation, PlayerPrefs.GetInt("camera")));
		Act("press camrotation", "press camrotation", "press camrotation");
		Assert.Equal((Quaternion.Euler(0, 0, 0), 1), (Camera.main.transform.localRotation, PlayerPrefs.GetInt("camera")));
	}

	[Fact]
	public void Overlay_FadesInUntilNextScene()
	{
		// back plus "wait 0.2" gives three frames, or 0.3 s, which is enough for some fade but
		// comes before the scene change. The extra 0.4 s then loads a fresh scene, whose overlay
		// starts at alpha 0 with canFade cleared in Awake.
		Play("levelselect", "back", "wait 0.2");
		Assert.True(GameObject.Find("loading").GetComponent<CanvasGroup>().alpha > 0);
		Act("wait 0.4");
		Assert.Equal((false, 0f), (nowLoading.canFade, GameObject.Find("loading").GetComponent<CanvasGroup>().alpha));
	}
}
