/*
 * Sets the static back, left and right flags when this trigger meets colliders named Cube, CubeL
 * or CubeR. Left and right clear on exit, but back does not; Fail.Restart resets it.
 */
using UnityEngine;

public class OnTrigger : MonoBehaviour {

	public static bool left,right,back = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collider){
		if(collider.gameObject.name == "Cube"){
			back = true;
		}
		if(collider.gameObject.name == "CubeL"){
			left = true;
		}
		if(collider.gameObject.name == "CubeR"){
			right = true;
		}
	}

	void OnTriggerStay(Collider coll){

	}

	void OnTriggerExit(Collider coll){
		if(coll.gameObject.name == "CubeL"){
			left = false;
		}
		if(coll.gameObject.name == "CubeR"){
			right = false;
		}
	}

}
