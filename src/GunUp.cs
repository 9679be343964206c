using UnityEngine;

public class GunUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Raises the gun 0.006 per frame until it reaches the firing height, then arms it.
		if(FireWeapon.up & !FireWeapon.gunActive){

			Vector3 gunV = transform.localPosition;
			
			gunV.y = gunV.y + 0.006f;
			
			transform.localPosition = gunV;
			
			// Arming at y of at least 1.206 relies on the starting local height being below it;
			// from 1.2, one step arms the gun.
			if(gunV.y >= 1.206f){
				
				FireWeapon.gunActive = true;
				
			}

		}

	}

}
