/*
 * Draws on-screen GUI buttons and a timer icon. The view button advances VehicleCamera.switchCam,
 * and the tilt button toggles VehicleControl.sw between 0 and 1.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	public Texture2D pause;
	public Texture2D pausePr;
	public Texture2D gear;
	public Texture2D gearPr;
	public Texture2D view;
	public Texture2D viewPr;
	public Texture2D backView;
	public Texture2D backViewPr;
	public Texture2D tilt;


	GUIStyle stPause = new GUIStyle();
	GUIStyle stGear = new GUIStyle();
	GUIStyle stView = new GUIStyle();
	GUIStyle stBackView = new GUIStyle();
	GUIStyle stTilt = new GUIStyle();

	public Texture2D timerTex;
	float timerY;
	
	void Start () {
		stPause.normal.background = pause;
		stPause.active.background = pausePr;
		stView.normal.background = view;
		stView.active.background = viewPr;
		stTilt.normal.background = tilt;

		// Levels 1 to 4 place the timer icon at 6% of screen height and levels 5 and 6 at 10%. Any
		// other level leaves timerY at 0, which centres the icon on the top edge.
		if(BotControl.lvl == 1 || BotControl.lvl == 2 || BotControl.lvl == 3 || BotControl.lvl == 4) {
			timerY = 0.06f; 
		}
		
		if(BotControl.lvl == 5 || BotControl.lvl == 6) {
			timerY = 0.1f; 
		}
	}
	
	void Update () {
	
	}
	
	void OnGUI () {
		// The button is square, with side 10% of screen width. It is centred at 6% width and 10%
		// height; the vertical offset uses width to match the side length.
		if (GUI.Button (new Rect (Screen.width*0.06f - Screen.width*0.1f/2, Screen.height*0.1f - Screen.width*0.1f/2, Screen.width*0.1f, Screen.width*0.1f), string.Empty, stView)) {
			VehicleCamera.switchCam++;
		}

		if (GUI.Button (new Rect (Screen.width*0.06f - Screen.width*0.1f/2, Screen.height*0.32f - Screen.width*0.1f/2, Screen.width*0.1f, Screen.width*0.1f), string.Empty, stTilt)) {
			// sw cycles 0 → 1 → 0.
			VehicleControl.sw++;
			if(VehicleControl.sw == 2) {
				VehicleControl.sw = 0;
			}
		}
		
		// Square icon, 8% of screen height on each side, with its left edge at 25% width and
		// vertically centred on timerY.
		GUI.DrawTexture (new Rect (Screen.width*0.25f, Screen.height*timerY - Screen.height*0.08f/2, Screen.height*0.08f, Screen.height*0.08f),timerTex);
	
	}
}
