/*
 * Tests shooting by scripting input: each test places an enemy, simulates touches and frames, then
 * checks static fields on FireWeapon, FireWeaponBot, VehicleControl and AIDriverMotor. The
 * constructor loads mission 1 before each test, where the player starts with 100 HP and 80
 * bullets.
 */
using UnityEngine;
using Xunit;

public class ShootingTests : Play
{
	public ShootingTests ()
	{
		Mission (1);
	}

	[Fact]
	public void HoldingFireDestroysTheGangsterCarAndLeavesItsWreck ()
	{
		Run ("place Gangster 0 0 8", "frames 1");
		Assert.Equal (100, FireWeapon.currentHP);
		Run ("touch 1 1178 353", "frames 100");
		Assert.True (FireWeapon.explosion);
		Assert.Equal (0, FireWeapon.currentHP);
		Assert.Equal (new Vector3 (0, 0, 8), AIDriverMotor.destroyed);
		Assert.Equal (new Vector3 (0, 0, 8), Find ("Wreck").transform.position);
		Assert.Contains ("GUIText BulletCount \"" + FireWeapon.bullet + "\"", Run ("lift 1", "frames 2", "screen"));
	}

	[Theory]
	[InlineData (7, 2.0f)]
	[InlineData (8, 1.7f)]
	[InlineData (50, 0.7f)]
	public void DamageFallsWithTheHitsDistance (float gangsterZ, float damage)
	{
		// Holding the touch at 1178,353 keeps firing for 50 frames.
		Run ("place Gangster 0 0 " + gangsterZ, "touch 1 1178 353", "frames 50");
		// At least one bullet must be spent, or the next line would divide by zero.
		Assert.True (FireWeapon.bullet < 80);
		// Damage per bullet is HP lost over bullets spent; at z 8, 17 HP for 10 bullets gives 1.7.
		Assert.Equal (damage, (100 - FireWeapon.currentHP) / (80 - FireWeapon.bullet), 3);
	}

	[Fact]
	public void RunningOutOfBulletsFailsAndRestartsTheMission ()
	{
		Run ("place Gangster 50 0 8", "frames 1");
		// Only three bullets, so holding fire for 40 frames empties the gun.
		FireWeapon.bullet = 3;
		Run ("touch 1 1178 353", "frames 40", "lift 1");
		Assert.Equal (0, FireWeapon.bullet);
		Assert.True (VehicleControl.fail);
		Assert.Contains ("GUIText Fail \"FAIL!\"", Run ("frames 1", "screen"));
		Assert.Contains ("scene 4 loaded", Run ("wait 5"));
		Assert.False (VehicleControl.fail);
		Assert.Equal (80, FireWeapon.bullet);
		Assert.False (FireWeapon.gunActive);
	}

	[Fact]
	public void PoliceShotsEmptyingThePlayersHealthFailTheMission ()
	{
		Mission (2);
		Run ("place Police 0 0 -6", "frames 40");
		// Low health lets the police shots finish the player within three seconds.
		FireWeaponBot.currentHP = 5;
		Run ("wait 3");
		Assert.True (FireWeaponBot.explosion);
		Assert.Equal (0, FireWeaponBot.currentHP);
		Assert.True (VehicleControl.fail);
		Assert.Equal (new Vector3 (0, 0, 0), VehicleControl.destroyed);
	}
}
