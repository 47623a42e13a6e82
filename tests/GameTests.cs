/*
 * Plays the game scenes through Play in 0.1-second frames and checks what Screen shows, the
 * console output and the static scores. Each round first sets ChoosePrimerLM.forwardChosen and
 * ScoreManager.onSecondPlayThrough, then loads Choose Template. Tests share this static state and
 * the PlayerPrefs file, so they run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	static void NewRound(bool forward, bool second)
	{
		ChoosePrimerLM.forwardChosen = forward;
		ScoreManager.onSecondPlayThrough = second;
		// The tests read SequenceGenerator's primers only after this load.
		Play.Load("Choose Template");
	}

	/// <summary>
	/// Loads a game and waits out the two ready messages.
	/// </summary>
	static void StartGame(string scene)
	{
		Play.Load(scene);
		// 31 frames on top of Load's two; the Fwd Game test waits 1.5 then 1.6 seconds through the
		// same messages.
		Play.Run(3.1f);
	}

	[Fact]
	public void ChoosePrimerWaitsForTheArrowsAndStartsANewGame()
	{
		ScoreManager.onSecondPlayThrough = true;
		Play.Load("Choose Primer");
		Assert.Equal("Green does not respond now.", Play.Type("Green"));
		Play.Run(1f);
		Play.Type("Red");
		Assert.Equal("Green does not respond now.", Play.Type("Green"));
		Assert.False(ChoosePrimerLM.forwardChosen);
		// It was set true above, so choosing an arrow resets it for a new game.
		Assert.False(ScoreManager.onSecondPlayThrough);
		Assert.Equal("Choose Primer", Play.Scene());
		Play.Run(1f);
		Assert.Equal("Choose Template", Play.Scene());
	}

	[Fact]
	public void ChooseTemplateAsksForThePrimerAndChecksTheStrand()
	{
		NewRound(true, false);
		string screen = Play.Show();
		Assert.Contains("Forward Primer Title: Forward Primer", screen);
		Assert.DoesNotContain("Reverse Primer Title", screen);
		Assert.Contains("Template Question: Which strand should be used as a template to create the Forward primer?", screen);
		// Play.Row joins bases with two spaces to match RowLine's " X " boxes: "AT" gives "A  T",
		// shown as "5'-3'  A  T ".
		Assert.Contains("5'-3'  " + Play.Row(SequenceGenerator.forwardPrimer), screen);
		Assert.Contains("3'-5'  " + Play.Row(SequenceGenerator.reversePrimer), screen);
		Play.Type("FwdStrand");
		Assert.Contains("Sound: Wrong", Play.Output);
		Assert.Contains("[Wrong Popup: takes input]", Play.Show());
		// The shown Wrong Popup, made after the parent panel, covers the strand buttons.
		Assert.Equal("RevStrand does not respond now.", Play.Type("RevStrand"));
		Play.Type("Return");
		Play.Run(0.4f);
		Assert.DoesNotContain("Wrong Popup", Play.Show());
		Play.Type("RevStrand");
		Assert.Contains("Sound: Correct", Play.Output);
		Play.Run(1.2f);
		Assert.Equal("Fwd Game", Play.Scene());
	}

	[Fact]
	public void FwdGameFillsLeftToRightAndScoresTheForwardPrimer()
	{
		NewRound(true, false);
		Assert.Contains("Ready Text: Get Ready...", Play.Load("Fwd Game"));
		Play.Run(1.5f);
		Assert.Contains("Ready Text: Prime It!", Play.Show());
		Assert.Equal("A does not respond now.", Play.Type("A"));
		Play.Run(1.6f);
		Play.TypeAll("GA");
		// Child 0 is FiveThree, so ElementAt(2) is Letter 1, which holds the typed A.
		Assert.Equal(Constants.LETTER_A_COLOR, Play.Find("User Sequence").Cast<Transform>().ElementAt(2).GetComponent<Text>().color);
		Play.Type("Left");
		Play.Type("Left");
		Assert.Contains("User Sequence: 5'-3' [G] A  _ ", Play.Show());
		Play.Type("Right");
		Play.Type("Clear");
		// Clear empties the row and puts the cursor back in slot 0.
		Assert.Contains("User Sequence: 5'-3' [_] _  _ ", Play.Show());
		Play.TypeAll(SequenceGenerator.forwardPrimer);
		Assert.Contains("Ready Text: Sequence Complete!", Play.Show());
		Assert.Contains("Sound: Level Complete", Play.Output);
		Assert.Equal(100f, ScoreManager.fwdPercent);
		string timer = Play.Show().Split('\n').First(l => l.StartsWith("Timer Text"));
		Play.Run(1.2f);
		// The timer text is unchanged after completion, so the timer stopped.
		Assert.Contains(timer, Play.Show());
		Play.Run(0.4f);
		Assert.Contains("Next, the Reverse primer.", Play.Show());
	}

	[Fact]
	public void RevGameFillsFromTheRightAndScoresTheReversePrimer()
	{
		NewRound(false, true);
		StartGame("Rev Game");
		Play.Type("C");
		// The cursor starts in slot 19; typing C fills it and moves the cursor to slot 18.
		Assert.Contains(" _ [_] C \n", Play.Show());
		Play.Type("Clear");
		// The row fills right to left, so the primer is typed back to front.
		Play.TypeAll(new string(SequenceGenerator.reversePrimer.Reverse().ToArray()));
		Assert.Equal(100f, ScoreManager.revPercent);
		Play.Run(1.5f);
		Assert.Equal("Results", Play.Scene());
	}

	[Fact]
	public void TimerCountsPausesOnEscapeAndResumesOnNo()
	{
		NewRound(true, false);
		StartGame("Fwd Game");
		Play.Run(2.5f);
		Assert.Contains("Timer Text: 0:02", Play.Show());
		Play.Type("Escape");
		Assert.Contains("[Quit Popup: takes input]", Play.Show());
		Play.Run(2f);
		Assert.Contains("Timer Text: 0:02", Play.Show());
		// No is wired to also call ResumeTimer, so counting restarts.
		Play.Type("No");
		Play.Run(1f);
		Assert.Contains("Timer Text: 0:03", Play.Show());
	}

	[Fact]
	public void QuitPopupShowsOnQuitOrEscapeAndYesReturnsToTheMenu()
	{
		Play.Load("Choose Primer");
		Play.Run(1f);
		Play.Type("Quit");
		Play.Run(0.4f);
		Assert.Contains("[Quit Popup: takes input]", Play.Show());
		Assert.Equal("Green does not respond now.", Play.Type("Green"));
		Play.Type("No");
		Play.Run(0.4f);
		Assert.Contains("Buttons: Green  Red  Quit  (Yes)  (No)", Play.Show());
		Play.Type("Escape");
		Play.Type("Yes");
		Play.Run(0.4f);
		Assert.Equal("Main Menu", Play.Scene());
	}

	[Fact]
	public void TimerReturnsToTheMenuAtTenMinutesWithNothingRecorded()
	{
		NewRound(true, false);
		StartGame("Fwd Game");
		// A marker value: it stays -1 only if nothing is recorded when the time runs out.
		ScoreManager.fwdPercent = -1f;
		Play.Run(599f);
		Assert.Equal("Fwd Game", Play.Scene());
		Play.Run(2f);
		Assert.Equal("Main Menu", Play.Scene());
		Assert.Equal(-1f, ScoreManager.fwdPercent);
	}

	[Fact]
	public void AWrongLetterLowersTheScore()
	{
		NewRound(true, false);
		StartGame("Fwd Game");
		string primer = SequenceGenerator.forwardPrimer;
		// The first base is swapped for one that surely differs, so 19 of 20 are right: 19 / 20 =
		// 95%.
		Play.TypeAll((primer[0] == 'A' ? "T" : "A") + primer.Substring(1));
		Assert.Equal(95f, ScoreManager.fwdPercent);
	}

	[Fact]
	public void ForwardPrimerPairsWithTheReversePrimerBaseByBase()
	{
		NewRound(true, false);
		NewRound(true, false);
		// Maps each base through ATCG to TAGC, so A pairs with T and C with G.
		string pairs = new string(SequenceGenerator.reversePrimer.Select(b => "TAGC"["ATCG".IndexOf(b)]).ToArray());
		Assert.Equal(20, pairs.Length);
		Assert.Equal(pairs, SequenceGenerator.forwardPrimer);
	}
}
