/*
 * Drives a pause menu. Update polls an on-screen button and toggles a global freeze of game time
 * and four audio sources. OnGUI draws a vertical stack of image buttons while paused. Requests
 * pass through the static flags pausePressed and resume, which are set by the button poll and by
 * OnGUI and consumed by Update. The restart and main menu buttons reset static state held by many
 * other gameplay classes, unfreeze time and then load a scene, because both static fields and
 * Time.timeScale outlive a scene load.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	
	public GameObject audio1;
	public GameObject audio2;
	public GameObject audio3;
	public GameObject audioMusic;
	public Button p;
	public Texture2D butResume;
	public Texture2D butResume_pressed;
	public Texture2D butMusicOn;
	public Texture2D butMusicOn_pressed;
	public Texture2D butMusicOff;
	public Texture2D butMusicOff_pressed;
	public Texture2D butRestart;
	public Texture2D butRestart_pressed;
	public Texture2D butMore;
	public Texture2D butMore_pressed;
	public Texture2D butMainMenu;
	public Texture2D butMainMenu_pressed;
	private GUIStyle stResume = new GUIStyle();
	private GUIStyle stMusicOn = new GUIStyle();
	private GUIStyle stMusicOff = new GUIStyle();
	private GUIStyle stRestart = new GUIStyle();
	private GUIStyle stMore = new GUIStyle();
	private GUIStyle stMainMenu = new GUIStyle();
	/// <summary>
	/// Menu layout in pixels. fX is the horizontal centre, and fWidth and fHeight are the size of
	/// every button; Update recomputes all three each frame. fY is the running top edge, which
	/// OnGUI resets and then advances per button.
	/// </summary>
	private float fX, fY, fWidth, fHeight;
	/// <summary>
	/// resume and pausePressed are static requests that are consumed in Update. pausePressed asks to
	/// pause, and resume asks to toggle back out of pause.
	/// </summary>
	public static bool resume ,pausePressed;
	/// <summary>
	/// Music on or off is per instance, so it is not in the restart reset lists; a reloaded scene
	/// starts with music on. The music source restarts on unpause only when this is true.
	/// </summary>
	public bool music = true;
	/// <summary>
	/// Static, so other scripts can see whether the game is frozen. It is also cleared by hand
	/// before each scene load because a static keeps its value across LoadLevel.
	/// </summary>
	public static bool pause = false;
	
	
	/// <summary>
	/// Resume, restart, more and main menu show the pressed texture while held and the normal one
	/// on hover; the two music styles set no hover background.
	/// </summary>
	void Start () {
		stResume.active.background = butResume_pressed;
		stResume.hover.background = butResume;
		stResume.normal.background = butResume;
		
		stMusicOn.normal.background = butMusicOn;
		stMusicOn.active.background = butMusicOn_pressed;
		
		stMusicOff.normal.background = butMusicOff;
		stMusicOff.active.background = butMusicOff_pressed;
		
		stRestart.active.background = butRestart_pressed;
		stRestart.hover.background = butRestart;
		stRestart.normal.background = butRestart;
		
		stMore.active.background = butMore_pressed;
		stMore.hover.background = butMore;
		stMore.normal.background = butMore;
		
		stMainMenu.active.background = butMainMenu_pressed;
		stMainMenu.hover.background = butMainMenu;
		stMainMenu.normal.background = butMainMenu;
	}

	
	void Update () {
	
		// Worked example for 1280 by 720: fX is 640, fWidth is about 355.6 and fHeight about
		// 105.9, so each button's left edge, fX - fWidth / 2, is about 462.2 and the stack is
		// centred. Screen.width/2 uses integer division, so a width of 1281 also gives 640.
		fX = Screen.width/2;
		fWidth = Screen.width/3.6f;
		fHeight = Screen.height/6.8f;
		
	
		
		// The !pause guard stops a press during pause from queuing another pause request; leaving
		// pause goes through the resume flag that the GUI sets.
		if(!pause && p.IsDownPressed())
		{	
			pausePressed=true;
		}
		
		// This is a single toggle. pausePressed while unpaused freezes the game, and resume while
		// paused unfreezes it. Either flag in the other state flips the state, because the branch
		// checks pause and not which flag fired.
		if(pausePressed || resume)
		{
			if(!pause)
			{
				// A timeScale of 0 stops scaled time and physics, but Update and OnGUI keep
				// running, so the menu buttons and this toggle still work.
				Time.timeScale = 0f;
				audio1.audio.Pause();
				audio2.audio.Pause();
				audio3.audio.Pause();
				audioMusic.audio.Pause();
				pause = true;
				pausePressed=false;
			}
			else
			{
				Time.timeScale = 1f;
				audio1.audio.Play();
				audio2.audio.Play();
				audio3.audio.Play();
				// The music source resumes only if music is still on, so switching music off in
				// the menu keeps it paused after the game resumes.
				if(music)
				audioMusic.audio.Play();
				pause = false;
				resume = false;
				
			}
		}
	
	}
	
	void OnGUI () {
		
		if(pause)
		{
			// Integer division: with a height of 720 the first button's top is 72. Each later
			// button sits fHeight plus 18 (720/40) further down, so the second starts at about
			// 195.9.
			fY = Screen.height/10;
			if(GUI.Button(new Rect(fX - fWidth / 2,fY,fWidth,fHeight),string.Empty, stResume))
			{
				resume = true;
			
			}
			
			fY += fHeight + Screen.height/40;
			
			// The music button is chosen by the value of music, and both versions use the same
			// slot, so toggling does not shift the buttons below.
			if(!music && GUI.Button(new Rect(fX - fWidth / 2,fY,fWidth,fHeight),string.Empty, stMusicOn))
			{
				music = true;
			
			}
			if(music && GUI.Button(new Rect(fX - fWidth / 2,fY,fWidth,fHeight),string.Empty, stMusicOff))
			{
				music = false;
			
			}
			
		fY +=fHeight +  Screen.height/40;
		
		// Static fields of these classes keep their values across a scene load, so each is put
		// back to its starting value before the level is reloaded.
		if(GUI.Button(new Rect(fX - fWidth / 2,fY,fWidth,fHeight),string.Empty, stRestart))
		{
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
			FireWeapon.explosion=false;
			FireWeaponBot.gunActive = false;	
			FireWeaponBot.up = false;
			FireWeaponBot.explosion=false;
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
			OnTriggerMission3.frontL=false;
			OnTriggerMission3.frontR=false;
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
			OnTriggerSnow.backR=false;
			OnTriggerSnow.backR2=false;
			OnTriggerSnow.backR3=false;
			OnTriggerSnow.frontR = false;
			OnTriggerSnow.frontR2 = false;
			OnTriggerSnow.frontR3 = false;
			OnTriggerSnow.frontL = false;
			OnTriggerSnow.frontL2 = false;
			OnTriggerSnow.frontL3 = false;
			PoliceBotAI1.field = 1;
			PoliceBotAI2.field = 1;
			PoliceBotAI2.chaseBrake=false;
			PoliceBotAI2.backChase=true;
			PoliceBotAI2.carWall=false;
			PoliceBotAI2.submission=false;
			PoliceBotAI2.limitB2 = true;
			PoliceBotAI3.field = 1;
			PoliceBotAI3.forwardLimit = false;
			PoliceBotAI3.backLimit = false;
			PoliceBotAI3.centreL =false;
			PoliceBotAI3.centreR = false;
			PoliceBotAI3.pressingL= false;
			PoliceBotAI3.pressingR=false;
			PoliceBotMission3.backAccess = true;
			Side.sideL =false;
			Side.sideL3L=false;
			Side.sideL3R=false;
			Side.sideR=false;
			Side.sideR3L=false;
			Side.sideR3R=false;
			VehicleControl.field = 1;
			VehicleControl.fail = false;
			VehicleControl.steer = 0;
			VehicleControl.accel = 0;
			
			
			// timeScale is global and survives LoadLevel, so without resetting it to 1 here the
			// reloaded scene would start frozen. The pause flags are cleared for the same reason.
			pause = false;
			resume = false;
			pausePressed = false;
			Time.timeScale = 1f;
			
			// Reloads by build index, which is BotControl.lvl plus 3; for example, a lvl of 1
			// loads index 4.
			Application.LoadLevel(BotControl.lvl + 3);
			
		}
		
		fY +=fHeight +  Screen.height/40;
		if(GUI.Button(new Rect(fX - fWidth / 2,fY,fWidth,fHeight),string.Empty, stMore))
		{	
		}
		
		fY +=fHeight +  Screen.height/40;
		// Runs the same reset as the restart button, then loads build index 0 instead of the
		// current level.
		if(GUI.Button(new Rect(fX - fWidth / 2,fY,fWidth,fHeight),string.Empty, stMainMenu))
		{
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
			FireWeapon.explosion=false;
			FireWeaponBot.gunActive = false;	
			FireWeaponBot.up = false;
			FireWeaponBot.explosion=false;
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
			OnTriggerMission3.frontL=false;
			OnTriggerMission3.frontR=false;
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
			OnTriggerSnow.backR=false;
			OnTriggerSnow.backR2=false;
			OnTriggerSnow.backR3=false;
			OnTriggerSnow.frontR = false;
			OnTriggerSnow.frontR2 = false;
			OnTriggerSnow.frontR3 = false;
			OnTriggerSnow.frontL = false;
			OnTriggerSnow.frontL2 = false;
			OnTriggerSnow.frontL3 = false;
			PoliceBotAI1.field = 1;
			PoliceBotAI2.field = 1;
			PoliceBotAI2.chaseBrake=false;
			PoliceBotAI2.backChase=true;
			PoliceBotAI2.carWall=false;
			PoliceBotAI2.submission=false;
			PoliceBotAI2.limitB2 = true;
			PoliceBotAI3.field = 1;
			PoliceBotAI3.forwardLimit = false;
			PoliceBotAI3.backLimit = false;
			PoliceBotAI3.centreL =false;
			PoliceBotAI3.centreR = false;
			PoliceBotAI3.pressingL= false;
			PoliceBotAI3.pressingR=false;
			PoliceBotMission3.backAccess = true;
			Side.sideL =false;
			Side.sideL3L=false;
			Side.sideL3R=false;
			Side.sideR=false;
			Side.sideR3L=false;
			Side.sideR3R=false;
			VehicleControl.field = 1;
			VehicleControl.fail = false;
			VehicleControl.steer = 0;
			VehicleControl.accel = 0;
			
			pause = false;
			resume = false;
			pausePressed = false;
			Time.timeScale = 1f;
			
			Application.LoadLevel(0);
		}
		}
	}
	
}
