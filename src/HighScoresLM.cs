/*
 * Shows the saved best overall percentage and best time from PlayerPrefs, and both a button and
 * Escape return to Main Menu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HighScoresLM : MonoBehaviour
{
	public Text bestPercent;
	public Text bestTime;

	void Start()
	{
		string tempTime = PlayerPrefs.GetString("Best Time");
		float tempPercent = PlayerPrefs.GetFloat("Best Percentage");

		bestPercent.text = Constants.HIGH_SCORE_PERCENT_TEXT + tempPercent.ToString() + "%";
		
		// ResultsLM saves a best time only for a 100% run, and GetString returns an empty string
		// for a missing key, so empty means no perfect run yet.
		if (tempTime == string.Empty)
		{
			bestTime.text = Constants.HIGH_SCORE_TIME_TEXT + "You haven't scored 100% yet";
		} else {
			bestTime.text = Constants.HIGH_SCORE_TIME_TEXT + tempTime;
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
