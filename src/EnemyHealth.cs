using UnityEngine;

/// <summary>
/// Draws the enemy's health bar, a box 45% of screen width centred near the top, filled in
/// proportion to FireWeapon.currentHP.
/// </summary>
public class EnemyHealth : MonoBehaviour {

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
		// The fill width scales with remaining HP, e.g. 50 of 100 HP on a 1000-pixel screen gives
		// 450 * 0.5 = 225 pixels.
		GUI.DrawTexture(new Rect(Screen.width*0.5f-w/2,Screen.height*0.03f-h/2,w*FireWeapon.currentHP/FireWeapon.maxHP,h),healthTex);

	}
}
