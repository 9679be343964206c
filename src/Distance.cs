/*
 * Shows the PoliceAI distance, scaled by 0.8 and rounded, as HUD text. While that value is at
 * least 300, it counts ten seconds down and then sets win.
 */
using UnityEngine;

public class Distance : MonoBehaviour {
	public static float sec = 10;
	public static bool breakChase;
	public static bool win;
	
	void Start () {
	
	}
	
	void Update () {
		// breakChase here is last frame's value, because it is recomputed below. At most one
		// CountDown is queued at a time, giving one tick per second.
		if(breakChase && !IsInvoking("CountDown")) {
			Invoke("CountDown", 1);
		}
		if(!breakChase) {
			sec = 10;
		}

		Vector3 pos = transform.position;
		pos.x = 0.5f;
		pos.y = 0.94f;
		pos.z = 1;
		transform.position = pos;
		
		guiText.anchor = TextAnchor.UpperCenter;
		guiText.alignment = TextAlignment.Center;
		
		guiText.fontSize = Screen.height/14;
		guiText.color = Color.cyan;

		breakChase = false;

		// Example: PoliceAI.distance 376 gives 300.8, which rounds to 301, so the text turns
		// green.
		if(Mathf.Round(PoliceAI.distance*0.8f) >= 300) {
			guiText.color = Color.green;

			breakChase = true;
		}
		
		guiText.text = string.Empty;
		if(!win && !VehicleControl.fail) {
			guiText.text = "Distance: " + Mathf.Round(PoliceAI.distance*0.8f) + " m / 300 m";
		}
	}
	
	void CountDown() {
		sec--;
		// win is set only when sec reaches exactly 0 and is never cleared here.
		if(sec == 0) {
			win = true;
		}
	}
}
