/*
 * Runs the Forward primer round, where the player types 20 bases from left to right against the
 * displayed reverse primer. Start fills the preset panel, locks input and maps the on-screen
 * boxes, and then two chained coroutines show "Prime It!", hide the text panel, unlock input and
 * start the timer. Each letter is written into both userSequence and the matching box, and then
 * the cursor steps right. When no X remains, the round scores itself against
 * SequenceGenerator.forwardPrimer, records the percent and time in ScoreManager, and moves on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class FwdGameLM : MonoBehaviour
{
	public CanvasGroup parentPanel;
	public CanvasGroup textPanel;
	public Text textPanelText;
	public PresetSequencePanel revPresetSequencePanel;
	public Timer timer;
	public Image cursor;
	private Vector3 cursorInitial;
	/// <summary>
	/// Index, from 0 to 19, of the box being edited; it starts at the left end.
	/// </summary>
	private int cursorPos = 0;
	public Transform userSequenceGraphic;
	private Text[] textBoxes = new Text[Constants.SEQUENCE_LENGTH];
	/// <summary>
	/// Each X marks an unfilled position, and the round counts as complete once none remain.
	/// </summary>
	private string userSequence = "XXXXXXXXXXXXXXXXXXXX";
	public AudioSource audioSource;
	public AudioClip levelCompleteSound;

	void Start()
	{
		revPresetSequencePanel.SetText();
		parentPanel.interactable = false;

		StartCoroutine(ChangeTextPanel());

		cursorInitial = cursor.rectTransform.anchoredPosition;

		int i = 0;
		// Boxes are taken in child order, skipping the FiveThree label, so child order sets the
		// left-to-right order of textBoxes.
		foreach (Transform eachChild in userSequenceGraphic)
		{
			if (eachChild.name != "FiveThree")
			{
				textBoxes[i] = eachChild.GetComponent<Text>();
				i++;
			}
		}
	}

	IEnumerator ChangeTextPanel()
	{
		yield return new WaitForSeconds(Constants.READY_DELAY);

		textPanelText.text = "Prime It!";

		StartCoroutine(HideTextPanel());
	}

	IEnumerator HideTextPanel()
	{
		yield return new WaitForSeconds(Constants.READY_DELAY);

		textPanel.alpha = 0;
		textPanel.interactable = false;
		textPanel.blocksRaycasts = false;
		parentPanel.interactable = true;

		timer.StartTimer();
	}

	public void MoveCursor()
	{
		if (cursorPos < 19)
		{
			float yVal = cursor.rectTransform.anchoredPosition.y;
			// Only x follows the target box; y stays as it was.
			cursor.rectTransform.anchoredPosition = new Vector3(textBoxes[cursorPos + 1].rectTransform.localPosition.x, yVal, 0f);
			cursorPos++;
		}
	}

	public void MoveCursorBack()
	{
		if (cursorPos > 0)
		{
			float yVal = cursor.rectTransform.anchoredPosition.y;
			cursor.rectTransform.anchoredPosition = new Vector3(textBoxes[cursorPos - 1].rectTransform.localPosition.x, yVal, 0f);
			cursorPos--;
		}
	}

	public void LetterPressed(string letter)
	{
		string tempLetter = string.Empty;
		Color tempColor = new Color(1f, 1f, 1f, 1f);

		switch (letter)
		{
		case "A":
			tempLetter = "A";
			tempColor = Constants.LETTER_A_COLOR;
			break;

		case "T":
			tempLetter = "T";
			tempColor = Constants.LETTER_T_COLOR;
			break;

		case "C":
			tempLetter = "C";
			tempColor = Constants.LETTER_C_COLOR;
			break;

		case "G":
			tempLetter = "G";
			tempColor = Constants.LETTER_G_COLOR;
			break;

		default:
			print("Error");
			break;
		}

		// USER SEQUENCE
		userSequence = userSequence.Remove(cursorPos, 1);
		userSequence = userSequence.Insert(cursorPos, tempLetter);
		
		// GRAPHICS
		textBoxes[cursorPos].text = tempLetter;
		textBoxes[cursorPos].color = tempColor;

		if (CheckSequenceComplete())
		{
			// HIGH SCORE CALCULATOR 
			parentPanel.interactable = false;
			textPanelText.text = "Sequence Complete!";
			textPanel.alpha = 1f;
			textPanel.interactable = true;
			textPanel.blocksRaycasts = true;
			timer.PauseTimer();
			CalculateScore();
			audioSource.PlayOneShot(levelCompleteSound);
			StartCoroutine(CompleteGame());

		} else {
			// At the last box MoveCursor does nothing, so further letters overwrite that box until
			// every X is gone.
			MoveCursor();
		}
	}

	public void ClearAll()
	{
		cursor.rectTransform.anchoredPosition = cursorInitial;
		cursorPos = 0;

		userSequence = "XXXXXXXXXXXXXXXXXXXX";

		foreach (Text textBox in textBoxes)
		{
			textBox.text = string.Empty;
		}
	}

	IEnumerator CompleteGame()
	{
		yield return new WaitForSeconds(Constants.READY_DELAY);

		if (!ScoreManager.onSecondPlayThrough)
		{
			SceneManager.LoadScene("Choose Template");
			// LoadScene finishes in the next frame, so this flag is already true when Choose
			// Template's Start runs and picks the other primer.
			ScoreManager.onSecondPlayThrough = true;
		} else {
			SceneManager.LoadScene("Results");
		}
	}

	bool CheckSequenceComplete()
	{
		int count = 0;
		foreach (char c in userSequence)
		{
			if (c.ToString() == "X")
			{
				count++;
			}
		}

		if (count == 0)
		{
			return true;
		}

		return false;
	}

	void CalculateScore()
	{
		// Counts matches position by position; for example, 17 matches out of 20 gives 85.
		int score = CompareSequences(SequenceGenerator.forwardPrimer, userSequence);
		float result = GetPercentage(score, Constants.SEQUENCE_LENGTH);

		// REPORT THIS BACK
		ScoreManager.fwdPercent = result;
		ScoreManager.fwdTime = timer.GetFloatTime();
		ScoreManager.fwdTimeText = timer.GetStringTime();
	}

	int CompareSequences(string seq1, string seq2)
	{
		// Strings of different lengths score zero instead of being compared in part.
		if (seq1.Length != seq2.Length)
		{
			return 0;
		}

		int count = 0;
		for (int i = 0; i < seq1.Length; i++)
		{
			if (seq1[i] == seq2[i])
			{
				count++;
			}
		}

		return count;
	}

	float GetPercentage(int score, int outOf)
	{
		return (float)score / outOf * 100.0f;
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape only pauses the timer, and only while input is unlocked.
			if (parentPanel.interactable)
			{
				timer.PauseTimer();
			}
		}
	}
}
