/*
 * Checks the rules behind the AI and mission scripts with exact numbers: bearing wrap-around, each
 * car's own wheel values, trigger flags, the distance countdown and edge-hit damage. Cars are
 * placed with a position and heading. The expected values are worked out from the AI's static
 * fields, so any change to those formulas shows up here.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	static WheelCollider Wheel (string path)
	{
		return Find (path).GetComponent<WheelCollider> ();
	}

	[Fact]
	public void PoliceBearingWrapsAtNorthAndSteersTheShorterWay ()
	{
		Mission (2);
		// Player ahead and a little left of a car heading 5: a short left turn, fine wheel angle.
		Run ("place Police 1 0 -10 5", "frames 12");
		// The offset of one across and ten ahead lies atan(1/10) = 5.711° left, read as 360 -
		// 5.711. The wheel angle is 0.1, and a steer of -1 gives -1 × 0.1 × 40 = -4.
		Assert.Equal (354.289, PoliceAI.angleNear, 3);
		Assert.Equal (0.1f, PoliceAI.wheelAng);
		Assert.Equal (-4, Wheel ("Police/WheelFR").steerAngle, 3);
		// Mirrored across the seam: a short right turn.
		Run ("place Police -1 0 -10 355", "frames 22");
		// Mirrored, the bearing is +5.711, and a steer of +1 gives 4.
		Assert.Equal (5.711, PoliceAI.angleNear, 3);
		Assert.Equal (4, Wheel ("Police/WheelFR").steerAngle, 3);
		Run ("place Police 0 0 -10 350", "frames 1");
		// A bearing straight ahead reads 360, not 0, and a car heading 350 steers +1 toward it.
		Assert.Equal (360, PoliceAI.angleNear);
		Assert.Equal (1, PoliceAI.steer);
	}

	[Fact]
	public void EachLvl4PoliceCarDrivesItsOwnWheelsFromItsOwnAI ()
	{
		Mission (4);
		Run ("place Police2 3 0 -25 330", "place Police3 -3 0 -35 20", "velocity Police1 0 0 60", "velocity Police2 0 0 5", "velocity Police3 0 0 10", "frames 6");
		// Each speed is 3.6 times the z velocity set: 60, 5 and 10 give 216, 18 and 36.
		Assert.Equal (216, BotControl.speed, 3);
		Assert.Equal (18, BotControl2.speed, 3);
		Assert.Equal (36, BotControl3.speed, 3);
		float[] torques = { PoliceBotAI1.accel * PoliceBotAI1.torque, PoliceBotAI2.accel * PoliceBotAI2.torque, PoliceBotAI3.accel * PoliceBotAI3.torque };
		// Each front wheel's angle is steer × wheelAng × 40, the same product the checks below
		// expect on both front wheels of each car.
		float[] steers = { PoliceBotAI1.steer * PoliceBotAI1.wheelAng * 40, PoliceBotAI2.steer * PoliceBotAI2.wheelAng * 40, PoliceBotAI3.steer * PoliceBotAI3.wheelAng * 40 };
		Assert.Equal (new float[] { -90, 80, 95 }, torques);
		Assert.Equal (new float[] { 0, 1, -1 }, new float[] { PoliceBotAI1.steer, PoliceBotAI2.steer, PoliceBotAI3.steer });
		Assert.NotEqual (PoliceBotAI2.wheelAng, PoliceBotAI3.wheelAng);
		for (int i = 0; i < 3; i++) {
			string car = "Police" + (i + 1) + "/Wheel";
			Assert.Equal (torques [i], Wheel (car + "BL").motorTorque);
			Assert.Equal (torques [i], Wheel (car + "BR").motorTorque);
			Assert.Equal (steers [i], Wheel (car + "FL").steerAngle, 3);
			Assert.Equal (steers [i], Wheel (car + "FR").steerAngle, 3);
		}
	}

	[Fact]
	public void PoliceCarsSteerToTheirHeadingAndKeepTheReverseTurnFarFromThePlayer ()
	{
		Mission (4);
		Run ("frames 1", "place Police3 -3 0 -35 90", "frames 2");
		Assert.Equal (-1, PoliceBotAI3.steer);
		Run ("place Police2 3 0 -25 180", "enter Police2 Trigger4", "enter Player Trigger19", "enter Curb Police2/TouchL", "enter Curb Police2/CubeL", "frames 2");
		Assert.True (OnTriggerSnow.back2);
		Assert.Equal (1, PoliceBotAI2.steer);
	}

	[Fact]
	public void SnowZoneTagPicksTheFlagSetAndExitClearsIt ()
	{
		Mission (4);
		Run ("frames 1", "enter Police2/TouchL Curb", "enter Police2/CubeR Curb");
		// Which flag rises depends on the part of the car that touches the curb.
		Assert.Equal ("right2 backL2", Raised ());
		Run ("exit Police2/TouchL Curb", "enter Police1/TouchBL Curb", "enter Police3/CubeL Curb");
		Assert.Equal ("frontL right2 left3", Raised ());
		Run ("exit Police2/CubeR Curb", "exit Police1/TouchBL Curb", "exit Police3/CubeL Curb");
		Assert.Equal ("", Raised ());
	}

	static string Raised ()
	{
		// Names of the public static fields of OnTriggerSnow that are true, joined by spaces; the
		// result is "" when none are true.
		return string.Join (" ", typeof(OnTriggerSnow).GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => (bool)f.GetValue (null)).Select (f => f.Name));
	}

	[Fact]
	public void DistanceCountdownRestartsWhenThePoliceCarComesBackUnder300m ()
	{
		Mission (2);
		Run ("place Police 0 0 -375", "frames 1", "wait 5");
		Assert.True (Distance.breakChase);
		// An offset of 375 shows as exactly 300, which is not under 300, so the chase counts as
		// broken and the countdown runs.
		Assert.Equal (6, Distance.sec);
		// 374 m is 299.2 m on the display: under 300.
		Assert.Contains ("\"Distance: 299 m / 300 m\"", Run ("place Police 0 0 -374", "wait 1.2", "screen"));
		// Coming back under 300 puts the countdown back to 10.
		Assert.Equal (10, Distance.sec);
		Run ("place Police 0 0 -375", "wait 9.9");
		Assert.Equal (1, Distance.sec);
		Assert.False (Distance.win);
	}

	[Fact]
	public void EdgeHitsCostHorizontalRelativeSpeedCrashAbove20AndStopAtZero ()
	{
		Mission (6);
		Run ("velocity Player 0 0 10", "velocity Police 12 7 26", "frames 1", "enter Player Police/Edge");
		// Only the horizontal difference counts: (12, 26) against (0, 10) gives (12, 16), of
		// length 20, and the 7 up is ignored. At 0.15 per unit that costs 3, leaving health at 97,
		// and 20 is not enough to crash.
		Assert.Equal (20, PoliceBotMission3.relativeSpeed, 3);
		Assert.Equal (97, HealthM3.currentHP, 3);
		Assert.False (VehicleControl.crash);
		Run ("exit Player Police/Edge", "velocity Police 0 0 40", "frames 1", "enter Player Police/Edge");
		// A relative speed of 30 costs 4.5, bringing health from 97 to 92.5, and as it is above 20
		// it crashes.
		Assert.Equal (92.5, HealthM3.currentHP, 3);
		Assert.True (VehicleControl.crash);
		Run ("exit Player Police/Edge", "velocity Police 0 0 1000", "frames 1", "enter Player Police/Edge", "exit Player Police/Edge", "enter Player Police/Edge");
		// A relative speed of 990 would cost 148.5 per hit, but health stops at 0.
		Assert.Equal (0, HealthM3.currentHP);
	}
}
