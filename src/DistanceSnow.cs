/*
 * Win timer: while the scaled distance to BotAI rounds below 9 and BotControl.speed is under 10,
 * sec drops once per second and sets win at 0. Leaving that condition resets sec to 10.
 */
using UnityEngine;

public class DistanceSnow : MonoBehaviour {
	public static float sec = 10;
	public static bool near;
	public static bool win;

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

		if(Mathf.Round(BotAI.distance*0.8f) < 9 && BotControl.speed < 10 ) {
			near = true;
		}
	

	}

	void CountDown() {
		sec--;
		if(sec == 0) {
			win = true;
		}
	}
}
