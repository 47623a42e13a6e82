/*
 * Tests drive the Results scene by setting static ScoreManager round values and loading it through
 * the Play harness, then check the spoken message, the totals, confetti, the PlayerPrefs best
 * records and the Finish route to the main menu.
 */
using UnityEngine;
using Xunit;

public class ResultsTests
{
	/// <summary>
	/// Sets all four static inputs before each load, so values left over from an earlier test never
	/// leak in.
	/// </summary>
	static string Results(float fwdPercent, float revPercent, float fwdTime, float revTime)
	{
		ScoreManager.fwdPercent = fwdPercent;
		ScoreManager.revPercent = revPercent;
		ScoreManager.fwdTime = fwdTime;
		ScoreManager.revTime = revTime;
		return Play.Load("Results");
	}

	[Fact]
	public void ResultsShowBothRoundsStoreTheBestAndFinishToTheMenu()
	{
		PlayerPrefs.DeleteAll();
		ScoreManager.fwdTimeText = "0:20";
		ScoreManager.revTimeText = "0:15";
		string screen = Results(100f, 100f, 20.5f, 15.2f);
		Assert.Contains("Speech: Congratulations 100%! Keep this up", screen);
		// 20.5 plus 15.2 shows as 0:35, consistent with whole seconds being summed.
		Assert.Contains("Forward: 100%\nReverse: 100%\nOverall: 100%\nForward Time: 0:20\nReverse Time: 0:15\nOverall Time: 0:35\nConfetti: on", screen);
		Assert.Contains("Sound: Confetti", Play.Output);
		Assert.Equal(100f, PlayerPrefs.GetFloat("Best Percentage"));
		Assert.Equal("0:35", PlayerPrefs.GetString("Best Time"));
		Play.Type("Finish");
		Play.Run(0.4f);
		Assert.Equal("Main Menu", Play.Scene());
	}

	[Fact]
	public void OverallPercentageRoundsToAWholePercent()
	{
		// (95 + 100) / 2 = 97.5, shown as 98.
		Assert.Contains("Overall: 98%", Results(95f, 100f, 10f, 10f));
	}

	[Fact]
	public void OverallTimeCarriesPastFiftyNineSeconds()
	{
		// 45 + 30 whole seconds = 75, shown as 1:15, not the 1:16 of 76.1.
		Assert.Contains("Overall Time: 1:15", Results(100f, 100f, 45.9f, 30.2f));
	}

	[Theory]
	[InlineData(100f, 20.9f, "Congratulations 100%! Keep this up")]
	[InlineData(100f, 21f, "Congratulations 100%! Focus more next time")]
	[InlineData(100f, 30f, "Congratulations 100%! Focus more next time")]
	[InlineData(85f, 10f, "Great job.")]
	[InlineData(80f, 10f, "Try again!")]
	public void MessageFollowsScoreAndSpeed(float percent, float time, string message)
	{
		Assert.Contains("Speech: " + message, Results(percent, percent, time, time));
	}

	[Fact]
	public void BestRecordsOnlyImprove()
	{
		PlayerPrefs.DeleteAll();
		Assert.Contains("Confetti: off", Results(90f, 90f, 10f, 10f));
		Results(80f, 80f, 10f, 10f);
		Assert.Equal(90f, PlayerPrefs.GetFloat("Best Percentage"));
		// Best Time stays empty after two runs below 100%.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("Best Time"));
		Results(100f, 100f, 20f, 20f);
		// A slower 100% run (50 seconds) keeps 0:40.
		Results(100f, 100f, 25f, 25f);
		Assert.Equal("0:40", PlayerPrefs.GetString("Best Time"));
		Results(100f, 100f, 15f, 15f);
		Assert.Equal("0:30", PlayerPrefs.GetString("Best Time"));
	}
}
