/*
 * Tracks which named trigger colliders are overlapping this object, as static flags that other
 * scripts can read. OnTriggerStay raises the flag for a matching GameObject name on every physics
 * step of overlap, and OnTriggerExit lowers it. Names that match none of the strings change
 * nothing.
 */
using UnityEngine;

public class OnTriggerMission3 : MonoBehaviour {
	public static bool left, right ;
	public static bool rightB, leftB, backL, backR, back, frontL, frontR;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider collider)
	{
	}
	/// <summary>
	/// Setting the flags here rather than on enter means that if one object's exit clears a flag
	/// while another collider with the same name is still inside, the flag comes back true on the
	/// next physics step.
	/// </summary>
	void OnTriggerStay(Collider collider)
	{

		if(collider.gameObject.name == "CubeL" )
		{
			left = true;
		}
		if(collider.gameObject.name == "CubeR" )
		{
			right = true;
		}
		if(collider.gameObject.name == "TouchL" )
		{
			backL = true;
		}
		if(collider.gameObject.name == "TouchR" )
		{
			backR = true;
		}
		if(collider.gameObject.name == "BCubeL" )
		{
			leftB = true;
		}
		if(collider.gameObject.name == "BCubeR" )
		{
			rightB = true;
		}
		if(collider.gameObject.name == "BTouchL" )
		{
			frontL = true;
		}
		if(collider.gameObject.name == "BTouchR" )
		{
			frontR = true;
		}
	}
	void OnTriggerExit(Collider collider)
	{

		if(collider.gameObject.name == "CubeL" )
		{
			left = false;
		}
		if(collider.gameObject.name == "CubeR" )
		{
			right = false;
		}
		if(collider.gameObject.name == "TouchL" )
		{
			backL = false;
		}
		if(collider.gameObject.name == "TouchR" )
		{
			backR = false;
		}
		if(collider.gameObject.name == "BCubeL" )
		{
			leftB = false;
		}
		if(collider.gameObject.name == "BCubeR" )
		{
			rightB = false;
		}
		if(collider.gameObject.name == "BTouchL" )
		{
			frontL = false;
		}
		if(collider.gameObject.name == "BTouchR" )
		{
			frontR = false;
		}	
	}
}
