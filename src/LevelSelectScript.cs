/*
 * Hides the lock marker of each unlocked level in world 1 on start, reading a saved flag per
 * level, and loads the chosen level's scene after showing an interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectScript : MonoBehaviour
{
    private int worldIndex;
    private int levelIndex;

    // Start is called before the first frame update
    void Start()
    {
        worldIndex = 1;
        CheckLockedLevels();
    }

    void update()
    {

    }
    public void Selectlevel(string worldLevel)
    {
        ReklamScript.InsterstitialGoster();
        SceneManager.LoadScene("scene" + worldLevel);
    }
    void CheckLockedLevels()
    {
        for (int i = 1; i < LockLevel.levels; i++)
        {
            // Checks levels 2 through LockLevel.levels, so level 1 is never locked; for example, i
            // = 1 reads key "scene1:2" and hides "lock2".
            levelIndex = i + 1;
            if (PlayerPrefs.GetInt("scene" + worldIndex.ToString() + ":" + levelIndex.ToString()) == 1)
            {
                GameObject.Find("lock" + (i + 1)).SetActive(false);
                Debug.Log("Unlocked");

            }
        }

    }

}
