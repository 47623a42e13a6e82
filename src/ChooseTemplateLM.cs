/*
 * Asks which strand is the template for the current primer and sends the player to the matching
 * game scene. Start takes the player's choice from ChoosePrimerLM on the first pass and its
 * opposite on the second, so both primers get played. A correct click plays a sound and a fade,
 * then loads the game after 1.2 seconds. A wrong click shows a popup, and its Return button
 * unlocks the panel again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChooseTemplateLM : MonoBehaviour
{
	public CanvasGroup parentPanel;
	public CanvasGroup popupPanel2;
	public CanvasGroup fwdPrimerTitle;
	public CanvasGroup revPrimerTitle;
	public Text templateQuestion;
	public GameObject sequenceLinksHolder;
	private Animator anim;
	public AudioSource audioSource;
	public AudioClip correctSound;
	public AudioClip wrongSound;
	/// <summary>
	/// True when this pass builds the Forward primer; Setup, both click handlers and WaitForAnim
	/// read it.
	/// </summary>
	private bool currentIsForward;
	
	void Start()
	{
		if (!ScoreManager.onSecondPlayThrough)
		{
			currentIsForward = ChoosePrimerLM.forwardChosen;
		} else {
			currentIsForward = !ChoosePrimerLM.forwardChosen;
		}

		anim = sequenceLinksHolder.GetComponent<Animator>();
		Setup();
	}

	/// <summary>
	/// Shows only the current primer's title, and on the second pass the question opens with "Next"
	/// to mark the second primer.
	/// </summary>
	void Setup()
	{
		if (!ScoreManager.onSecondPlayThrough)
		{
			if (currentIsForward)
			{
				fwdPrimerTitle.alpha = 1;
				revPrimerTitle.alpha = 0;
				templateQuestion.text = "Which strand should be used as a template to create the Forward primer?";
			} else {
				fwdPrimerTitle.alpha = 0;
				revPrimerTitle.alpha = 1;
				templateQuestion.text = "Which strand should be used as a template to create the Reverse primer?";
			}
		} else {
			if (currentIsForward)
			{
				fwdPrimerTitle.alpha = 1;
				revPrimerTitle.alpha = 0;
				templateQuestion.text = "Next, the Forward primer. Which strand should be used as a template to create the Forward primer?";
			} else {
				fwdPrimerTitle.alpha = 0;
				revPrimerTitle.alpha = 1;
				templateQuestion.text = "Next, the Reverse primer. Which strand should be used as a template to create the Reverse primer?";
			}
		}
	}

	public void ForwardSequenceClicked()
	{
		// Locks the panel at once, so no second answer registers while the sound, popup or fade
		// plays.
		parentPanel.interactable = false;

		// For the Forward primer the Reverse strand is the correct template, so this choice is
		// wrong.
		if (currentIsForward)
		{
			audioSource.PlayOneShot(wrongSound);
			ShowWrongPopup();
		} else {
			audioSource.PlayOneShot(correctSound);
			anim.Play("Fade Out Rev");
			StartCoroutine(WaitForAnim());
		}
	}

	public void ReverseSequenceClicked()
	{
		parentPanel.interactable = false;

		if (currentIsForward)
		{
			audioSource.PlayOneShot(correctSound);
			anim.Play("Fade Out Fwd");
			StartCoroutine(WaitForAnim());
		} else {
			audioSource.PlayOneShot(wrongSound);
			ShowWrongPopup();
		}
	}

	IEnumerator WaitForAnim()
	{
		yield return new WaitForSeconds(1.2f);

		if (currentIsForward)
		{
			SceneManager.LoadScene("Fwd Game");
		} else {
			SceneManager.LoadScene("Rev Game");
		}
	}

	void ShowWrongPopup()
	{
		// Moves the popup to the centre of its parent, then shows it and lets it take clicks.
		popupPanel2.transform.localPosition = new Vector3(0f, 0f, 0f);
		popupPanel2.alpha = 1;
		popupPanel2.blocksRaycasts = true;
		popupPanel2.interactable = true;
	}

	public void ReturnButtonClicked()
	{
		popupPanel2.interactable = false;

		StartCoroutine(HideWrongPopup());
	}

	IEnumerator HideWrongPopup()
	{
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		popupPanel2.alpha = 0;
		popupPanel2.blocksRaycasts = false;
		popupPanel2.interactable = false;
		parentPanel.interactable = true;
	}
}
