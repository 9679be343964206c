using UnityEngine;

/// <summary>
/// Player health bar, drawn from FireWeaponBot.currentHP with the same layout as EnemyHealth.
/// </summary>
public class Health : MonoBehaviour {

	public Texture2D healthTex;
	private float w;
	private float h;

	// Use this for initialization
	void Start () {
		w = Screen.width * 0.45f;
		h = Screen.height * 0.04f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		GUI.Box(new Rect(Screen.width*0.5f-w/2,Screen.height*0.03f-h/2,w,h),"");
		// Fill width is w times the fraction of HP left, e.g. 25 of 100 HP fills a quarter.
		GUI.DrawTexture(new Rect(Screen.width*0.5f-w/2,Screen.height*0.03f-h/2,w*FireWeaponBot.currentHP/FireWeaponBot.maxHP,h),healthTex);

	}
}
