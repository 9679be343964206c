/*
 * Fail timer: while any of three police bots is within a rounded scaled distance below 9 and the
 * player's speed is under 20, sec drops once per second and sets VehicleControl.fail at 0.
 */
using UnityEngine;

public class DistanceSnow1 : MonoBehaviour {
	
	public static float sec = 10;
	public static bool near;
	
	void Start () {
		
	}
	
	void Update () {
		if(near && !IsInvoking("CountDown")) {
			Invoke("CountDown", 1);
		}
		if(!near) {
			sec = 10;
		}
		
		near = false;		
		
		// Example: distance 11 gives 8.8, which rounds to 9 and does not count; distance 10.6
		// gives 8.48, which rounds to 8 and does.
		if(Mathf.Round(PoliceBotAI1.distance*0.8f) < 9 ||Mathf.Round(PoliceBotAI2.distance*0.8f) < 9 || Mathf.Round(PoliceBotAI3.distance*0.8f) < 9) {
			if(VehicleControl.speed < 20) {
				near = true;
			}
		}
		
		
	}
	
	void CountDown() {
		sec--;
		if(sec == 0) {
			VehicleControl.fail = true;
		}
	}
}
