/*
 * Shows a red "FAIL!" message while VehicleControl.fail is set. Five seconds later it resets the
 * game's shared static state and reloads the current mission scene. Update blanks the text every
 * frame, so the message shows only while the flag holds. Restart is scheduled once per failure
 * through Invoke. It returns static flags, counters and timers in many other classes to their
 * starting values, then loads scene BotControl.lvl + 3.
 */
using UnityEngine;

public class Fail : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Cleared each frame so the message disappears as soon as the fail flag goes false again.
		guiText.text = "";

		if (VehicleControl.fail) {

			Vector3 position = transform.position;
			position.x = 0.5f;
			position.y = 0.7f;
			transform.position = position;

			guiText.anchor = TextAnchor.LowerCenter;
			guiText.alignment = TextAlignment.Center;
			// Font size scales with screen height; for example, 1080 pixels gives a size of 120.
			guiText.fontSize = Screen.height/9;
			guiText.material.color = Color.red;

			guiText.text = "FAIL!";

			// The IsInvoking guard keeps a new Restart from being queued on every frame while fail
			// stays true.
			if(!IsInvoking("Restart")){Invoke("Restart",5);}

		}

	}

	void Restart(){

		// Static fields keep their values across a scene load, so each one is set back to its
		// start value here before reloading.
		BotControl2.fail = false;
		BotControl3.fail = false;
		Distance.win = false;
		Distance.sec = 10f;
		DistanceSnow.win = false;
		DistanceSnow.sec = 10f;
		DistanceSnow1.sec = 10f;
		FireWeapon.bullet = 80;
		FireWeapon.gunActive = false;
		FireWeapon.up = false;
		FireWeapon.explosion = false;
		FireWeaponBot.gunActive = false;
		FireWeaponBot.up = false;
		FireWeaponBot.explosion = false;
		OnTrigger.back = false;
		OnTrigger.right = false;
		OnTrigger.left = false;
		OnTriggerMission3.left = false;
		OnTriggerMission3.leftB = false;
		OnTriggerMission3.right = false;
		OnTriggerMission3.rightB = false;
		OnTriggerMission3.back = false;
		OnTriggerMission3.backL = false;
		OnTriggerMission3.backR = false;
		OnTriggerMission3.frontL = false;
		OnTriggerMission3.frontR = false;
		OnTriggerSnow.left = false;
		OnTriggerSnow.left2 = false;
		OnTriggerSnow.left3 = false;
		OnTriggerSnow.right = false;
		OnTriggerSnow.right2 = false;
		OnTriggerSnow.right3 = false;
		OnTriggerSnow.back = false;
		OnTriggerSnow.back2 = false;
		OnTriggerSnow.back3 = false;
		OnTriggerSnow.backL = false;
		OnTriggerSnow.backL2 = false;
		OnTriggerSnow.backL3 = false;
		OnTriggerSnow.backR = false;
		OnTriggerSnow.backR2 = false;
		OnTriggerSnow.backR3 = false;
		OnTriggerSnow.frontR = false;
		OnTriggerSnow.frontR2 = false;
		OnTriggerSnow.frontR3 = false;
		OnTriggerSnow.frontL = false;
		OnTriggerSnow.frontL2 = false;
		OnTriggerSnow.frontL3 = false;
		PoliceBotAI1.field = 1;
		PoliceBotAI2.field = 1;
		PoliceBotAI2.chaseBrake = false;
		PoliceBotAI2.backChase = true;
		PoliceBotAI2.carWall = false;
		PoliceBotAI2.submission = false;
		PoliceBotAI2.limitB2 = true;
		PoliceBotAI3.field = 1;
		PoliceBotAI3.forwardLimit = false;
		PoliceBotAI3.backLimit = false;
		PoliceBotAI3.centreL = false;
		PoliceBotAI3.centreR = false;
		PoliceBotAI3.pressingL = false;
		PoliceBotAI3.pressingR = false;
		PoliceBotMission3.backAccess = true;
		Side.sideL = false;
		Side.sideL3L = false;
		Side.sideL3R = false;
		Side.sideR = false;
		Side.sideR3L = false;
		Side.sideR3R = false;
		VehicleControl.field = 1;
		VehicleControl.fail = false;
		VehicleControl.steer = 0;
		VehicleControl.accel = 0;
		Pause.pause = false;
		Pause.resume = false;
		Pause.pausePressed = false;

		// The scene index is the mission level plus three; for example, lvl 4 reloads scene 7.
		Application.LoadLevel(BotControl.lvl+3);
	}
}
