using UnityEngine;

/// <summary>
/// Health bar that keeps its own HP; other scripts write the static currentHP.
/// </summary>
public class HealthM3 : MonoBehaviour {

	public Texture2D healthTex;
	private float w;
	private float h;

	//bot's health
	public static float currentHP;
	private float maxHP = 100;

	// Use this for initialization
	void Start () {

		//equal to maxHP
		currentHP = maxHP;

		w = Screen.width * 0.45f;
		h = Screen.height * 0.04f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		GUI.Box(new Rect(Screen.width*0.5f-w/2,Screen.height*0.03f-h/2,w,h),"");
		// Fill shrinks with currentHP out of 100, a quarter full at 25.
		GUI.DrawTexture(new Rect(Screen.width*0.5f-w/2,Screen.height*0.03f-h/2,w*currentHP/maxHP,h),healthTex);

	}
}
