/*
 * Each frame after an explosion, snaps this object to a destroyed car's stored pose. That is
 * AIDriverMotor's pose on level 1 and VehicleControl's on level 2.
 */
using UnityEngine;

public class Destroyed : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		if(BotControl.lvl == 1 && FireWeapon.explosion) {
			transform.position = AIDriverMotor.destroyed;
			transform.rotation = AIDriverMotor.des;
		}
		if(BotControl.lvl == 2 && FireWeaponBot.explosion) {
			transform.position = VehicleControl.destroyed;
			transform.rotation = VehicleControl.des;
		}
		
	}
}
