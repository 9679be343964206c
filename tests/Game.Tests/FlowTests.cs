/*
 * Runs the game's flow around a mission: the pause menu, a win and the unlock it saves, the police
 * lights, the ad banner and the touch buttons. Each test types host commands into the reset game
 * Play gives. It checks what the host printed, such as which scene loaded, as well as the static
 * fields the scripts share.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FlowTests : Play
{
	[Fact]
	public void PauseFreezesTheGameAndItsMenuResumesRestartsOrLeaves ()
	{
		Mission (3);
		Run ("touch 1 1210 58", "frames 1", "lift 1", "frames 1");
		Assert.True (Pause.pause);
		Assert.Equal (0, Time.timeScale);
		Assert.False (Find ("Music").audio.isPlaying);
		float time = Time.time;
		Assert.Contains ("butRestart", Run ("frames 10", "screen"));
		// While paused, ten frames leave Time.time where it was.
		Assert.Equal (time, Time.time);
		Run ("click 640 249");
		Assert.False (Find ("Pause").GetComponent<Pause> ().music);
		Run ("click 640 249");
		Assert.True (Find ("Pause").GetComponent<Pause> ().music);
		Run ("click 640 125", "frames 1");
		Assert.False (Pause.pause);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Find ("Music").audio.isPlaying);
		Run ("touch 1 1210 58", "frames 1", "lift 1");
		// These values are set just before the restart, so the checks after it show that the
		// restart puts them back: field to 1 and bullet to 80.
		VehicleControl.field = 5;
		FireWeapon.bullet = 10;
		// Restarting reloads scene 6, which Play.Mission loads for level 3 (3 + 3).
		Assert.Contains ("scene 6 loaded", Run ("click 640 373"));
		Assert.Equal (1, VehicleControl.field);
		Assert.Equal (80, FireWeapon.bullet);
		Assert.False (Pause.pause);
		Assert.Equal (1, Time.timeScale);
		Run ("touch 1 1210 58", "frames 1", "lift 1");
		Assert.Contains ("scene 0 loaded", Run ("click 640 621"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void WinningOnlyRaisesTheSavedUnlockAndReturnsToTheMenu ()
	{
		Menu.policeEccess = 3;
		Mission (1);
		Run ("place Gangster 0 0 7", "touch 1 1178 353", "frames 90");
		Assert.Contains ("GUIText Win \"MISSION COMPLETED!\"", Run ("screen"));
		// The unlock was already 3 before mission 1 was won, and it stays at 3.
		Assert.Equal (3, Menu.policeEccess);
		Assert.Contains ("pEccess=3", File.ReadAllText (PlayerPrefs.path));
		Assert.Contains ("scene 1 loaded", Run ("lift 1", "wait 5"));
		Assert.False (FireWeapon.explosion);
		// The value is dropped to 1 before the host starts again, so the 3 read back after the
		// restart can only come from the saved file.
		Menu.policeEccess = 1;
		PlayerPrefs.path = PlayerPrefs.path;
		Program.Start (output).Run ("frames 1");
		Assert.Equal (3, Menu.policeEccess);
	}

	[Fact]
	public void PoliceLightsFollowBrakesAndFlash ()
	{
		Mission (2);
		Run ("place Police 0 0 -6", "touch 1 1000 600", "frames 2");
		Assert.Equal (8, Find ("Player/Spotlight").GetComponent<Light> ().intensity);
		Assert.True (BotControl.stopLight);
		Assert.Equal (8, Find ("Police/SpotlightBot").GetComponent<Light> ().intensity);
		Light red = Find ("Police/Redlight").GetComponent<Light> ();
		Light blue = Find ("Police/Bluelight").GetComponent<Light> ();
		Run ("wait 0.4");
		Assert.Equal (8, red.intensity + blue.intensity);
		float wasRed = red.intensity;
		Run ("wait 0.4");
		Assert.Equal (8 - wasRed, red.intensity);
		Assert.Equal (wasRed, blue.intensity);
		Run ("lift 1", "frames 2");
		Assert.Equal (0, Find ("Player/Spotlight").GetComponent<Light> ().intensity);
	}

	[Fact]
	public void BannerShowsOnceTheAdSdkIsInitialisedThenHides ()
	{
		TextWriter console = Console.Out;
		StringWriter ads = new StringWriter ();
		// The banner's messages go to the console, so it is captured here and put back in the
		// finally block, even if an assert fails.
		Console.SetOut (ads);
		try {
			Engine.LoadScene (0);
			Run ("frames 1");
			Assert.Contains ("ad shown: 8", ads.ToString ());
			// Stopped and run again, only the new loop hides the banner, 20 s after it starts.
			ShowBanner banner = Find ("Banner").GetComponent<ShowBanner> ();
			Run ("wait 5");
			banner.Stop ();
			banner.Run ();
			// The first loop would have reached 21 s here (5 + 16), but the new loop has run only
			// 16 s, so nothing is hidden. Five more seconds bring the new loop to 21 s, past 20,
			// and the banner hides.
			Run ("wait 16");
			Assert.DoesNotContain ("ad hidden: 8", ads.ToString ());
			Run ("wait 5");
			Assert.Contains ("ad hidden: 8", ads.ToString ());
		} finally {
			Console.SetOut (console);
		}
	}

	[Fact]
	public void TouchButtonIsPressedOnlyWhileHeldInsideItsArea ()
	{
		Mission (3);
		Button accel = Find ("AccelButton").GetComponent<Button> ();
		Run ("touch 1 1178 569", "frames 1");
		Assert.True (accel.IsPressed ());
		Assert.Contains ("AccelButtonPressed", Run ("screen"));
		Run ("touch 1 1178 151", "frames 1");
		// Moving the same held touch to another point releases the button, even though the touch
		// is never lifted.
		Assert.False (accel.IsPressed ());
		Run ("touch 1 1178 569", "frames 1", "lift 1");
		Assert.False (accel.IsDownPressed ());
	}
}
