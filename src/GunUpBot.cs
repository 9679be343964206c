using UnityEngine;

public class GunUpBot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Same raising as GunUp, arming the bot's weapon instead.
		if(FireWeaponBot.up & !FireWeaponBot.gunActive){
				
				Vector3 gunV = transform.localPosition;
				
				gunV.y = gunV.y + 0.006f;
				
				transform.localPosition = gunV;
				
				// The step count to arm the gun depends on the starting local height.
				if(gunV.y >= 1.206f){
					
					FireWeaponBot.gunActive = true;
					
				}
			
		}

	}

}
