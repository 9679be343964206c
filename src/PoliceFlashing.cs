/*
 * Sets light intensities on police-car lights according to each object's own name. Spotlights
 * follow the stopLight flag of VehicleControl, BotControl, BotControl2 or BotControl3, and red and
 * blue lights alternate every 0.3 seconds.
 */
using UnityEngine;

public class PoliceFlashing : MonoBehaviour {

	bool redOn;
	
	void Start () {
	
	}

	void Update () {
		if (VehicleControl.stopLight)
		{
			if (gameObject.name == "Spotlight")
			{
				light.intensity = 8;
			}
		}
		else
		{
			if (gameObject.name == "Spotlight")
			{
				light.intensity = 0;
			}
		}

		if (BotControl.stopLight) 
		{
			if (gameObject.name == "SpotlightBot") 
			{
				light.intensity = 8;
			} 
		}
		else 
		{
			if (gameObject.name == "SpotlightBot") 
			{
				light.intensity = 0;
			}
		}

		if (BotControl2.stopLight) 
		{
			if (gameObject.name == "SpotlightBot2") 
			{
				light.intensity = 8;
			} 
		}
		else 
		{
			if (gameObject.name == "SpotlightBot2") 
			{
				light.intensity = 0;
			}
		}

		if (BotControl3.stopLight) 
		{
			if (gameObject.name == "SpotlightBot3") 
			{
				light.intensity = 8;
			} 
		}
		else 
		{
			if (gameObject.name == "SpotlightBot3") 
			{
				light.intensity = 0;
			}
		}

		// Scheduling only when nothing is pending keeps a single Flash call queued at a time.
		if (!IsInvoking ("Flash")) 
		{
			Invoke ("Flash", 0.3f);
		}
	}

	void Flash ()
	{
		// redOn is held per object and starts false, so the first Flash sets a Redlight to 8 and a
		// Bluelight to 0.
		if (redOn)
		{
			redOn = false;
		}
		else 
		{
			redOn = true;
		}

		if (redOn) 
		{	
			if (gameObject.name == "Redlight") 
			{
				light.intensity = 8;
			} 
			if (gameObject.name == "Bluelight") 
			{
				light.intensity = 0;
			}
		}
		else 
		{
			if (gameObject.name == "Redlight") 
			{
				light.intensity = 0;
			} 
			if (gameObject.name == "Bluelight") 
			{
				light.intensity = 8;
			}
		}
	}
}
