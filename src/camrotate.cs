/*
 * Rotates the main camera a quarter turn per call and flips the saved "camera" flag, which Start
 * resets to 1.
 */
using UnityEngine;

public class camrotate : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("camera", 1);


    }



    public void camrotation()
    {

        Camera.main.transform.localRotation *= Quaternion.Euler(0, 90, 0);
        // Four calls bring the view and flag back to the start.
        if (PlayerPrefs.GetInt("camera") == 1)
        {
            PlayerPrefs.SetInt("camera", 0);
        }
        else
        {
            PlayerPrefs.SetInt("camera", 1);
        }

    }
}
