using UnityEngine;

public class MenuRotation : MonoBehaviour {

	//world
	public GameObject world;

	//world's angle
	private float angle;
	private Vector3 worldAngle;

	// Use this for initialization
	void Start () {
	
		//set up a null value to the y-axis
		worldAngle.y = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
		// Rotation steps at most once per frame, so the turn speed depends on frame rate.
		if(!IsInvoking("Rotate")){Invoke("Rotate",0.01f);}

	}

	//rotation function
	void Rotate(){

		//rotate by the y-axis
		worldAngle.y = worldAngle.y + 0.5f;

		//call a rotation process
		world.transform.eulerAngles = worldAngle;

	}

}
