/*
 * Checks the three menu scenes and the loading scene: the mode switch, the saved unlocks, which
 * missions can be opened and which scene each button loads. Scene numbers follow the pattern the
 * tests show: 0 is the main menu, 1 and 2 are the police and gangster menus, 3 is loading, and a
 * mission is its level plus 3.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuSwitchesModeAndOpensThatModesMissions ()
	{
		Assert.Contains ("texPolice", Run ("frames 1", "screen"));
		Run ("click 1024 288");
		Assert.Equal (2, Menu.type);
		Assert.True (Find ("Car").activeSelf);
		Assert.False (Find ("Police").activeSelf);
		string screen = Run ("frames 1", "screen");
		Assert.Contains ("texGangster", screen);
		Assert.Contains ("Gangster missions", screen);
		Assert.Contains ("scene 2 loaded", Run ("click 1088 626"));
		// The first click returns to the main menu (scene 0) and the second picks the other mode.
		Run ("click 640 612", "click 256 288");
		Assert.Equal (1, Menu.type);
		Assert.Contains ("scene 1 loaded", Run ("click 1088 626"));
	}

	[Fact]
	public void MainMenuReadsSavedProgressAndExits ()
	{
		File.WriteAllLines (PlayerPrefs.path, new string[] { "pEccess=3", "gEccess=2" });
		PlayerPrefs.path = PlayerPrefs.path;
		Engine.LoadScene (0);
		Run ("frames 1");
		Assert.Equal (3, Menu.policeEccess);
		Assert.Equal (2, Menu.gangsterEccess);
		Assert.Contains ("game quit", Run ("click 192 648"));
	}

	[Fact]
	public void PoliceMenuOpensOnlyUnlockedMissions ()
	{
		Engine.LoadScene (1);
		string screen = Run ("frames 1", "screen");
		// With progress deleted by Play, two police missions show a lock, and clicking them loads
		// nothing.
		Assert.Equal (2, Count (screen, "texLock"));
		Assert.DoesNotContain ("scene", Run ("click 640 216", "click 1049 216"));
		Menu.policeEccess = 2;
		Assert.Equal (1, Count (Run ("frames 1", "screen"), "texLock"));
		Assert.Contains ("scene 3 loaded", Run ("click 640 216"));
		Assert.Equal (3, BotControl.lvl);
		// Scene 3 loads the mission for level 3 after two frames: 3 + 3 = 6.
		Assert.Contains ("scene 6 loaded", Run ("frames 2"));
	}

	[Fact]
	public void GangsterMenuMissionsAreLevelsFourTwoAndSix ()
	{
		Engine.LoadScene (2);
		Menu.gangsterEccess = 3;
		string screen = Run ("frames 1", "screen");
		Assert.DoesNotContain ("texLock", screen);
		Run ("click 230 216");
		Assert.Equal (4, BotControl.lvl);
		// Each click loads another scene, so the menu is loaded again before the next button is
		// tried.
		Engine.LoadScene (2);
		Run ("click 640 216");
		Assert.Equal (2, BotControl.lvl);
		Engine.LoadScene (2);
		Run ("click 1049 216");
		Assert.Equal (6, BotControl.lvl);
		Engine.LoadScene (2);
		Assert.Contains ("scene 0 loaded", Run ("click 640 612"));
	}

	[Fact]
	public void LoadingSceneLoadsTheMissionOfLvl ()
	{
		BotControl.lvl = 5;
		Engine.LoadScene (3);
		Assert.Contains ("scene 8 loaded", Run ("frames 1"));
	}

	static int Count (string text, string word)
	{
		// Counts occurrences as pieces minus one: "a texLock b texLock" splits into three pieces,
		// giving 2, and text without the word gives 0.
		return text.Split (word).Length - 1;
	}
}
