/*
 * Shows the end-of-round results from the values both game scenes left in ScoreManager. Start must
 * run both Calculate methods before GenerateMessage and StoreScores, because those two read
 * overallPercent, totalMins, totalSecs and totalTimeText, which the Calculate methods set.
 * StoreScores then updates the saved best percentage, and for a 100% result it plays confetti and
 * may save a new best time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultsLM : MonoBehaviour
{
	public Text speechText;
	public Text fwdPercentageText;
	public Text revPercentageText;
	public Text overallPercentageText;
	public Text fwdTimeText;
	public Text revTimeText;
	public Text overallTimeText;
	private float totalMins;
	private float totalSecs;
	private float overallPercent;
	private string totalTimeText;
	public GameObject confettiExplosion;
	public AudioSource audioSource;
	public AudioClip confettiSound;

	void Start()
	{
		// DISPLAY STATISTICS
		fwdPercentageText.text = ScoreManager.fwdPercent.ToString() + "%";
		revPercentageText.text = ScoreManager.revPercent.ToString() + "%";
		fwdTimeText.text = ScoreManager.fwdTimeText;
		revTimeText.text = ScoreManager.revTimeText;
		overallPercentageText.text = CalculateOverallPercentage(ScoreManager.fwdPercent, ScoreManager.revPercent);
		overallTimeText.text = CalculateOverallTime(ScoreManager.fwdTime, ScoreManager.revTime);

		speechText.text = GenerateMessage();

		// HANDLE CONGRATS, AND BEST RECORD
		StoreScores();
	}

	string CalculateOverallPercentage(float percent1, float percent2)
	{
		float tempResult = percent1 + percent2;
		// Averages the two percents and rounds to a whole number; for example, 85 and 90 give
		// 87.5, which Mathf.Round turns into 88.
		float result = Mathf.Round(tempResult/2);

		// NEEDED FOR BEST PERCENT
		overallPercent = result;

		return result.ToString() + "%";
	}

	string CalculateOverallTime(float time1, float time2)
	{
		// Each time is cut to whole minutes and seconds before adding, so the fraction of a second
		// is dropped from each round.
		float mins1 = Mathf.FloorToInt(time1 / 60);
		float secs1 = Mathf.FloorToInt(time1 - (60 * mins1));
		
		float mins2 = Mathf.FloorToInt(time2 / 60);
		float secs2 = Mathf.FloorToInt(time2 - (60 * mins2));

		float totalMinsT = mins1 + mins2;
		float totalSecsT = secs1 + secs2;

		// Carries at most one minute; for example, 1:45 plus 0:30 gives 1 min 75 s, which is shown
		// as 2:15.
		if (totalSecsT > 59)
		{
			totalMinsT ++;
			totalSecsT -= 60;
		}

		string text = string.Format("{0:0}:{1:00}", totalMinsT, totalSecsT);

		// NEEDED FOR BEST SCORE
		totalMins = totalMinsT;
		totalSecs = totalSecsT;
		totalTimeText = text;

		return text;
	}

	string GenerateMessage()
	{
		string result;

		if (overallPercent == 100)
		{
			result = "Congratulations 100%! Keep this up and you'll have a slightly greater job of winning a Nobel Prize someday!";

			// A perfect score gets the slower message once the total time reaches 0:42 or more.
			if (totalMins > 0 || totalSecs > 41)
			{
				result = "Congratulations 100%! Focus more next time to increase your speed.";
			}

		} else if (overallPercent > 80) {

			result = "Great job. Keep going and aim for 100%.";

		} else {

			result = "Try again! Remember complementary base pairing rules: A=T, T=A, C=G, G=C.";
		}

		return result;
	}

	void StoreScores()
	{
		string tempTime = PlayerPrefs.GetString("Best Time");
		float tempPercent = PlayerPrefs.GetFloat("Best Percentage");

		if (overallPercent > tempPercent)
		{
			PlayerPrefs.SetFloat("Best Percentage", overallPercent);
		}

		if (overallPercent == 100)
		{
			confettiExplosion.SetActive(true);
			audioSource.PlayOneShot(confettiSound);

			// Compares the m:ss texts. A shorter text is a smaller time, as with 9:59 against
			// 10:00, and texts of equal length compare character by character, so 1:05 beats 1:12.
			if (totalTimeText.Length < tempTime.Length || (totalTimeText.Length == tempTime.Length && string.CompareOrdinal(totalTimeText, tempTime) < 0))
			{
				PlayerPrefs.SetString("Best Time", totalTimeText);
			} else if (tempTime == string.Empty) {
				PlayerPrefs.SetString("Best Time", totalTimeText);
			}
		}
	}

	public void FinishButtonClicked()
	{
		StartCoroutine(Finisher());
	}

	IEnumerator Finisher()
	{
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		SceneManager.LoadScene("Main Menu");
	}
}
