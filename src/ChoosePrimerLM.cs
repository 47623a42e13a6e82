/*
 * Lets the player pick which primer to build first. Clicking an arrow stores the choice in the
 * static forwardChosen, which Choose Template reads, and plays that arrow's animation. Update
 * polls both Animators every frame: it keeps the panel locked while an arrow is starting or
 * moving, and it loads Choose Template once either arrow reaches its Ended state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChoosePrimerLM : MonoBehaviour
{
	public CanvasGroup parentPanel;
	public Image greenArrow;
	private Animator greenAnim;
	public Image redArrow;
	private Animator redAnim;
	public static bool forwardChosen;

	void Start()
	{
		// Starts a fresh round, so Choose Template treats the next pick as the first pass.
		ScoreManager.onSecondPlayThrough = false;

		greenAnim = greenArrow.GetComponent<Animator>();
		redAnim = redArrow.GetComponent<Animator>();
	}

	void Update()
	{
		if (greenAnim.GetCurrentAnimatorStateInfo(0).IsName("Green Start") ||
		    redAnim.GetCurrentAnimatorStateInfo(0).IsName("Red Start") ||
		    greenAnim.GetCurrentAnimatorStateInfo(0).IsName("Green Moving") ||
		    redAnim.GetCurrentAnimatorStateInfo(0).IsName("Red Moving"))
		{
			parentPanel.interactable = false;
		} else if (!parentPanel.interactable) {
			parentPanel.interactable = true;
		}

		if (greenAnim.GetCurrentAnimatorStateInfo(0).IsName("Green Ended") ||
		    redAnim.GetCurrentAnimatorStateInfo(0).IsName("Red Ended"))
		{
			SceneManager.LoadScene("Choose Template");
		}
	}

	public void GreenArrowClicked()
	{
		forwardChosen = true;
		parentPanel.interactable = false;
		greenAnim.Play("Green Moving");
	}

	public void RedArrowClicked()
	{
		forwardChosen = false;
		parentPanel.interactable = false;
		redAnim.Play("Red Moving");
	}
}
