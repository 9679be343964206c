/*
 * Draws a bullet icon in each OnGUI pass. Its top-left is fixed in Start around 85% across and 30%
 * down, and its size is 2% of width by 12% of height.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public Texture2D bulletTex;

	private float xBullet;
	private float yBullet;

	void Start () {
		xBullet = Screen.width*0.85f - Screen.width*0.02f/2;
		yBullet = Screen.height*0.3f - Screen.height*0.12f/2;
		
	}
	
	void Update () {
	
	}
	
	void OnGUI() {
		GUI.DrawTexture (new Rect (xBullet, yBullet, Screen.width*0.02f, Screen.height*0.12f), bulletTex);
	}
}
