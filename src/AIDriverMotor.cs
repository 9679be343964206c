using UnityEngine;

/// <summary>
/// The gangster car of mission 1. Once FireWeapon blows it up, its pose is kept for the wreck
/// (Destroyed), as VehicleControl does for the player's car.
/// </summary>
public class AIDriverMotor : MonoBehaviour {

	//for position of the wreck
	public static Vector3 destroyed;
	public static Quaternion des;

	void FixedUpdate () {
		if(FireWeapon.explosion) {
			destroyed = transform.position;
			des = transform.rotation;
		}
	}

}
