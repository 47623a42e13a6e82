/*
 * Returns to Main Menu from a button after Constants.BUTTON_DELAY, or at once on Escape.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HowToPlayLM : MonoBehaviour
{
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
