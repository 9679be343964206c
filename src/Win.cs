/*
 * Shows a win message once any win flag from FireWeapon, Distance or DistanceSnow is set. It then
 * raises the stored unlock level for the police or gangster side according to BotControl.lvl and
 * saves it to PlayerPrefs. Five seconds later LoadMenu puts the static state shared by the mission
 * scripts back to starting values and loads scene 1 or 2. Those flags are static, so they outlive
 * scene loads and would otherwise carry into the next mission.
 */
using UnityEngine;

public class Win : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		guiText.text = string.Empty;
		// Font size scales with screen height; for example, a 1080-pixel screen gives 1080 / 11 =
		// 98 after integer division.
		guiText.fontSize = Screen.height / 11;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This runs every frame while a win flag holds, so the unlock writes repeat until LoadMenu
		// clears the flags.
		if (FireWeapon.explosion || Distance.win || DistanceSnow.win)
		{
			guiText.text = "MISSION COMPLETED!";
			if (BotControl.lvl == 1)
			{
				// This only raises the level, so winning an earlier mission never lowers an unlock
				// already earned.
				if (Menu.policeEccess < 2)
				{
					Menu.policeEccess = 2;
				}
				PlayerPrefs.SetInt ("pEccess", Menu.policeEccess);
				PlayerPrefs.Save ();
			}
			if (BotControl.lvl == 3)
			{
				if (Menu.policeEccess < 3)
				{
					Menu.policeEccess = 3;
				}
				PlayerPrefs.SetInt ("pEccess", Menu.policeEccess);
				PlayerPrefs.Save ();
			}
			// Level 4 unlocks gangster level 2 and level 2 unlocks gangster level 3; levels 5 and
			// 6 unlock nothing here.
			if (BotControl.lvl == 4)
			{
				if (Menu.gangsterEccess < 2)
				{
					Menu.gangsterEccess =  2;
				}
				PlayerPrefs.SetInt ("gEccess", Menu.gangsterEccess);
				PlayerPrefs.Save ();
			}
			if (BotControl.lvl == 2)
			{
				if (Menu.gangsterEccess < 3)
				{
					Menu.gangsterEccess = 3;
				}
				PlayerPrefs.SetInt ("gEccess", Menu.gangsterEccess);
				PlayerPrefs.Save ();
			}

			// Without this check, every frame would queue one more call of LoadMenu, each five
			// seconds later.
			if (!IsInvoking ("LoadMenu"))
			{
				Invoke ("LoadMenu", 5);
			}
		}
	}

	/// <summary>
	/// Invoked from Update five seconds after a win; it puts the shared static state back to its
	/// starting values before the scene change.
	/// </summary>
	void LoadMenu()
	{
		//gui
		BotControl.fail = false;

		BotControl2.fail = false;

		BotControl3.fail = false;

		Distance.win = false;
		Distance.sec = 10;

		DistanceSnow.win = false;
		DistanceSnow.sec = 10;

		DistanceSnow1.sec = 10;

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

		//bot
		PoliceBotAI1.field = 1;

		//bot2
		PoliceBotAI2.field = 1;
		PoliceBotAI2.chaseBrake = false;
		PoliceBotAI2.backChase = true;
		PoliceBotAI2.carWall = false;
		PoliceBotAI2.submission = false;
		PoliceBotAI2.limitB2 = true;

		//bot3
		PoliceBotAI3.field = 1;
		PoliceBotAI3.forwardLimit = false;
		PoliceBotAI3.backLimit = false;
		PoliceBotAI3.centreL = false;
		PoliceBotAI3.centreR = false;
		PoliceBotAI3.pressingL = false;
		PoliceBotAI3.pressingR = false;

		//bot Explosion
		PoliceBotMission3.backAccess = true;

		Side.sideL = false;

		Side.sideL3L = false;
		Side.sideL3R = false;
		Side.sideR = false;

		Side.sideR3L = false;
		Side.sideR3R = false;

		//player
		VehicleControl.field = 1;

		VehicleControl.fail = false;

		VehicleControl.steer = 0;
		VehicleControl.accel = 0;
        
        Pause.pause = false;
        Pause.resume = false;
        Pause.pausePressed = false;

		// The single | evaluates all three comparisons, with the same result as ||. Levels 1, 3
		// and 5 return to scene 1, levels 2, 4 and 6 go to scene 2, and any other level loads
		// nothing.
		if (BotControl.lvl == 1 | BotControl.lvl == 3 | BotControl.lvl == 5)
		{
			Application.LoadLevel (1);
		}
		if (BotControl.lvl == 2 | BotControl.lvl == 4 | BotControl.lvl == 6)
		{
			Application.LoadLevel (2);
		}
	}
}
