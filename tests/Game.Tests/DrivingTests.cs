/*
 * Drives the player's car in mission 3 with typed host commands and checks the static state the
 * car's scripts share after each step. The constructor loads the mission and runs one frame before
 * it looks up "Player", so every test starts from the reset game Play gives, with the car already
 * found. A touch stays held until a matching lift, and "frames" or "wait" lets the scripts react
 * before each assert.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	VehicleControl player;

	public DrivingTests ()
	{
		Mission (3);
		Run ("frames 1");
		player = Find ("Player").GetComponent<VehicleControl> ();
	}

	static WheelCollider FrontWheel ()
	{
		return Find ("Player/WheelCollider").GetComponent<WheelCollider> ();
	}

	[Fact]
	public void AcceleratorDrivesAndBrakeLightsAndReverses ()
	{
		Run ("touch 1 1170 560", "frames 5");
		Assert.Equal (1, VehicleControl.accel);
		Assert.Equal (1, FrontWheel ().brakeTorque);
		Assert.True (FrontWheel ().motorTorque > 0);
		// The first touch is lifted before a second is held, and the test then expects the stop
		// light on, gear 0 and brake lights brighter than 4.
		Run ("lift 1", "touch 2 1000 600", "frames 10");
		Assert.True (VehicleControl.stopLight);
		Assert.Equal (0, player.currentGear);
		Assert.True (player.brakeLights [0].intensity > 4);
	}

	[Fact]
	public void SteeringFollowsTheWheelOrTheTilt ()
	{
		Run ("touch 1 194 400", "frames 1", "touch 1 350 528", "frames 2");
		Assert.True (Wheel.wheelAngle < -80);
		// Steer is the negated wheel angle over 400, so an angle of -100 would give 0.25.
		Assert.Equal (-Wheel.wheelAngle / 400f, VehicleControl.steer);
		Run ("lift 1", "click 76 230", "tilt 0.3", "frames 1");
		Assert.Equal (0, VehicleControl.sw);
		// In tilt mode steer is twice the tilt: 0.3 gives 0.6, while -0.9 would give -1.8, which
		// the next check expects held at -1.
		Assert.Equal (0.6f, VehicleControl.steer, 3);
		Run ("tilt -0.9", "frames 1");
		Assert.Equal (-1, VehicleControl.steer);
	}

	[Fact]
	public void GearsShiftWithEngineSpeedAndAreLockedOutAfterAShift ()
	{
		Run ("key page up", "frames 1");
		Assert.Equal (2, player.currentGear);
		// The second shift up falls inside the lockout after the first, so neither it nor the
		// shift down changes gear. After a one-second wait, a shift down is taken.
		Run ("key page up", "frames 1", "key page down", "frames 1");
		Assert.Equal (2, player.currentGear);
		Run ("wait 1", "key page down", "frames 1");
		Assert.Equal (1, player.currentGear);
		Run ("velocity Player 0 0 30", "touch 1 1170 560", "frames 150");
		Assert.True (player.currentGear > 1);
		Run ("lift 1", "velocity Player 0 0 2", "frames 200");
		Assert.Equal (1, player.currentGear);
	}

	[Fact]
	public void SectionFollowsTriggerAndHeading ()
	{
		Mission (4);
		Run ("place Player 0 0 0 10", "enter Player Trigger1");
		Assert.Equal (2, VehicleControl.field);
		// Trigger1 gives section 2 at heading 10 and section 1 at heading 200, so the heading at
		// entry picks the section.
		Run ("exit Player Trigger1", "place Player 0 0 0 200", "enter Player Trigger1");
		Assert.Equal (1, VehicleControl.field);
		Run ("place Player 0 0 0 300", "enter Player Trigger22");
		Assert.Equal (1, VehicleControl.field);
		Run ("place Player 0 0 0 100", "enter Player Trigger8");
		Assert.Equal (8, VehicleControl.field);
		Run ("place Police1 0 0 0 100", "enter Police1 Trigger8", "place Police3 0 0 0 100", "enter Police3 Trigger10");
		Assert.Equal (8, PoliceBotAI1.field);
		Assert.Equal (10, PoliceBotAI3.field);
	}

	[Fact]
	public void ViewButtonCyclesCameraAndBackViewTurnsIt ()
	{
		Run ("click 76 72", "frames 2");
		Assert.Equal (1, VehicleControl.swCam);
		Assert.True (player.audio.volume < 0.7f);
		// Three clicks in all bring the camera switch back to 0.
		Run ("click 76 72", "click 76 72", "frames 1");
		Assert.Equal (0, VehicleCamera.switchCam);
		Run ("touch 3 1070 60", "frames 2");
		Assert.True (VehicleControl.viewPressed);
		Assert.Equal (-1, Find ("Camera").transform.forward.z, 3);
	}
}
