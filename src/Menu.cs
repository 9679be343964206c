/*
 * Runs the main menu. The arrow buttons switch between police (type 1) and gangster (type 2) and
 * swap which showcase object, police or car, is active. The next-menu button then opens scene 1 or
 * 2 for that side. Start restores saved unlock levels from PlayerPrefs into the static
 * policeEccess and gangsterEccess that the mission menus read, and it builds the button styles
 * from inspector textures.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public GameObject car;
	public GameObject police;
	private float u;

	//textures
	public Texture2D butExit,butExitPressed,butMore,butMorePressed;
	public Texture2D butNextMenu,butNextMenuPressed,butNext,butPrev,butNextActive,butPrevActive;
	public Texture2D texSelect,texGangster,texPolice;

	//styles
	private GUIStyle stExit = new GUIStyle(),stMore = new GUIStyle(),stNextMenu = new GUIStyle(),stNext = new GUIStyle();
	private GUIStyle stNextActive = new GUIStyle(),stPrev = new GUIStyle(),stPrevActive = new GUIStyle();

	//eccess
	public static int policeEccess = 1;
	/// <summary>
	/// Both start at 1 when nothing is saved; GangsterMenu treats values above 1 and 2 as unlocking
	/// missions two and three.
	/// </summary>
	public static int gangsterEccess = 1;

	//type of game
	public static int type = 1;

	// Use this for initialization
	void Start () {

		//set up police or gangster mode
		if(type == 1){
			// The static type keeps its value across scene loads, so coming back to the menu shows
			// the side chosen last.
			police.SetActive(true);
			car.SetActive(false);
		}
		if(type == 2){
			police.SetActive(false);
			car.SetActive(true);
		}

		//load a player's progress
		if(PlayerPrefs.HasKey("pEccess")){policeEccess = PlayerPrefs.GetInt("pEccess");}
		// A missing key leaves the value already held in the static field unchanged.
		if(PlayerPrefs.HasKey("gEccess")){gangsterEccess = PlayerPrefs.GetInt("gEccess");}

		stExit.normal.background = butExit;
		stExit.active.background = butExitPressed;
		stMore.normal.background = butMore;
		stMore.active.background = butMorePressed;
		stNextMenu.normal.background = butNextMenu;
		stNextMenu.active.background = butNextMenuPressed;
		stNext.normal.background = butNext;
		stNextActive.normal.background = butNextActive;
		stPrev.normal.background = butPrev;
		stPrevActive.normal.background = butPrevActive;

	}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Each arrow button is drawn for only one type, so for type 1 or 2 one previous and one next
	/// button appear; the dimmed ones do nothing when clicked.
	/// </summary>
	void OnGUI(){

		//more button
		if(GUI.Button(new Rect(Screen.width*0.15f-Screen.width*0.27f/2,Screen.height*0.7f-Screen.height*0.16f/2,
		                       Screen.width*0.27f,Screen.height*0.16f),"",stMore)){
		}

		//exit button
		if(GUI.Button(new Rect(Screen.width*0.15f-Screen.width*0.27f/2,Screen.height*0.7f-Screen.height*0.16f/2+
		                       0.2f*Screen.height,Screen.width*0.27f,Screen.height*0.16f),"",stExit)){
			Application.Quit();
		}

		//next menu button
		if(GUI.Button(new Rect(Screen.width*0.85f-Screen.width*0.27f/2,Screen.height*0.87f-Screen.height*0.16f/2,
		                       Screen.width*0.27f,Screen.height*0.16f),"",stNextMenu)){
			if(type == 1){
				Application.LoadLevel(1);
			}
			if(type == 2){
				Application.LoadLevel(2);
			}
		}

		//prev button active /police
		if(type == 1 && GUI.Button(new Rect(Screen.width*0.2f-Screen.width*0.15f/2,Screen.height*0.4f-Screen.height*0.28f/2,
		                       Screen.width*0.15f,Screen.height*0.28f),"",stPrev)){
		}
		
		//prev button not active /gangster
		if(type == 2 && GUI.Button(new Rect(Screen.width*0.2f-Screen.width*0.15f/2,Screen.height*0.4f-Screen.height*0.28f/2,
		                                    Screen.width*0.15f,Screen.height*0.28f),"",stPrevActive)){
			// The switch takes effect at once, and the next-menu button will now open scene 1.
			type = 1;
			police.SetActive(true);
			car.SetActive(false);
		}

		//next button not active /gangster
		if(type == 2 && GUI.Button(new Rect(Screen.width*0.8f-Screen.width*0.15f/2,Screen.height*0.4f-Screen.height*0.28f/2,
		                                    Screen.width*0.15f,Screen.height*0.28f),"",stNext)){
		}
		
		//next button active /police
		if(type == 1 && GUI.Button(new Rect(Screen.width*0.8f-Screen.width*0.15f/2,Screen.height*0.4f-Screen.height*0.28f/2,
		                                    Screen.width*0.15f,Screen.height*0.28f),"",stNextActive)){
			type = 2;
			police.SetActive(false);
			car.SetActive(true);
		}

		//select texture 
		GUI.DrawTexture(new Rect(Screen.width*0.5f-Screen.width/2,Screen.height*0.1f-Screen.height*0.1f/2,
		                        Screen.width,Screen.height*0.1f),texSelect);

		if(type == 1){

			// Each rect is given as its centre minus half its size; for example, at 1920 pixels
			// wide the 0.43 width is about 826 pixels, so x starts near 547.
			GUI.DrawTexture(new Rect(Screen.width*0.5f-Screen.width*0.43f/2,Screen.height*0.8f-Screen.height*0.1f/2,
			                         Screen.width*0.43f,Screen.height*0.1f),texPolice);

		}
		if(type == 2){

			GUI.DrawTexture(new Rect(Screen.width*0.5f-Screen.width*0.44f/2,Screen.height*0.8f-Screen.height*0.1f/2,
			                         Screen.width*0.44f,Screen.height*0.1f),texGangster);

		}

	}

}
