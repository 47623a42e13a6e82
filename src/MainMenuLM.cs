/*
 * Loads the scene named by a menu button after Constants.BUTTON_DELAY, locking the panel first so
 * only one press counts; Escape leaves the app.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuLM : MonoBehaviour
{
	public CanvasGroup parentPanel;

	public void LoadLevel(string level)
	{
		parentPanel.interactable = false;

		StartCoroutine(Loader(level));
	}

	IEnumerator Loader(string level)
	{
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		SceneManager.LoadScene(level);
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// On Android the current activity is sent to the background instead of quitting.
				AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call<bool>("moveTaskToBack", true);
			} else {
				Application.Quit();
			}
		}
	}
}
