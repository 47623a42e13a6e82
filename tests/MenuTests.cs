/*
 * Checks the menu-side screens: buttons load their scenes after a delay, Escape quits or moves the
 * Android task back, and links, store pages and stored records show up on the console or screen.
 * Application.platform and the quitting event are static, so each test that changes them restores
 * them in a finally block.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuButtonsOpenTheirScreensAfterTheButtonDelay()
	{
		Play.Load("Main Menu");
		Play.Type("HowToPlay");
		// Once one button is clicked, the others do not respond while its load is pending.
		Assert.Equal("Credits does not respond now.", Play.Type("Credits"));
		Play.Run(0.1f);
		Assert.Equal("Main Menu", Play.Scene());
		// 0.1 plus 0.2 seconds of frames is when the scene changes.
		Play.Run(0.2f);
		Assert.Equal("How To Play", Play.Scene());
		foreach (string[] link in new[] { new[] { "Play", "Choose Primer" }, new[] { "HighScores", "High Scores" }, new[] { "About", "About" }, new[] { "Credits", "Credits" } })
		{
			Play.Load("Main Menu");
			Play.Type(link[0]);
			Play.Run(0.4f);
			Assert.Equal(link[1], Play.Scene());
		}
	}

	[Fact]
	public void EscapeOnTheMenuQuitsOrOnAndroidMovesTheTaskBack()
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		// The static event would outlive this test, so the handler is removed in finally.
		Application.quitting += onQuit;
		try
		{
			Play.Load("Main Menu");
			Play.Type("Escape");
			Assert.True(quit);
			quit = false;
			Application.platform = RuntimePlatform.Android;
			Play.Type("Escape");
			Assert.False(quit);
			// Output holds everything written since the last Load.
			Assert.Contains("Android: currentActivity.moveTaskToBack(True)", Play.Output);
		}
		finally
		{
			Application.quitting -= onQuit;
			// Later tests expect the default platform.
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	[Fact]
	public void MenuReturnsAfterTheDelayAndEscapeAtOnce()
	{
		Play.Load("Credits");
		Play.Type("Menu");
		Play.Run(0.2f);
		Assert.Equal("Credits", Play.Scene());
		Play.Run(0.2f);
		Assert.Equal("Main Menu", Play.Scene());
		Play.Load("How To Play");
		Play.Type("Escape");
		Assert.Equal("Main Menu", Play.Scene());
	}

	[Fact]
	public void DownloadOpensTheStoreOfThePlatform()
	{
		Play.Load("About");
		Play.Type("Download");
		Play.Run(0.4f);
		Assert.Contains("Open URL: https://itunes.apple.com/", Play.Output);
		Application.platform = RuntimePlatform.Android;
		try
		{
			Play.Type("Download");
			Play.Run(0.4f);
			Assert.Contains("Open URL: https://play.google.com/store/", Play.Output);
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	[Fact]
	public void EmailOpensTheMailLink()
	{
		Play.Load("Credits");
		Play.Type("Email");
		Play.Run(0.4f);
		Assert.Contains("Open URL: mailto:app-support@university.example", Play.Output);
	}

	[Fact]
	public void HighScoresShowTheStoredRecordsOrNotYet()
	{
		// Clears the file too, so records from earlier runs do not show.
		PlayerPrefs.DeleteAll();
		Assert.Contains("Fastest 100% Time:\nYou haven't scored 100% yet", Play.Load("High Scores"));
		// Stored directly, as a finished game would store them, so the screen reads them back.
		PlayerPrefs.SetFloat("Best Percentage", 95f);
		PlayerPrefs.SetString("Best Time", "0:38");
		string screen = Play.Load("High Scores");
		Assert.Contains("Best Overall Percentage:\n95%", screen);
		Assert.Contains("Fastest 100% Time:\n0:38", screen);
	}
}
