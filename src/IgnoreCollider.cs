using UnityEngine;

public class IgnoreCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//ignore collisions
	void FixedUpdate (){

		// Non-curb objects ignore the player car, and in levels 5 and 6 that mission's bot as
		// well.
		if(transform.tag != "Curb"){

			//ignore collision between the car and trees
			Physics.IgnoreCollision(VehicleControl.ignored,collider,true);

			if(BotControl.lvl == 5){
				Physics.IgnoreCollision(BotMission3.ignored,collider,true);
			}

			if(BotControl.lvl == 6){
				Physics.IgnoreCollision(PoliceBotMission3.ignored,collider,true);
			}

		}

		//ignore collision between cars and curbs
		if(transform.tag == "Curb"){
			// Curbs ignore both of the player's colliders.
			Physics.IgnoreCollision(VehicleControl.carCollider,collider,true);
			Physics.IgnoreCollision(VehicleControl.ignored,collider,true);
		}
		
	}

}
