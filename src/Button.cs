using UnityEngine;

/// <summary>
/// On-screen touch button. area is in fractions of the screen: x and y from the top-left, width and
/// height. It counts as pressed while a touch is held inside it.
/// </summary>
public class Button : MonoBehaviour {

	public Rect area;
	public Texture2D normal;
	public Texture2D pressed;

	Rect Pixels () {
		return new Rect(area.x * Screen.width, area.y * Screen.height, area.width * Screen.width, area.height * Screen.height);
	}

	public bool IsPressed () {
		foreach (Touch t in Input.touches) {
			// Touches count from the bottom-left, the GUI from the top-left.
			if(t.phase != TouchPhase.Ended && Pixels().Contains(new Vector2(t.position.x, Screen.height - t.position.y))) {
				return true;
			}
		}
		return false;
	}

	public bool IsDownPressed () {
		return IsPressed();
	}

	void OnGUI () {
		if(IsPressed()) {
			GUI.DrawTexture(Pixels(), pressed);
		} else {
			GUI.DrawTexture(Pixels(), normal);
		}
	}

}
