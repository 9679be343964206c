using UnityEngine;

/// <summary>
/// Follows the player's car from one of three views; the view button (Buttons) steps switchCam and
/// the back view button turns the camera round.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public static int switchCam;

	//the player's car
	public Transform target;

	//distance behind and height above the car for each view
	private float[] distance = new float[] { 6f, 10f, 0f };
	private float[] height = new float[] { 2.5f, 4f, 1.3f };

	void Update () {

		if(switchCam == 3) {
			switchCam = 0;
		}

		// VehicleControl sets the engine volume from the view.
		VehicleControl.swCam = switchCam;

		float look = 1;
		if(VehicleControl.viewPressed) {
			look = -1;
		}

		transform.position = target.position - target.forward * distance[switchCam] * look + Vector3.up * height[switchCam];
		transform.rotation = Quaternion.LookRotation(target.forward * look);

	}

}
