/*
 * Shows a quit-confirmation popup over a menu panel. The popup then either loads the "Main Menu"
 * scene or hides itself and unlocks the panel. Button actions wait Constants.BUTTON_DELAY in a
 * coroutine before acting. The parent panel's interactable flag locks the menu and guards Esc
 * against reopening the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class QuitManager : MonoBehaviour {
	public CanvasGroup parentPanel;
	public CanvasGroup popupPanel;
	
	public void QuitToMenu() {
		parentPanel.interactable = false;
		StartCoroutine(Quitter());
	}
	
	//----------Disable main menu and show quit popup----------
	IEnumerator Quitter() {
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		ShowQuitPopup();
	}
	void ShowQuitPopup() {
		// Hiding only clears alpha and raycasts, so the panel stays at this centred position after
		// its first show.
		popupPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
		popupPanel.alpha = 1f;
		popupPanel.blocksRaycasts = true;
		popupPanel.interactable = true;
	}
	
	//------------Load new scene---------
	public void QuitButtonClicked() {
		popupPanel.interactable = false;
		LoadLevel("Main Menu");
	}
	
	//-----------Re-enable main menu, hide quit popup-------------
	public void ReturnButtonClicked() {
		popupPanel.interactable = false;
		StartCoroutine(HideQuitPopup());
	}
	IEnumerator HideQuitPopup() {
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		popupPanel.alpha = 0f;
		popupPanel.blocksRaycasts = false;
		popupPanel.interactable = false;
		parentPanel.interactable = true;
	}
	
	//-----Load new scene-----
	void LoadLevel(string level) {
		parentPanel.interactable = false;
		StartCoroutine(Loader(level));
	}
	IEnumerator Loader(string level) {
		yield return new WaitForSeconds(Constants.BUTTON_DELAY);
		SceneManager.LoadScene(level);
	}
	
	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) { //Show quit popup with Esc
            // Esc is ignored while the popup is open or a delayed action is pending, because both
            // states leave the parent non-interactable.
            if(parentPanel.interactable) {
                parentPanel.interactable = false;
                ShowQuitPopup();
            }
        }
	}
}
