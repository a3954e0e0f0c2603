/*
 * Drives the title, level and gun menus through text commands to Shell and checks what each one
 * draws, loads, plays and stores. Stored preferences carry over between scenes and tests, so each
 * test clears them or sets them before it starts a menu. Tests read the screen with "show" and the
 * scene's objects with "objects". The 800-pixel screen is the default that ShowOnAWiderScreen
 * changes and then puts back.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The title, level menu and gun menu, as the example runs them.
public class MenuTests
{
	/// <summary>
	/// Sets the width to 1024 for one frame and one capture, then restores 800, because other
	/// checks expect 800-wide drawing.
	/// </summary>
	static string ShowOnAWiderScreen()
	{
		Screen.width = 1024;
		Engine.Frame();
		string screen = Shell.Run("show");
		Screen.width = 800;
		return screen;
	}

	[Fact]
	public void TitleOpensTheStoreAsksBeforeQuittingAndPlays()
	{
		Assert.Contains("StartApp: ad shown", Shell.Start("Menu"));
		Assert.Contains("DrawTexture 0,0,800,480 background", Shell.Run("show"));
		Assert.Contains("open URL", Shell.Run("click more"));
		Assert.Contains("open URL", Shell.Run("click setting"));
		// Escape opens the exit dialog. The dialog replaces the setting button until "no" closes
		// it.
		Shell.Run("key Escape");
		string dialog = Shell.Run("show");
		Assert.Contains("exit dialog", dialog);
		Assert.DoesNotContain("setting", dialog);
		Shell.Run("click no");
		Assert.Contains("setting", Shell.Run("show"));
		Shell.Run("key Escape");
		Assert.Contains("quit", Shell.Run("click yes"));
		Shell.Start("Menu");
		Assert.Contains("loaded scene 1 \"LevelMenu\"", Shell.Run("click play"));
	}

	[Fact]
	public void LevelMenuStartsAtTheUnlockedLevelAndPlaysOnlyUnlockedOnes()
	{
		// Clears stored progress so the unlock level set next is the only one in effect.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("unlockLevel", 2);
		Shell.Start("LevelMenu");
		Assert.Contains("level 2", Shell.Run("show"));
		// Level 3 is past unlock level 2, so it is locked and has no play button.
		Shell.Run("click next");
		Assert.Contains("audio click", Shell.Run("objects"));
		Assert.Contains("lock", Shell.Run("show"));
		Assert.Equal("no button \"play\" on the screen", Shell.Run("click play"));
		Shell.Run("click previous");
		// Going back to level 2 and playing loads scene 3 and saves selectedLevel=2 to the
		// preferences file.
		Assert.Contains("loaded scene 3 \"Scene 2\"", Shell.Run("click play"));
		Assert.Contains("selectedLevel=2", File.ReadAllText("PlayerPrefs.txt"));
		// With sound off, the same click makes no audio object.
		PlayerPrefs.SetString("SoundOn", "False");
		Shell.Start("LevelMenu");
		Shell.Run("click previous");
		Assert.DoesNotContain("audio", Shell.Run("objects"));
		Assert.Contains("loaded scene 0", Shell.Run("click home"));
		Shell.Start("LevelMenu");
		Assert.Contains("loaded scene 0", Shell.Run("key Escape"));
		// At unlock level 6, the wider screen still shows level 5 with its play button.
		PlayerPrefs.SetInt("unlockLevel", 6);
		Shell.Start("LevelMenu");
		string screen = ShowOnAWiderScreen();
		Assert.Contains("DrawTexture 0,0,1024,480 level menu background", screen);
		Assert.Contains("level 5", screen);
		Assert.Contains("play", screen);
	}

	[Fact]
	public void GunMenuShowsTheLevelsGunAndPlaysItsScene()
	{
		PlayerPrefs.DeleteAll();
		Shell.Start("GunMenu");
		Assert.Contains("gun menu background", Shell.Run("show"));
		// With no stored progress, Gun 1 is the only gun shown, spawned at (0, 0, 3).
		Assert.Contains("Gun 1(Clone) [Untagged] (0.0, 0.0, 3.0)", Shell.Run("objects"));
		Shell.Run("click next");
		string objects = Shell.Run("objects");
		Assert.Contains("Gun 2(Clone)", objects);
		// Switching guns destroys the previous gun's clone.
		Assert.DoesNotContain("Gun 1(Clone)", objects);
		Assert.Contains("lock", Shell.Run("show"));
		Assert.StartsWith("no button", Shell.Run("click play"));
		Shell.Run("click previous");
		Assert.Contains("loaded scene 6 \"Ancient_Egypt\"", Shell.Run("click play"));
		// Playing the first gun loads scene 6 and stores selectedLevel 1.
		Assert.Equal(1, PlayerPrefs.GetInt("selectedLevel", 0));
		Shell.Start("GunMenu");
		Assert.Contains("loaded scene 0", Shell.Run("click home"));
		// At unlock level 5, the menu opens on Gun 4.
		PlayerPrefs.SetInt("unlockLevel", 5);
		Shell.Start("GunMenu");
		string screen = ShowOnAWiderScreen();
		Assert.Contains("DrawTexture 0,0,1024,480 gun menu background", screen);
		Assert.Contains("play", screen);
		Assert.Contains("Gun 4(Clone)", Shell.Run("objects"));
	}
}
