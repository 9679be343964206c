/*
 * Attached to objects told apart by their own name. When one enters a collider named "Outside", it
 * sets the matching static flag: false for Direct1/11/21/31 and true for the "L" versions. Only
 * right1, right11, right21 and right31 are written here.
 */
using UnityEngine;

public class Direct : MonoBehaviour {
	public static bool right1;
	public static bool right2;
	public static bool right3;

	public static bool right11;
	public static bool right12;
	public static bool right13;

	public static bool right21;
	public static bool right22;
	public static bool right23;

	public static bool right31;
	public static bool right32;
	public static bool right33;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider coll) {
		if(coll.transform.name == "Outside" && transform.name == "Direct1") {
			right1 = false;
		}
		if(coll.transform.name == "Outside" && transform.name == "Direct11") {
			right11 = false;
		}
		if(coll.transform.name == "Outside" && transform.name == "Direct21") {
			right21 = false;
		}
		if(coll.transform.name == "Outside" && transform.name == "Direct31") {
			right31 = false;
		}

		if(coll.transform.name == "Outside" && transform.name == "Direct1L") {
			right1 = true;
		}
		if(coll.transform.name == "Outside" && transform.name == "Direct11L") {
			right11 = true;
		}
		if(coll.transform.name == "Outside" && transform.name == "Direct21L") {
			right21 = true;
		}
		if(coll.transform.name == "Outside" && transform.name == "Direct31L") {
			right31 = true;
		}
	}
}
