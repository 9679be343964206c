using UnityEngine;

/// <summary>
/// Drives a computer car. Each physics step it takes accel, steer, torque, wheelAng and stopLight
/// from the AI of the current mission and turns them into its wheel colliders' torque and steering.
/// </summary>
public class BotControl : MonoBehaviour {

	//mission number 1-6; its scene is lvl + 3
	public static int lvl;

	//bot's speed in km/h
	public static float speed;
	public static bool stopLight;
	public static bool fail;

	public WheelCollider wheelFR;
	public WheelCollider wheelFL;
	public WheelCollider wheelBR;
	public WheelCollider wheelBL;

	public JWheelDrive wheelDrive = JWheelDrive.Back;
	public float maxSteerAngle = 40;

	void FixedUpdate () {

		if(lvl == 2){
			// PoliceAI eases currentSteer toward steer, so the wheels turn gradually.
			speed = Drive(PoliceAI.accel, PoliceAI.currentSteer, PoliceAI.torque, PoliceAI.wheelAng);
			stopLight = PoliceAI.stopLight;
		}
		if(lvl == 3){
			speed = Drive(BotAI.accel, BotAI.steer, BotAI.torque, BotAI.wheelAng);
			stopLight = BotAI.stopLight;
		}
		if(lvl == 4){
			speed = Drive(PoliceBotAI1.accel, PoliceBotAI1.steer, PoliceBotAI1.torque, PoliceBotAI1.wheelAng);
			stopLight = PoliceBotAI1.stopLight;
		}
		if(lvl == 5){
			speed = Drive(BotMission3.accel, BotMission3.steer, BotMission3.torque, BotMission3.wheelAng);
			stopLight = BotMission3.stopLight;
		}
		if(lvl == 6){
			speed = Drive(PoliceBotMission3.accel, PoliceBotMission3.steer, PoliceBotMission3.torque, PoliceBotMission3.wheelAng);
			stopLight = PoliceBotMission3.stopLight;
		}

	}

	/// <summary>
	/// Driven wheels get accel * torque, front wheels turn by steer * wheelAng of the full lock.
	/// Returns the car's speed in km/h.
	/// </summary>
	protected float Drive (float accel, float steer, float torque, float wheelAng) {

		float front = 0;
		float back = 0;
		if(wheelDrive != JWheelDrive.Back){
			front = accel * torque;
		}
		if(wheelDrive != JWheelDrive.Front){
			back = accel * torque;
		}
		wheelFR.motorTorque = front;
		wheelFL.motorTorque = front;
		wheelBR.motorTorque = back;
		wheelBL.motorTorque = back;

		wheelFR.steerAngle = steer * wheelAng * maxSteerAngle;
		wheelFL.steerAngle = steer * wheelAng * maxSteerAngle;

		// m/s to km/h, as VehicleControl.speed
		return rigidbody.velocity.magnitude * 3.6f;
	}

}
