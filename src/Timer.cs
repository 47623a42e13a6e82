/*
 * Counts play time while running and shows it as m:ss. The game scenes start and pause it, then
 * read both the elapsed seconds and the shown text for scoring.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
	public Text timerTxt;
	private bool isPlaying;
    private float timer;

	public void StartTimer()
	{
		isPlaying = true;
	}

	void Update()
	{
		if (isPlaying)
		{
			timer += Time.deltaTime;
			
			float mins = Mathf.FloorToInt(timer / 60);
			float secs = Mathf.FloorToInt(timer - (60 * mins));
			string text = string.Format("{0:0}:{1:00}", mins, secs);

			// Once ten minutes are reached, the round is abandoned and Main Menu loads.
			if (mins < 10)
			{
				timerTxt.text = text;
			} else {
				SceneManager.LoadScene("Main Menu");
			}
		}
	}

	public void PauseTimer()
	{
		isPlaying = false;
	}

	public void ResumeTimer()
	{
		isPlaying = true;
	}

	public float GetFloatTime()
	{
		return timer;
	}

	public string GetStringTime()
	{
		return timerTxt.text;
	}
}
