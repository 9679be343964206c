using UnityEngine;

/// <summary>
/// The second police car of mission 4, driven by PoliceBotAI2 with BotControl's driving code.
/// </summary>
public class BotControl2 : BotControl {

	public static new float speed;
	public static new bool stopLight;
	public static new bool fail;

	void FixedUpdate () {
		speed = Drive(PoliceBotAI2.accel, PoliceBotAI2.steer, PoliceBotAI2.torque, PoliceBotAI2.wheelAng);
		stopLight = PoliceBotAI2.stopLight;
	}

}
