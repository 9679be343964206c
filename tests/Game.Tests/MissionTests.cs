/*
 * Plays one mission per test by placing cars, setting velocities and entering triggers with host
 * commands. Each test checks what the AI scripts read and write: bearings, wheel torque and
 * steering, health, and the ten-second timers that end a mission. Distances appear on screen at
 * 0.8 of the placed offset.
 */
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
	static WheelCollider Wheel (string path)
	{
		return Find (path).GetComponent<WheelCollider> ();
	}

	[Fact]
	public void ShootingPoliceCarChasesFiresAndIsOutrunAfterTenSeconds ()
	{
		Mission (2);
		Run ("frames 1", "place Police 6 0 -6", "frames 12");
		// The police car sits at (6, 0, -6), so its bearing is atan2(-6, 6) = -45°, kept in 0..360
		// as 315.
		Assert.Equal (315, PoliceAI.angleNear, 3);
		Assert.Equal (-40, Wheel ("Police/WheelFL").steerAngle, 3);
		Assert.Equal (60, Wheel ("Police/WheelBL").motorTorque);
		Run ("place Police 0 0 -5", "wait 3");
		float lost = 100 - FireWeaponBot.currentHP;
		Assert.True (lost >= 3.5f);
		// Each hit costs 3.5, so the loss after three seconds is a whole number of hits, and at
		// least one.
		Assert.Equal (0, lost % 3.5f);
		// An offset of 5 shows as 4 m (5 × 0.8).
		Assert.Contains ("GUIText Distance \"Distance: 4 m / 300 m\"", Run ("screen"));
		// An offset of 400 shows as 320 m, over 300. The win comes only once ten seconds have
		// passed: 9.9 s is not enough, and 10.9 s is.
		Run ("place Police 0 0 -400", "frames 1", "wait 9.9");
		Assert.False (Distance.win);
		Run ("wait 1");
		Assert.True (Distance.win);
	}

	[Fact]
	public void SnowBotIsCaughtAfterTenSecondsCloseAndSlow ()
	{
		Mission (3);
		Run ("frames 1", "place Bot 0 0 8 90", "velocity Bot 0 0 5", "frames 2");
		// Speed is 3.6 times the velocity set: 5 gives 18, too fast to count as near, while 1
		// gives 3.6.
		Assert.Equal (18, BotControl.speed, 3);
		Assert.Equal (-40, Wheel ("Bot/WheelFL").steerAngle);
		Assert.False (DistanceSnow.near);
		Assert.Equal (70, Wheel ("Bot/WheelBL").motorTorque);
		Run ("velocity Bot 0 0 1", "frames 2");
		Assert.True (DistanceSnow.near);
		Run ("wait 9.9");
		Assert.False (DistanceSnow.win);
		Run ("wait 1");
		Assert.True (DistanceSnow.win);
		Assert.Equal (0, Wheel ("Bot/WheelBL").motorTorque);
	}

	[Fact]
	public void StoppingBesideAnyPoliceCarForTenSecondsFails ()
	{
		Mission (4);
		Run ("frames 1", "place Police3 0 0 -8", "velocity Player 0 0 10", "frames 2");
		Assert.Equal (8, PoliceBotAI3.distance, 3);
		Assert.False (DistanceSnow1.near);
		Run ("velocity Player 0 0 0", "frames 2");
		Assert.True (DistanceSnow1.near);
		Run ("wait 9.9");
		Assert.False (VehicleControl.fail);
		Run ("wait 1");
		Assert.True (VehicleControl.fail);
	}

	[Fact]
	public void TownBotDrivesTurnsFromCurbsAndBrakesInATurnZone ()
	{
		Mission (5);
		Run ("frames 2");
		Assert.Equal (80, Wheel ("Bot/WheelBL").motorTorque);
		Assert.Equal (0, Wheel ("Bot/WheelFL").steerAngle);
		Run ("place Curb -0.8 0 40", "frames 2");
		Assert.Equal (40, Wheel ("Bot/WheelFL").steerAngle);
		Run ("place Curb 0.8 0 40", "frames 2");
		Assert.Equal (-40, Wheel ("Bot/WheelFR").steerAngle);
		Run ("place Curb 30 0 0", "velocity Bot 0 0 25", "enter Bot Trigger3", "frames 2");
		Assert.True (TownOrientation2.collide3);
		// Entering the turn zone at velocity 25 reverses the rear torque to -200, and Trigger13
		// restores 80.
		Assert.Equal (-200, Wheel ("Bot/WheelBR").motorTorque);
		Run ("enter Bot Trigger13", "frames 2");
		Assert.Equal (80, Wheel ("Bot/WheelBR").motorTorque);
		AudioSource crashSound = Find ("Bot/LazerL").GetComponent<AudioSource> ();
		Run ("velocity Player 0 0 27", "frames 2", "enter Player Bot/Edge", "exit Player Bot/Edge", "frames 1");
		// The player at 27 against the bot at 25 gives a relative speed of 2, costing 0.3 (0.15
		// per unit), so health drops to 99.7. At 50 the relative speed is 25, costing 3.75, so
		// health drops to 95.95.
		Assert.Equal (99.7f, HealthM3.currentHP, 3);
		Assert.False (crashSound.isPlaying);
		Run ("velocity Player 0 0 50", "frames 2", "enter Player Bot/Edge", "frames 1");
		Assert.Equal (95.95f, HealthM3.currentHP, 3);
		Assert.False (VehicleControl.crash);
		Assert.True (crashSound.isPlaying);
	}

	[Fact]
	public void RammingPoliceCarDrivesAtThePlayerAndItsHitsEndTheMission ()
	{
		Mission (6);
		Run ("frames 2");
		Assert.Equal (100, Wheel ("Police/WheelBL").motorTorque);
		Run ("place Police 10 0 -10", "frames 2");
		Assert.Equal (315, PoliceBotMission3.angleNear, 3);
		Assert.Equal (-40, Wheel ("Police/WheelFL").steerAngle);
		Run ("velocity Player 0 0 10", "velocity Police 0 0 700", "frames 1", "enter Player Police/Edge");
		// A relative speed of 690 (700 - 10) would cost 103.5, more than the health left, and
		// health stops at 0.
		Assert.Equal (0, HealthM3.currentHP);
		Assert.True (VehicleControl.fail);
		Assert.Contains ("GUIText Fail \"FAIL!\"", Run ("frames 1", "screen"));
	}
}
