/*
 * Tracks contact with named trigger colliders in three separate groups chosen by the collider's
 * tag, and exposes them as static booleans. OnTriggerEnter raises a flag only when both the
 * GameObject name and the tag match, and OnTriggerExit lowers the same flag. Tag "1" writes the
 * unsuffixed set, tag "2" the set ending in 2, and tag "3" the set ending in 3. Because the flags
 * are static, every instance of the component writes the same values, and the values last across a
 * scene load until something resets them.
 */
using UnityEngine;

public class OnTriggerSnow : MonoBehaviour {
	/// <summary>
	/// Flags for tag "1"; the two lines below hold the same flags for tags "2" and "3".
	/// </summary>
	public static bool right, left, back, backR, backL, frontR, frontL;
	public static bool right2, left2, back2, backR2, backL2, frontR2, frontL2;
	public static bool right3, left3, back3, backR3, backL3, frontR3, frontL3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	/// <summary>
	/// Example: an object named "CubeL" tagged "2" entering sets left2 only. The same name tagged
	/// "1" sets left, and tagged "5" it sets nothing.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name == "TouchL" && collider.transform.tag == "1")
		{
			backL = true;
		}
		if(collider.gameObject.name == "TouchR" && collider.transform.tag == "1")
		{
			backR = true;
		}
		if(collider.gameObject.name == "TouchBL" && collider.transform.tag == "1")
		{
			frontL = true;
		}
		if(collider.gameObject.name == "TouchBR" && collider.transform.tag == "1")
		{
			frontR = true;
		}
		if(collider.gameObject.name == "CubeL" && collider.transform.tag == "1")
		{
			left = true;
		}
		if(collider.gameObject.name == "CubeR" && collider.transform.tag == "1")
		{
			right = true;
		}
		if(collider.gameObject.name == "TouchL" && collider.transform.tag == "2")
		{
			backL2 = true;
		}
		if(collider.gameObject.name == "TouchR" && collider.transform.tag == "2")
		{
			backR2 = true;
		}
		if(collider.gameObject.name == "TouchBL" && collider.transform.tag == "2")
		{
			frontL2 = true;
		}
		if(collider.gameObject.name == "TouchBR" && collider.transform.tag == "2")
		{
			frontR2 = true;
		}
		if(collider.gameObject.name == "CubeL" && collider.transform.tag == "2")
		{
			left2 = true;
		}
		if(collider.gameObject.name == "CubeR" && collider.transform.tag == "2")
		{
			right2 = true;
		}
		if(collider.gameObject.name == "TouchL" && collider.transform.tag == "3")
		{
			backL3 = true;
		}
		if(collider.gameObject.name == "TouchR" && collider.transform.tag == "3")
		{
			backR3 = true;
		}
		if(collider.gameObject.name == "TouchBL" && collider.transform.tag == "3")
		{
			frontL3 = true;
		}
		if(collider.gameObject.name == "TouchBR" && collider.transform.tag == "3")
		{
			frontR3 = true;
		}
		if(collider.gameObject.name == "CubeL" && collider.transform.tag == "3")
		{
			left3 = true;
		}
		if(collider.gameObject.name == "CubeR" && collider.transform.tag == "3")
		{
			right3 = true;
		}
	}
	void OnTriggerStay(Collider coll)
	{

	}
	/// <summary>
	/// Name and tag are read again at exit, so the pair must still match at that moment for the
	/// flag to clear. The flag is set once on enter and cleared once on exit. If two matching
	/// colliders overlap at the same time, the flag turns false as soon as the first one leaves.
	/// </summary>
	void OnTriggerExit(Collider coll)
	{
		if(coll.gameObject.name == "TouchL" && coll.transform.tag == "1")
		{
			backL = false;
		}
		if(coll.gameObject.name == "TouchR" && coll.transform.tag == "1")
		{
			backR = false;
		}
		if(coll.gameObject.name == "TouchBL" && coll.transform.tag == "1")
		{
			frontL = false;
		}
		if(coll.gameObject.name == "TouchBR" && coll.transform.tag == "1")
		{
			frontR = false;
		}
		if(coll.gameObject.name == "CubeL" && coll.transform.tag == "1")
		{
			left = false;
		}
		if(coll.gameObject.name == "CubeR" && coll.transform.tag == "1")
		{
			right = false;
		}
		if(coll.gameObject.name == "TouchL" && coll.transform.tag == "2")
		{
			backL2 = false;
		}
		if(coll.gameObject.name == "TouchR" && coll.transform.tag == "2")
		{
			backR2 = false;
		}
		if(coll.gameObject.name == "TouchBL" && coll.transform.tag == "2")
		{
			frontL2 = false;
		}
		if(coll.gameObject.name == "TouchBR" && coll.transform.tag == "2")
		{
			frontR2 = false;
		}
		if(coll.gameObject.name == "CubeL" && coll.transform.tag == "2")
		{
			left2 = false;
		}
		if(coll.gameObject.name == "CubeR" && coll.transform.tag == "2")
		{
			right2 = false;
		}
		if(coll.gameObject.name == "TouchL" && coll.transform.tag == "3")
		{
			backL3 = false;
		}
		if(coll.gameObject.name == "TouchR" && coll.transform.tag == "3")
		{
			backR3 = false;
		}
		if(coll.gameObject.name == "TouchBL" && coll.transform.tag == "3")
		{
			frontL3 = false;
		}
		if(coll.gameObject.name == "TouchBR" && coll.transform.tag == "3")
		{
			frontR3 = false;
		}
		if(coll.gameObject.name == "CubeL" && coll.transform.tag == "3")
		{
			left3 = false;
		}
		if(coll.gameObject.name == "CubeR" && coll.transform.tag == "3")
		{
			right3 = false;
		}
	}
}
