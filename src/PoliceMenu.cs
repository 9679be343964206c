using UnityEngine;

/// <summary>
/// Police mission menu, the twin of GangsterMenu; missions two and three unlock as
/// Menu.policeEccess grows.
/// </summary>
public class PoliceMenu : MonoBehaviour {

	//textures
	public Texture2D mission1,mission2,mission3,back,backPressed;
	public Texture2D texLock,police;

	//styles
	private GUIStyle stMission1 = new GUIStyle(),stMission2 = new GUIStyle(),stMission3 = new GUIStyle(),stBack = new GUIStyle();

	// Use this for initialization
	void Start () {
	
		stMission1.normal.background = mission1;
		stMission2.normal.background = mission2;
		stMission3.normal.background = mission3;
		stBack.normal.background = back;
		stBack.active.background = backPressed;

	}

	void OnGUI(){

		//back button
		if(GUI.Button(new Rect(Screen.width*0.5f-Screen.width*0.27f/2,Screen.height*0.85f-Screen.height*0.16f/2,Screen.width*0.27f,Screen.height*0.16f),"",stBack)){
			Application.LoadLevel(0);
		}

		//mission1 button
		if(GUI.Button(new Rect(Screen.width*0.18f-Screen.width*0.28f/2,Screen.height*0.3f-Screen.height*0.28f/2,Screen.width*0.28f,Screen.height*0.28f),"",stMission1)){
			// Police missions are the odd levels; scene 3 loads scene lvl + 3.
			BotControl.lvl = 1;
			Application.LoadLevel(3);
		}

		//mission2 button
		if(GUI.Button(new Rect(Screen.width*0.5f-Screen.width*0.28f/2,Screen.height*0.3f-Screen.height*0.28f/2,Screen.width*0.28f,Screen.height*0.28f),"",stMission2) & Menu.policeEccess > 1){
			BotControl.lvl = 3;
			Application.LoadLevel(3);
		}

		//mission3 button
		if(GUI.Button(new Rect(Screen.width*0.82f-Screen.width*0.28f/2,Screen.height*0.3f-Screen.height*0.28f/2,Screen.width*0.28f,Screen.height*0.28f),"",stMission3) & Menu.policeEccess > 2){
			BotControl.lvl = 5;
			Application.LoadLevel(3);
		}

		//lock texture
		if(Menu.policeEccess < 2){
			GUI.DrawTexture(new Rect(Screen.width*0.5f-Screen.width*0.1f/2,Screen.height*0.3f-Screen.width*0.105f/2,Screen.width*0.1f,Screen.width*0.105f),texLock);
		}
		if(Menu.policeEccess < 3){
			GUI.DrawTexture(new Rect(Screen.width*0.82f-Screen.width*0.1f/2,Screen.height*0.3f-Screen.width*0.105f/2,Screen.width*0.1f,Screen.width*0.105f),texLock);
		}

		//police texture
		GUI.DrawTexture(new Rect(Screen.width*0.5f-Screen.width*0.48f/2,Screen.height*0.08f-Screen.height*0.12f/2,Screen.width*0.48f,Screen.height*0.12f),police);

	}

}
