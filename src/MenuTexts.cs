using UnityEngine;

public class MenuTexts : MonoBehaviour {

	// Use this for initialization
	void Start () {

		//set up fontSize

		if(transform.name == "SelectText"){
			// Font sizes scale with screen height, e.g. 1080 / 10 = 108 points.
			guiText.fontSize = Screen.height/10;
		}

		if(transform.name == "TypeMissions"){
			guiText.fontSize = Screen.height/11;
		}

		if(transform.name == "Text"){
			guiText.fontSize = Screen.height/11;
		}

	}
	
	// Update is called once per frame
	void Update () {

		//missions of gangster //of police
		if(transform.name == "TypeMissions"){
			// The heading follows Menu.type every frame, so a mode switch updates it at once.
			if(Menu.type == 1){
				guiText.text = "Police missions";
			}
			if(Menu.type == 2){
				guiText.text = "Gangster missions";
			}
		}

	}

}
