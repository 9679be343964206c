/*
 * Each frame, shows FireWeapon.bullet as GUIText at viewport (0.88, 0.7), with font size one tenth
 * of the screen height.
 */
using UnityEngine;

public class BulletCount : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		Vector3 pos = transform.position;
		pos.x = 0.88f;
		pos.y = 0.7f;
		pos.z = 1;
		transform.position = pos;

		guiText.anchor = TextAnchor.MiddleLeft;
		guiText.alignment = TextAlignment.Center;
		
		guiText.fontSize = Screen.height/10;

		guiText.text = string.Empty + FireWeapon.bullet;
	}
}
