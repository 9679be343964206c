using UnityEngine;

public class IgnoreColliderSnow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//ignore collision
	void FixedUpdate (){

		//ignore collision between the car and trees
		Physics.IgnoreCollision(VehicleControl.ignored,collider,true);

		// Which bot colliders to ignore depends on the current level number.
		if(BotControl.lvl == 3){
			Physics.IgnoreCollision(BotAI.ignored,collider,true);
		}

		if(BotControl.lvl == 4){
			Physics.IgnoreCollision(PoliceBotAI1.ignored,collider,true);
			Physics.IgnoreCollision(PoliceBotAI2.ignored,collider,true);
			Physics.IgnoreCollision(PoliceBotAI3.ignored,collider,true);

		}

	}
	
}
