/*
 * Backs the Credits screen. After Constants.BUTTON_DELAY, one button opens a mail client addressed
 * to support and the other returns to Main Menu, while Escape returns at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsLM : MonoBehaviour
{
	public void EmailUs()
	{
		StartCoroutine(Emailer());
	}

	IEnumerator Emailer()
	{
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		Application.OpenURL("mailto:app-support@university.example");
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
