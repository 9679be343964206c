/// <summary>
/// Flags of mission 4's police cars: PoliceBotAI2 sets sideL and sideR when it meets the player's
/// car walls, PoliceBotAI3 reads the 3L/3R ones; Pause, Win and Fail reset them.
/// </summary>
public class Side {
	public static bool sideL, sideR;
	public static bool sideL3L, sideL3R, sideR3L, sideR3R;
}
