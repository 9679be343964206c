/*
 * Sets car control values each frame for an AI car, written to shared static fields: throttle,
 * torque, a steer sign of -1, 0 or 1, and a wheelAng turn scale. Steering first turns the yaw
 * toward the target heading angle. Two forward rays can then override it to steer away from curbs,
 * and reverse flags from OnTriggerSnow and VehicleControl can switch it to backing up. Top speed
 * is capped lower when the car is over 80 units from the player car. The static fields belong to
 * the class, so every BotAI instance shares one set.
 */
using UnityEngine;

public class BotAI : MonoBehaviour {

    private Vector3 pos;
    private Vector3 posPlayer;

    /// <summary>
    /// Turn scale: 1 for a full turn, 0.1 within 15 degrees of the target and 0.05 within 5; curb
    /// hits set it between 0.1 and 1.
    /// </summary>
    public static float wheelAng;

    public static bool back;
    public static bool stopLight;

    public static float torque;
    /// <summary>
    /// Target yaw in degrees (0..360), compared against transform.eulerAngles.y; Start resets it to
    /// 0.
    /// </summary>
    public static float angle;
    public static float steer;
    public static float accel;

    public static float distance;

    private float distanceL;
    private float distanceR;

    private bool hitL;
    private bool hitR;

    /// <summary>
    /// Curb ray length, and also the divisor for wheelAng, so a curb at the full 25 units gives 1 -
    /// 0.9 = 0.1.
    /// </summary>
    private float forwardDistance = 25;

    /// <summary>
    /// Current speed cap, reset to MaxSpeed or MaxSpeedFar each frame.
    /// </summary>
    private float maxSpeed;
    private float MaxSpeed = 120;
    private float MaxSpeedFar = 70f;

    public GameObject lazerR;
    public GameObject lazerL;

    public static Collider ignored;

    public GameObject cube;

	void Start () {
        maxSpeed = MaxSpeed;
        angle = 0;
        // cube must be assigned in the inspector, or this line throws before Update runs.
        ignored = cube.GetComponent<Collider>();
	}

    float deadZone = 1;

	void Update () {

        // This throttle check reads OnTriggerSnow.back and maxSpeed as the previous frame left
        // them, since both are updated further down. While reversing, accel and torque come from
        // the reverse block below instead.
        if (!OnTriggerSnow.back)
        {
            accel = 0;

            if (BotControl.speed < maxSpeed)
            {
                accel = 1;
            }

            torque = 70;
        }

        stopLight = false;
        back = false;

        pos = transform.position;
        posPlayer = VehicleControl.carPosition;

        // Only x and z are used, so height difference does not count toward the distance.
        distance = Mathf.Sqrt((pos.x-posPlayer.x)*(pos.x-posPlayer.x)+(pos.z-posPlayer.z)*(pos.z-posPlayer.z));

        maxSpeed = MaxSpeed;

        // Beyond 80 units the cap drops from 120 to 70, which takes effect at the next frame's
        // throttle check.
        if (distance > 80)
        {
            maxSpeed = MaxSpeedFar;
        }

        wheelAng = 1f;

        // Handles headings on either side of 0/360. Example: angle 355 and yaw 3 give 355 - 360 -
        // 3 = -8, and |-8| < 15.
        if (transform.eulerAngles.y < 90 && angle > 270)
        {
            if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 15)
            {
                wheelAng = 0.1f;
            }
        }
        else if (transform.eulerAngles.y > 270 && angle < 90)
        {
            if (Mathf.Abs(angle - transform.eulerAngles.y + 360) < 15)
            {
                wheelAng = 0.1f;
            }
        }
        else if (Mathf.Abs(angle - transform.eulerAngles.y) < 15)
        {
            wheelAng = 0.1f;
        }

        // Same test with a 5-degree window; it runs second so the tighter scale wins.
        if (transform.eulerAngles.y < 90 && angle > 270)
        {
            if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 5)
            {
                wheelAng = 0.05f;
            }
        }
        else if (transform.eulerAngles.y > 270 && angle < 90)
        {
            if (Mathf.Abs(angle - transform.eulerAngles.y + 360) < 5)
            {
                wheelAng = 0.05f;
            }
        }
        else if (Mathf.Abs(angle - transform.eulerAngles.y) < 5)
        {
            wheelAng = 0.05f;
        }

        if (!back)
        {
            // Example with angle 90: yaw 120 lies in (91, 270), so steer is -1; yaw 50 is below
            // 89, so steer is 1; yaw 90 gives 0.
            if (angle <= 180 && angle >= deadZone)
            {
                if (transform.eulerAngles.y < angle + 180 && transform.eulerAngles.y > angle + deadZone)
                {
                    steer = -1f;
                }
                else
                {
                    if (transform.eulerAngles.y >= angle + 180 || transform.eulerAngles.y < angle - deadZone)
                    {
                        steer = 1f;
                    }

                    else { steer = 0f; }
                }
            }

            // Example with angle 270: yaw 200 lies in (90, 269), so steer is 1; yaw 300 is above
            // 271, so steer is -1.
            if (angle > 180 && angle <= 360 - deadZone)
            {
                if (transform.eulerAngles.y > angle - 180 && transform.eulerAngles.y < angle - deadZone)
                {
                    steer = 1f;
                }
                else
                {
                    if (transform.eulerAngles.y <= angle - 180 || transform.eulerAngles.y > angle + deadZone)
                    {
                        steer = -1f;
                    }

                    else { steer = 0f; }
                }
            }


            // Targets within deadZone of 0 or 360 need their own wrap-around comparison, because
            // angle-deadZone or angle+deadZone would leave the 0..360 range.
            if (angle < deadZone)
            {
                steer = 0;
                if (transform.eulerAngles.y <= 180 + angle)
                {
                    if (transform.eulerAngles.y > angle + deadZone)
                    {
                        steer = -1f;
                    }
                }
                if (transform.eulerAngles.y > 180 + angle)
                {
                    if (transform.eulerAngles.y < 360 + angle - deadZone)
                    {
                        steer = 1f;
                    }
                }
            }

            if (angle > 360 - deadZone)
            {
                steer = 0;
                if (transform.eulerAngles.y >= angle - 180)
                {
                    if (transform.eulerAngles.y < angle - deadZone)
                    {
                        steer = 1f;
                    }
                }
                if (transform.eulerAngles.y > angle + deadZone - 360)
                {
                    if (transform.eulerAngles.y < angle - 180)
                    {
                        steer = -1f;
                    }
                }
            }
        }
        // The flags are cleared each frame so that a curb seen on an earlier frame stops affecting
        // steering.
        hitL = false;
        hitR = false;

        RaycastHit hit;
        Ray ray1 = new Ray(lazerL.transform.position, lazerL.transform.forward);

        if (Physics.Raycast(ray1, out hit, forwardDistance)) {
            // Only colliders tagged Curb count. Any other collider within range stops the ray and
            // leaves hitL false.
            if (hit.transform.tag == "Curb") { hitL = true; distanceL = hit.distance; }
        }
        Ray ray2 = new Ray(lazerR.transform.position, lazerR.transform.forward);
        if (Physics.Raycast(ray2, out hit, forwardDistance))
        {
            if (hit.transform.tag == "Curb") { hitR = true; distanceR = hit.distance; }
        }

        if (hitL)
        {
            steer = 1f;
            // Nearer curbs turn harder. Example: a hit at 5 units gives 1 - 0.9 * 0.2 = 0.82.
            wheelAng = 1f - 0.9f * (distanceL/forwardDistance);
        }
        if (hitR) {
            steer = -1f;
            wheelAng = 1f - 0.9f * (distanceR / forwardDistance);
        }
        // With both rays hitting, the car steers away from the nearer curb. If the two distances
        // are within 0.05, steer is 0 and wheelAng keeps the value from the hitR block.
        if (hitL && hitR)
        {
            steer = 0f;
            if (distanceL < distanceR) {
                steer = 1f;
                wheelAng = 1f - 0.9f * (distanceL / forwardDistance);
            }
            if (distanceL > distanceR) {
                steer = -1f;
                wheelAng = 1f - 0.9f * (distanceR / forwardDistance);
            }
            if(Mathf.Abs(distanceL-distanceR) < 0.05f)
            {
                steer = 0f;
            }
        }

        if (OnTriggerSnow.backL || OnTriggerSnow.backR || VehicleControl.backL || VehicleControl.backR)
        {
            OnTriggerSnow.back = true;
        }

        // This clear runs after the set above, so with no left/right contact any back flag is
        // cancelled within the same frame.
        if (!VehicleControl.right && !VehicleControl.left && !OnTriggerSnow.left && !OnTriggerSnow.right) {
            OnTriggerSnow.back = false;
            OnTriggerSnow.backL = false;
            OnTriggerSnow.backR = false;

            VehicleControl.backR = false;
            VehicleControl.backL = false;
        }

        if (OnTriggerSnow.back)
        {
            accel = -1;
            torque = 40;
            stopLight = true;
            back = true;
            // Later checks overwrite earlier ones, so the OnTriggerSnow flags take precedence over
            // the VehicleControl ones.
            if (VehicleControl.backL)
            {
                steer = -1;
            }
            if (VehicleControl.backR)
            {
                steer = 1;
            }
            if (OnTriggerSnow.backL)
            {
                steer = -1;
            }
            if (OnTriggerSnow.backR)
            {
                steer = 1;
            }
        }

        // Winning overrides both throttle and steering, including while reversing, but leaves
        // torque as set.
        if (DistanceSnow.win)
        {
            accel = 0;
            steer = 0;
        }
    }

    void OnTriggerEnter (Collider collider)
    {
        
    }

    void OnTriggerStay (Collider coll)
    {
        
    }
}
