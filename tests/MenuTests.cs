/*
 * Drives the menu scenes through the Host command lines inherited from Play. It checks the results
 * on the loaded level name, the quit and URL flags, PlayerPrefs keys, and which canvases and
 * buttons are enabled. Each test starts from the state Play's constructor resets, so keys such as
 * APK3D_1 begin unset. The steps inside one test build on each other in order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Each GUI.shown entry holds a control kind at index 0 and its label at index 1; this returns
	/// the button labels in the order they were shown.
	/// </summary>
	static string[] Buttons()
	{
		return GUI.shown.Where(s => s[0] == "button").Select(s => s[1]).ToArray();
	}

	[Fact]
	public void MainMenuPlayLoadsTheNextSceneAndExitQuits()
	{
		Run("load MainMenu", "click Play");
		Assert.Equal("Level 1", Application.loadedLevelName);
		Run("load MainMenu", "click Exit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MainMenuLoadFallsBackToLevelOneAndOtherwiseLoadsTheSavedLevel()
	{
		// With APK3D_1 unset, Load falls back to Level 1; once the key holds a scene name, Load
		// opens that scene instead.
		Run("load MainMenu", "click Load");
		Assert.Equal("Level 1", Application.loadedLevelName);
		PlayerPrefs.SetString("APK3D_1", "Missions");
		Run("load MainMenu", "click Load");
		Assert.Equal("Missions", Application.loadedLevelName);
	}

	[Fact]
	public void ChooseLevelListsTheLevelsThatWereStartedAndLoadsTheOneClicked()
	{
		// No level has been recorded yet, so the list holds only Return.
		Run("load MainMenu", "click \"Choose Level\"");
		Assert.Equal(new[] { "Return" }, Buttons());
		// Loading Level 1 twice still leaves a single "Level 1;" entry in APK3D_1_lvls, and
		// APK3D_1 holds the last level loaded.
		Run("load \"Level 1\" M1", "load \"Level 1\" M1", "load MainMenu");
		Assert.Equal("Level 1", PlayerPrefs.GetString("APK3D_1"));
		Assert.Equal("Level 1;", PlayerPrefs.GetString("APK3D_1_lvls"));
		Run("click \"Choose Level\"");
		Assert.Equal(new[] { "Level 1", "Return" }, Buttons());
		Run("click Return");
		// Return goes back to the main list, which includes Credits.
		Assert.Contains("Credits", Buttons());
		Run("click \"Choose Level\"", "click \"Level 1\"");
		Assert.Equal("Level 1", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsBreakLinesAtDollarSigns()
	{
		Run("load MainMenu", "click Credits");
		// In the expected text every line, the last one included, ends in a newline.
		Assert.Contains(GUI.shown, s => s[0] == "textarea" && s[1] == "Made by the studio\nCode and art\nThanks for playing\n");
	}

	[Fact]
	public void OpeningTheMenuResetsScoreAndAdsHidesTheDialogsAndLocksRate()
	{
		PlayerPrefs.SetInt("Score", 40);
		PlayerPrefs.SetInt("ads", 0);
		// After the Menu load, ratebtn is disabled, so this click leaves ratewind closed. The load
		// also clears Score and sets ads to 1.
		Run("load Menu", "click ratebtn");
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
		Assert.False(Get<Canvas>("exitwind").enabled);
		Assert.False(Get<Canvas>("ratewind").enabled);
		Assert.False(Get<Button>("ratebtn").enabled);
	}

	[Fact]
	public void ExitDialogLocksTheButtonsNoUnlocksThemYesStopsTimeAndQuits()
	{
		// There is no load step here: the scene Host.Start opens already holds these buttons, and
		// loadedLevelName reads Menu.
		Run("click exitbtn");
		Assert.True(Get<Canvas>("exitwind").enabled);
		Assert.False(Get<Button>("playbtn").enabled);
		Assert.Equal("click", Get<AudioSource>("mainmenu").lastOneShot.name);
		// playbtn is disabled while the exit dialog is open, so this click leaves the scene at
		// Menu.
		Run("click playbtn");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("click no");
		Assert.False(Get<Canvas>("exitwind").enabled);
		Assert.True(Get<Button>("playbtn").enabled && Get<Button>("ratebtn").enabled);
		Run("click exitbtn", "click yes");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RateDialogOpensTheStorePageAndLaterGoesOnToTheExitDialog()
	{
		// Choosing a steering option re-enables the locked buttons, so tilt is clicked first to
		// let ratebtn open its dialog.
		Run("click tilt", "click ratebtn");
		Assert.True(Get<Canvas>("ratewind").enabled);
		Assert.False(Get<Button>("morebtn").enabled);
		Run("click rate");
		Assert.Equal("market://details?id=" + allAds.PACKAGE_NAME, Application.openedURL);
		// Later closes the rate dialog and opens the exit dialog in its place, with playbtn locked
		// as in the exit test.
		Run("click later");
		Assert.False(Get<Canvas>("ratewind").enabled);
		Assert.True(Get<Canvas>("exitwind").enabled);
		Assert.False(Get<Button>("playbtn").enabled);
	}

	[Fact]
	public void LinksScenesAndSteeringOptions()
	{
		Run("click morebtn");
		Assert.Equal(allAds.MORE_APPS_URL, Application.openedURL);
		Run("click facebook");
		Assert.StartsWith("https://www.facebook.com/", Application.openedURL);
		// Settings locks exitbtn until a steering option is picked. Steer and tilt each store
		// their name in optSteering and unlock the buttons.
		Run("click settings");
		Assert.False(Get<Button>("exitbtn").enabled);
		Run("click steer");
		Assert.Equal("Steer", PlayerPrefs.GetString("optSteering"));
		Assert.True(Get<Button>("exitbtn").enabled && Get<Button>("ratebtn").enabled);
		Run("click settings", "click tilt");
		Assert.Equal("Tilt", PlayerPrefs.GetString("optSteering"));
		Assert.True(Get<Button>("playbtn").enabled);
		// With playbtn enabled after the tilt choice, it loads InAppPurchase.
		Run("click playbtn");
		Assert.Equal("InAppPurchase", Application.loadedLevelName);
		// Menu is loaded again because the previous click left that scene; back, in the exit
		// dialog, then reloads Menu and closes the dialog.
		Run("load Menu", "click exitbtn", "click back");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(Get<Canvas>("exitwind").enabled);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesAndSwapsItsSprite()
	{
		// Each click flips AudioListener.volume between 0 and 1 and shows the matching sprite on
		// the button image.
		Run("click volumeBtn");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("off", Get<Image>("volumeBtn").sprite.name);
		Run("click volumeBtn");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("on", Get<Image>("volumeBtn").sprite.name);
	}

	[Fact]
	public void GameOverLoopsItsMusicAndBothButtonsLoadTheMenuSceneOfLevelManager()
	{
		// Level 1 is loaded before GameOver so the buttons are checked after a level has run. Both
		// buttons lead to Menu.
		Run("load \"Level 1\" M1", "load GameOver");
		AudioSource music = Get<AudioSource>("GameOver");
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("game over music", music.clip.name);
		Run("click \"Try Again\"");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("load GameOver", "click \"Main Menu\"");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
