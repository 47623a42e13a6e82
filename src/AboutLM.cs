/*
 * Backs the About screen. Each button starts a coroutine that waits Constants.BUTTON_DELAY before
 * it either opens the app's store page or returns to the Main Menu scene, while Escape returns to
 * the menu at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AboutLM : MonoBehaviour
{
	public void DownloadApp()
	{
		StartCoroutine(Downloader());
	}

	IEnumerator Downloader()
	{
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		// Android opens the Android store listing, and every other platform gets the iOS store
		// link.
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.molecularmethods&hl=en");
		}
		else
		{
			Application.OpenURL("https://itunes.apple.com/us/app/molecular-methods/idAPP_STORE_ID?ls=1&mt=8");
		}
	}

	public void QuitToMenu()
	{
		StartCoroutine(Quitter());
	}

	IEnumerator Quitter()
	{
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		SceneManager.LoadScene("Main Menu");
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SceneManager.LoadScene("Main Menu");
		}
	}
}
