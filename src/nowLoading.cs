using UnityEngine;

// The loading overlay: it fades in while a screen change is under way.
public class nowLoading : MonoBehaviour
{
	public static bool canFade;

	void Awake ()
	{
		// The flag is static and outlives the scene that set it.
		canFade = false;
	}

	void Update ()
	{
		if (canFade)
		{
			GetComponent<CanvasGroup>().alpha += Time.deltaTime / 0.5f;
		}
	}
}
