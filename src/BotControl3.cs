using UnityEngine;

/// <summary>
/// The third police car of mission 4, driven by PoliceBotAI3 with BotControl's driving code.
/// </summary>
public class BotControl3 : BotControl {

	public static new float speed;
	public static new bool stopLight;
	public static new bool fail;

	void FixedUpdate () {
		speed = Drive(PoliceBotAI3.accel, PoliceBotAI3.steer, PoliceBotAI3.torque, PoliceBotAI3.wheelAng);
		stopLight = PoliceBotAI3.stopLight;
	}

}
