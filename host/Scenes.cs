/*
 * Builds every scene as code, one static method per scene, registered by name so that loading a
 * scene by that name builds it. Each builder makes the scene's LM component, its panels, labels
 * and buttons through a few helpers, and stores the made objects in that component's public fields
 * as the inspector would. Make sets the parent, Panel sets visibility, and Button records the
 * panel that Screen.Responds checks before a click counts. Responds treats a shown,
 * raycast-blocking panel made later as covering earlier ones, so the order in which a builder
 * makes its panels decides which buttons respond.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, as the editor would save them: objects, wired fields and buttons. Art and
/// page text are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void AddToBuild()
	{
		// These names must match the strings MainMenu passes to LoadLevel and the scene Program
		// loads first; a mismatch only shows up when that scene is loaded.
		SceneManager.AddToBuild("Main Menu", MainMenu);
		SceneManager.AddToBuild("How To Play", HowToPlay);
		SceneManager.AddToBuild("About", About);
		SceneManager.AddToBuild("Credits", Credits);
		SceneManager.AddToBuild("High Scores", HighScores);
		SceneManager.AddToBuild("Choose Primer", ChoosePrimer);
		SceneManager.AddToBuild("Choose Template", ChooseTemplate);
		SceneManager.AddToBuild("Fwd Game", FwdGame);
		SceneManager.AddToBuild("Rev Game", RevGame);
		SceneManager.AddToBuild("Results", Results);
	}

	static void MainMenu()
	{
		MainMenuLM menu = Make<MainMenuLM>("Main Menu LM");
		menu.parentPanel = Panel("Menu Panel");
		// Each lambda captures menu, so it calls LoadLevel on the instance made above.
		Button("Play", menu.parentPanel, () => menu.LoadLevel("Choose Primer"));
		Button("HowToPlay", menu.parentPanel, () => menu.LoadLevel("How To Play"));
		Button("HighScores", menu.parentPanel, () => menu.LoadLevel("High Scores"));
		Button("About", menu.parentPanel, () => menu.LoadLevel("About"));
		Button("Credits", menu.parentPanel, () => menu.LoadLevel("Credits"));
	}

	static void HowToPlay()
	{
		Button("Menu", Panel("Panel"), Make<HowToPlayLM>("How To Play LM").QuitToMenu);
	}

	static void About()
	{
		AboutLM about = Make<AboutLM>("About LM");
		CanvasGroup panel = Panel("Panel");
		Button("Download", panel, about.DownloadApp);
		Button("Menu", panel, about.QuitToMenu);
	}

	static void Credits()
	{
		CreditsLM credits = Make<CreditsLM>("Credits LM");
		CanvasGroup panel = Panel("Panel");
		Button("Email", panel, credits.EmailUs);
		Button("Menu", panel, credits.QuitToMenu);
	}

	static void HighScores()
	{
		HighScoresLM scores = Make<HighScoresLM>("High Scores LM");
		CanvasGroup panel = Panel("Panel");
		scores.bestPercent = Label("Best Percent", panel);
		scores.bestTime = Label("Best Time", panel);
		Button("Menu", panel, scores.QuitToMenu);
	}

	static void ChoosePrimer()
	{
		ChoosePrimerLM choose = Make<ChoosePrimerLM>("Choose Primer LM");
		choose.parentPanel = Panel("Parent Panel");
		// The arrow images carry only animation state; the separate Green and Red buttons on the
		// same panel take the clicks.
		choose.greenArrow = Arrow("Green", choose.parentPanel);
		choose.redArrow = Arrow("Red", choose.parentPanel);
		Button("Green", choose.parentPanel, choose.GreenArrowClicked);
		Button("Red", choose.parentPanel, choose.RedArrowClicked);
		// No onNo is given here, so the popup's No button only calls ReturnButtonClicked.
		Quit(choose.parentPanel, null);
	}

	static void ChooseTemplate()
	{
		ChooseTemplateLM choose = Make<ChooseTemplateLM>("Choose Template LM");
		choose.parentPanel = Panel("Parent Panel");
		choose.fwdPrimerTitle = Title("Forward Primer Title", "Forward Primer", choose.parentPanel);
		choose.revPrimerTitle = Title("Reverse Primer Title", "Reverse Primer", choose.parentPanel);
		choose.templateQuestion = Label("Template Question", choose.parentPanel);
		// The holder keeps its Animator, which plays Idle; Idle has no transition, so it stays
		// until another state is played.
		choose.sequenceLinksHolder = Make<Animator>("Strands", choose.parentPanel).gameObject;
		choose.sequenceLinksHolder.GetComponent<Animator>().Play("Idle");
		SequenceGenerator generator = Make<SequenceGenerator>("Sequence Generator");
		// Both preset rows are children of the holder, so Draw prints them inside the parent
		// panel.
		generator.fwdPresetSequencePanel = Preset("Fwd Preset Sequence Panel", choose.sequenceLinksHolder.transform, "5'-3'");
		generator.revPresetSequencePanel = Preset("Rev Preset Sequence Panel", choose.sequenceLinksHolder.transform, "3'-5'");
		choose.audioSource = Make<AudioSource>("Audio Source");
		choose.correctSound = new AudioClip { name = "Correct" };
		choose.wrongSound = new AudioClip { name = "Wrong" };
		Button("FwdStrand", choose.parentPanel, choose.ForwardSequenceClicked);
		Button("RevStrand", choose.parentPanel, choose.ReverseSequenceClicked);
		// Made after the parent panel and hidden; once shown, Responds treats it as covering the
		// strand buttons, so RevStrand does not respond until it is hidden again.
		choose.popupPanel2 = Panel("Wrong Popup", false);
		Button("Return", choose.popupPanel2, choose.ReturnButtonClicked);
		Quit(choose.parentPanel, null);
	}

	static void FwdGame()
	{
		FwdGameLM game = Make<FwdGameLM>("Fwd Game LM");
		game.parentPanel = Panel("Parent Panel");
		game.revPresetSequencePanel = Preset("Rev Preset Sequence Panel", game.parentPanel.transform, "3'-5'");
		game.timer = Timer(game.parentPanel);
		// Slot 0 is the leftmost box, at x = 0, so the forward row is filled from the left.
		game.cursor = Cursor(game.parentPanel, 0);
		game.userSequenceGraphic = Row("User Sequence", game.parentPanel, "5'-3'", game.cursor);
		game.audioSource = Make<AudioSource>("Audio Source");
		game.levelCompleteSound = new AudioClip { name = "Level Complete" };
		Keys(game.parentPanel, game.LetterPressed, game.MoveCursorBack, game.MoveCursor, game.ClearAll);
		// Made after the parent panel and shown from the start, so it covers the letter keys and
		// Quit until something hides it.
		game.textPanel = Panel("Ready Panel");
		game.textPanelText = Label("Ready Text", game.textPanel, "Get Ready...");
		// No also resumes the timer, after ReturnButtonClicked has run.
		Quit(game.parentPanel, game.timer.ResumeTimer);
	}

	static void RevGame()
	{
		RevGameLM game = Make<RevGameLM>("Rev Game LM");
		game.parentPanel = Panel("Parent Panel");
		game.fwdPresetSequencePanel = Preset("Fwd Preset Sequence Panel", game.parentPanel.transform, "5'-3'");
		game.timer = Timer(game.parentPanel);
		// Slot 19 is the last of the 20 boxes, at x = 19 * 30 = 570, so the reverse row is filled
		// from the right.
		game.cursor = Cursor(game.parentPanel, 19);
		game.userSequenceGraphic = Row("User Sequence", game.parentPanel, "3'-5'", game.cursor);
		game.audioSource = Make<AudioSource>("Audio Source");
		game.levelCompleteSound = new AudioClip { name = "Level Complete" };
		Keys(game.parentPanel, game.LetterPressed, game.MoveCursorBack, game.MoveCursor, game.ClearAll);
		game.textPanel = Panel("Ready Panel");
		game.textPanelText = Label("Ready Text", game.textPanel, "Get Ready...");
		Quit(game.parentPanel, game.timer.ResumeTimer);
	}

	static void Results()
	{
		ResultsLM results = Make<ResultsLM>("Results LM");
		CanvasGroup panel = Panel("Panel");
		results.speechText = Label("Speech", panel);
		results.fwdPercentageText = Label("Forward", panel);
		results.revPercentageText = Label("Reverse", panel);
		results.overallPercentageText = Label("Overall", panel);
		results.fwdTimeText = Label("Forward Time", panel);
		results.revTimeText = Label("Reverse Time", panel);
		results.overallTimeText = Label("Overall Time", panel);
		// A parentless, inactive root object; Draw prints its on or off state before skipping
		// inactive objects, so it shows in both cases.
		results.confettiExplosion = new GameObject("Confetti");
		results.confettiExplosion.SetActive(false);
		results.audioSource = Make<AudioSource>("Audio Source");
		results.confettiSound = new AudioClip { name = "Confetti" };
		Button("Finish", panel, results.FinishButtonClicked);
	}

	static T Make<T>(string name, Component parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		// A null parent leaves the object at the root of the scene.
		gameObject.transform.SetParent(parent?.transform);
		return gameObject.AddComponent<T>();
	}

	static CanvasGroup Panel(string name, bool shown = true)
	{
		CanvasGroup panel = Make<CanvasGroup>(name);
		// Alpha 0 makes Draw skip the panel and stops Responds counting it as cover; interactable
		// false makes its own buttons not respond.
		panel.alpha = shown ? 1f : 0f;
		panel.interactable = shown;
		panel.blocksRaycasts = shown;
		return panel;
	}

	static CanvasGroup Title(string name, string text, Component parent)
	{
		CanvasGroup title = Make<CanvasGroup>(name, parent);
		// Titles are made after their parent panel, so blocksRaycasts false keeps them from
		// covering its buttons; the Text on the same object makes Draw print the text instead of a
		// bracketed panel line.
		title.interactable = false;
		title.blocksRaycasts = false;
		title.gameObject.AddComponent<Text>().text = text;
		return title;
	}

	static Text Label(string name, Component parent, string text = "")
	{
		Text label = Make<Text>(name, parent);
		// An empty text is drawn as nothing.
		label.text = text;
		return label;
	}

	static void Button(string name, CanvasGroup panel, Action onClick)
	{
		Button button = Make<Button>(name, panel);
		// Screen.Type finds a button by its object name, and Responds decides from this panel
		// whether the click runs.
		button.panel = panel;
		button.onClick = onClick;
	}

	static Image Arrow(string color, CanvasGroup panel)
	{
		Image arrow = Make<Image>(color + " Arrow", panel);
		Animator anim = arrow.gameObject.AddComponent<Animator>();
		// The Start state turns into Idle after one second of frames, and Moving into Ended after
		// one second; Idle and Ended have no transition, so they hold until Play is called again.
		anim.Play(color + " Start");
		anim.AddTransition(color + " Start", color + " Idle", 1f);
		anim.AddTransition(color + " Moving", color + " Ended", 1f);
		return arrow;
	}

	/// <summary>
	/// A "FiveThree" label and 20 letter boxes, 30 units apart.
	/// </summary>
	static Transform Row(string name, Component parent, string fiveThree, Image cursor)
	{
		Row row = Make<Row>(name, parent);
		row.cursor = cursor;
		Label("FiveThree", row, fiveThree);
		// FiveThree is the first child, so RowLine prints it first; Letter i sits at x = i * 30,
		// e.g. Letter 3 at 90. FiveThree also sits at 0, but RowLine never brackets it because it
		// checks the name.
		for (int i = 0; i < Constants.SEQUENCE_LENGTH; i++)
		{
			Label("Letter " + i, row).transform.localPosition = new Vector3(i * 30f, 0f, 0f);
		}
		return row.transform;
	}

	static PresetSequencePanel Preset(string name, Transform parent, string fiveThree)
	{
		// A null cursor means RowLine brackets no box in a preset row.
		return Row(name, parent, fiveThree, null).gameObject.AddComponent<PresetSequencePanel>();
	}

	static Image Cursor(CanvasGroup panel, int slot)
	{
		Image cursor = Make<Image>("Cursor", panel);
		// The anchored position is the local position, so slot s matches Letter s at s * 30
		// exactly, as RowLine's equality test needs.
		cursor.rectTransform.anchoredPosition = new Vector3(slot * 30f, 0f, 0f);
		return cursor;
	}

	static Timer Timer(CanvasGroup panel)
	{
		Timer timer = Make<Timer>("Timer", panel);
		// The text label is a sibling of the Timer object on the panel, not its child.
		timer.timerTxt = Label("Timer Text", panel, "0:00");
		return timer;
	}

	static void Keys(CanvasGroup panel, Action<string> letterPressed, Action left, Action right, Action clear)
	{
		foreach (string letter in new[] { "A", "T", "C", "G" })
		{
			// Each foreach iteration has its own letter variable, so each lambda passes its own
			// base, and typing A clicks the button named A.
			Button(letter, panel, () => letterPressed(letter));
		}
		Button("Left", panel, left);
		Button("Right", panel, right);
		Button("Clear", panel, clear);
	}

	/// <summary>
	/// QuitManager, its Quit button on the parent panel and its popup; No also calls onNo.
	/// </summary>
	static void Quit(CanvasGroup parentPanel, Action onNo)
	{
		QuitManager quit = Make<QuitManager>("Quit Manager");
		quit.parentPanel = parentPanel;
		quit.popupPanel = Panel("Quit Popup", false);
		Button("Quit", parentPanel, quit.QuitToMenu);
		Button("Yes", quit.popupPanel, quit.QuitButtonClicked);
		// The cast makes + combine delegates; with a null onNo the result is ReturnButtonClicked
		// alone, otherwise ReturnButtonClicked runs first, then onNo.
		Button("No", quit.popupPanel, (Action)quit.ReturnButtonClicked + onNo);
	}
}
