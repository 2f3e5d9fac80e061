/*
 * Checks the main menu and level selection: which level buttons unlock, and how they show their
 * number, sprite and saved stars. It also covers the loading bar when a level is chosen, the
 * panels and scene loads behind the menu buttons with their ad and analytics output, and which
 * level Next Level, Restart and Retry load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Counts the button's enabled star images, found as its children star1 to star3.
	/// </summary>
	static int Stars(Button button)
	{
		return Enumerable.Range(1, 3).Count(j => button.transform.FindChild("star" + j).GetComponent<Image>().enabled);
	}

	[Fact]
	public void TheFirstRunUnlocksLevelOneAndUnlockedButtonsShowNumberSpriteAndStars()
	{
		Run("Canvas LevelSelectionPanel");
		Assert.Equal(1, PlayerPrefs.GetInt("TotalLevelsUnlock"));
		// On a first run only level one's button is interactable.
		Assert.Equal(new[] { true, false }, Scenes.levelButtons.Take(2).Select(b => b.interactable));
		Assert.Equal("LevelOn", Scenes.levelButtons[0].image.sprite.name);
		Assert.Equal("1", TextOf("Text"));

		// Progress is written straight into the saved values, then the panel is reopened from Home
		// so the buttons are read again.
		PlayerPrefs.SetInt("TotalLevelsUnlock", 3);
		PlayerPrefs.SetInt("2_Star_", 2);
		Run("Canvas Home", "wait 0.1", "Canvas LevelSelectionPanel");
		Assert.Equal(3, PlayerPrefs.GetInt("TotalLevelsUnlock"));
		Assert.Equal(3, Scenes.levelButtons.Count(b => b.interactable));
		Assert.Equal("3", Scenes.levelButtons[2].transform.FindChild("Text").GetComponent<Text>().text);
		// Only level two has a saved star count, 2, so the first four buttons show 0, 2, 0 and 0
		// stars.
		Assert.Equal(new[] { 0, 2, 0, 0 }, Scenes.levelButtons.Take(4).Select(Stars));
	}

	[Fact]
	public void ChoosingALevelShowsTheLoadingBarSavesItAndLoadsThatLevel()
	{
		Run("Canvas LevelSelectionPanel", "LevelSelection LevelClicked 3", "wait 0.1");
		Assert.NotNull(Find("LoadingImage"));
		Assert.True(Find("LoadingBar").GetComponent<Image>().fillAmount > 0);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
		// At 0.1 s the loading screen is still up with a partly filled bar; 0.2 s more is enough
		// for GamePlay to load with level 3 alone.
		Run("wait 0.2");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotNull(Find("Level3"));
		Assert.Null(Find("Level1"));
		Assert.Equal("TARGET: 30$", TextOf("TargetText"));
	}

	[Fact]
	public void MenuButtonsOpenPanelsLoadScenesAndReportToTheAdService()
	{
		Run("Canvas Settings");
		Assert.NotNull(Find("SettingsPanel"));
		// The interstitial line and the analytics line must be printed one right after the other.
		Assert.Contains("Ad: second interstitial" + System.Environment.NewLine + "Analytics: Settings_UI", Output);
		Run("Canvas ExitPanel", "Canvas No", "wait 0.02");
		Assert.Null(Find("ExitPanel"));
		Run("Canvas MoreGamesBtn", "Canvas RateUsBtn");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.bus", Output);
		Enter(2);
		Run("Canvas Play", "wait 0.02");
		Assert.NotNull(Find("Level2"));
		Run("Canvas Home", "wait 0.02");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("Analytics: MainMenu_UI", Output);
		Run("Canvas ExitPanel", "Canvas Yes");
		Assert.True(Host.Quit);
	}

	// The countdown of the level that loads runs.
	static void AssertRunning(int level)
	{
		Assert.NotNull(Find("Level" + level));
		Assert.NotNull(Find("Indicator1"));
		float left = Object.FindObjectOfType<checkPoint>().timer;
		Run("wait 0.5");
		// Half a second must take more than 0.4 off the timer, so the countdown runs at close to
		// full speed and is not left slowed by a pause.
		Assert.True(Object.FindObjectOfType<checkPoint>().timer < left - 0.4f);
	}

	[Fact]
	public void NextLevelRestartAndRetryLoadTheRightLevelWithItsCountdownRunning()
	{
		checkPoint bus = Enter(1);
		Cross(bus, "Pick1");
		Cross(bus, "Drop1");
		// Next Level is pressed while paused, so loading level 2 must also bring time back to full
		// speed.
		Run("wait 4.2", "Canvas Pause", "Canvas NextLevel", "wait 0.1");
		AssertRunning(2);
		Run("Canvas Restart", "wait 0.1");
		AssertRunning(1);
		// A timer of zero forces a loss, which puts Retry on screen.
		Object.FindObjectOfType<checkPoint>().timer = 0;
		Run("wait 0.1", "Canvas Retry", "wait 0.1");
		AssertRunning(1);

		PlayerPrefs.SetInt("TotalLevelsUnlock", 3);
		bus = Enter(1);
		// A target of zero completes the level without driving. Next Level must still load level 2
		// even with level 3 unlocked.
		bus.targetMoney = 0;
		Run("wait 3.1", "Canvas NextLevel", "wait 0.1");
		AssertRunning(2);
	}
}
