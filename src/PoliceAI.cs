/*
 * Drives a bot car that chases the player's car, writing its driving outputs (accel, torque,
 * steer, currentSteer, stopLight, back, shoot, wheelAng) into public static fields for other
 * scripts to read, so every instance shares them. Each frame Update measures the flat distance and
 * compass bearing to VehicleControl.carPosition, turns the child object point to that bearing and
 * raycasts toward the player. A "Curb" hit makes it follow the lane heading chosen by trigger; any
 * other hit makes it head straight at the player, braking, reversing or setting shoot when close.
 * OnTriggerEnter picks trigger, angle and maxSpeed when the car enters lane volumes, and
 * OnTriggerStay overrides steer inside corner cubes. The final steer request is eased into
 * currentSteer by 0.1 per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoliceAI : MonoBehaviour {

    public static bool back = false;
    public static bool stopLight = false;     
    public static float torque = 0;
    /// <summary>
    /// Lane code: 1, 2, 3 and 4 map to target headings 180, 0, 270 and 90. Heading steering in
    /// Update runs only while it is above 0.
    /// </summary>
    public static int trigger = 0;  
    /// <summary>
    /// Target heading in degrees, compared against transform.eulerAngles.y, which Unity reports in
    /// the range 0 to 360.
    /// </summary>
    public static float angle = 0;
    /// <summary>
    /// Bearing from the bot to the player, clockwise from +z toward +x, matching Unity's yaw
    /// convention.
    /// </summary>
    public static float angleNear = 0;  
    public static float steer = 0;
    public static float currentSteer = 0;
    public static float accel=0;    

    /// <summary>
    /// Tolerance in degrees around angle within which heading steering asks for 0.
    /// </summary>
    float deadZone = 1; 
    /// <summary>
    /// Degrees added to or subtracted from angle in OnTriggerStay.
    /// </summary>
    float ang = 30;    

    /// <summary>
    /// Active speed cap for accel. It swaps between MaxSpeed and MaxTurnSpeed in OnTriggerEnter.
    /// </summary>
    float maxSpeed = 0;

    float MaxSpeed = 250;
    float MaxTurnSpeed = 100;

    /// <summary>
    /// Fixed world x and z limits, compared against pos in OnTriggerEnter to choose a turn heading
    /// at lane entries.
    /// </summary>
    float lZ = 2700;
    float rZ = 1800;
    float tX = -200;
    float bX= -890;

    Vector3 pos,posL,posR,posPlayer;

    public static float distance,distanceL,distanceR; 
    /// <summary>
    /// Braking and shooting range, speed / 4 + 7. At speed 40 it is 17.
    /// </summary>
    float stopDistance;           
    float pastDistance;
    /// <summary>
    /// True when the player got farther away since the last frame. Braking and shooting need it
    /// false.
    /// </summary>
    bool distanceIncrement;
    /// <summary>
    /// Set each frame to 1, 0.1 or 0.05 depending on how far the yaw is from angle.
    /// </summary>
    public static float wheelAng = 0;

    public static bool shoot=false;

    bool stop=false;
    bool noHit = false;

    public GameObject point;
    private Vector3 direction;
    public GameObject L,R;

    /// <summary>
    /// Starts at full speed cap on lane 4, heading +x (90 degrees).
    /// </summary>
    void Start () {
        maxSpeed = MaxSpeed;
        trigger = 4;
        angle = 90;
    }

    void Update() {       
    
        // While not reversing, gives full throttle only below the cap. While reversing, accel
        // keeps its last value until set below.
        if (!OnTrigger.back) {           
            accel = 0;
            if (BotControl.speed < maxSpeed) {
                accel = 1;
            }
            torque = 60;          
        }

        // These flags are cleared every frame, so each one holds only if set again later in this
        // frame.
        noHit = false;
        stopLight = false;
        back = false;
        shoot = false;

        posL = L.transform.position;
        posR = R.transform.position;
        pos = transform.position;
        posPlayer = VehicleControl.carPosition;

        pastDistance = distance;
        // Distance on the x/z plane, ignoring height. For dx 3 and dz 4 it gives 5.
        distance = Mathf.Sqrt((pos.x - posPlayer.x) * (pos.x - posPlayer.x) + (pos.z - posPlayer.z) * (pos.z - posPlayer.z));
        distanceIncrement = false;
        if (pastDistance < distance) {
            distanceIncrement = true;
        }

        // Quadrant-by-quadrant atan bearing. For dx 10, dz 10 it gives 45; for dx 10, dz -10 it
        // gives 180 - 45 = 135. With equal x and the player ahead, both the first and fourth tests
        // match and the fourth wins, giving 360. When both coordinates are equal, nothing matches
        // and the old value stays.
        if (posPlayer.z > pos.z && posPlayer.x >= pos.x)
            angleNear = Mathf.Atan((posPlayer.x - pos.x) / (posPlayer.z - pos.z)) * 180 / Mathf.PI;
        if (posPlayer.z < pos.z && posPlayer.x >= pos.x)
            angleNear = 180 - Mathf.Atan((posPlayer.x - pos.x) / (pos.z - posPlayer.z)) * 180 / Mathf.PI;
        if (posPlayer.z < pos.z && posPlayer.x <= pos.x)
            angleNear = 180 + Mathf.Atan((pos.x - posPlayer.x) / (pos.z - posPlayer.z)) * 180 / Mathf.PI;
        if (posPlayer.z > pos.z && posPlayer.x <= pos.x)
            angleNear = 360 - Mathf.Atan((pos.x - posPlayer.x) / (posPlayer.z - pos.z)) * 180 / Mathf.PI;
        if (posPlayer.z == pos.z && posPlayer.x > pos.x) {
            angleNear =90;
        }
        if (posPlayer.z == pos.z && posPlayer.x < pos.x) {
            angleNear =270;
        }       

        // Yaw-only rotation, so point.forward faces the player on the horizontal plane.
        direction = new Vector3(0, angleNear, 0);
        point.transform.eulerAngles = direction;

        RaycastHit hit;

        Ray collision = new Ray(point.transform.position, point.transform.forward);

        
        // The ray length equals the player distance. If nothing is hit, the whole block is
        // skipped: angle keeps its previous value and noHit stays false.
        if (Physics.Raycast(collision, out hit, distance)) {

            // A curb between bot and player makes it return to the heading of its current lane.
            if (hit.transform.name == "Curb") {                               
                    if (trigger == 1) {
                        angle = 180;
                    }
                    if (trigger == 2) {
                        angle = 0;
                    }
                    if (trigger == 3) {
                        angle = 270;
                    }
                    if (trigger == 4) {
                        angle = 90;
                    }                
            } else {
                // Any other hit makes it chase the player's bearing directly.
                noHit = true;

                angle = angleNear;

                stopDistance = (BotControl.speed / 4) + 7;

                if (!OnTrigger.back) {
                    // Three branches compare yaw and angle across the 0/360 wrap. With yaw 5 and
                    // angle 355, the error is |355 - 360 - 5| = 10. Facing the player within 20
                    // degrees, inside stopDistance and not falling behind, it brakes and flags
                    // back.
                    if (transform.eulerAngles.y < 90 && angle > 270) {
                        if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 20) {
                            if (distance < (stopDistance) && !distanceIncrement) {
                                accel = -1;

                                stopLight = true;
                                back = true;
                            }
                        }
                    } else if (transform.eulerAngles.y > 270 && angle < 90) {
                        if (Mathf.Abs(angle - transform.eulerAngles.y + 360) < 20) {
                            if (distance < (stopDistance) && !distanceIncrement) {
                                accel = -1;

                                stopLight = true;
                                back = true;
                            }
                        }
                    } else {
                        if (Mathf.Abs(angle - transform.eulerAngles.y) < 20) {
                            if (distance < (stopDistance)&& !distanceIncrement) {
                                accel = -1;
                                
                                stopLight = true;
                                back = true;
                            }
                        }
                    }
                }

                // Same test with a wider 45-degree cone sets shoot.
                if (transform.eulerAngles.y < 90 && angle > 270) {
                    if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 45) {
                        if (distance < (stopDistance) && !distanceIncrement) {
                            shoot = true;
                        }
                    }
                } else if (transform.eulerAngles.y > 270 && angle < 90) {
                    if (Mathf.Abs(angle - transform.eulerAngles.y + 360) < 45) {
                        if (distance < (stopDistance)  && !distanceIncrement) {
                            shoot = true;
                        }
                    }
                } else {
                    if (Mathf.Abs(angle - transform.eulerAngles.y) < 45) {
                        if (distance < (stopDistance) && !distanceIncrement) {
                            shoot = true;
                        }
                    }
                }               

                stop = false;
                // Close and nearly stopped: it halts and centres the wheel. Below speed 5, without
                // FireWeaponBot.properDirection, it starts the reverse manoeuvre through
                // OnTrigger.back.
                if (distance < stopDistance && BotControl.speed<10) {
                    accel = 0;
                    stop = true;
                    steer = 0;
                    if (!FireWeaponBot.properDirection && BotControl.speed<5) {
                        OnTrigger.back = true;
                    }
                }

                if (OnTrigger.back) {
                    // Steer sign while reversing: 1 when L is nearer the player than R, otherwise
                    // -1.
                    distanceL = Mathf.Sqrt((posL.x - posPlayer.x) * (posL.x - posPlayer.x) + (posL.z - posPlayer.z) * (posL.z - posPlayer.z));
                    distanceR = Mathf.Sqrt((posR.x - posPlayer.x) * (posR.x - posPlayer.x) + (posR.z - posPlayer.z) * (posR.z - posPlayer.z));

                    accel = -1;
                    torque = 30;

                    if (distanceL < distanceR) {
                        steer = 1;
                    } else {
                        steer = -1;
                    }

                    stopLight = true;
                    back = true;
                }
            }
        }

        // Flips to the opposite lane direction when the player is within 120 units across the lane
        // and behind the bot. Example: trigger 1, pos (0, 100), player (50, 300) gives trigger 2
        // and angle 0.
        if (trigger == 1 && Mathf.Abs(pos.x-posPlayer.x)<120 && pos.z<posPlayer.z) {
            trigger = 2;
            angle = 0;
        }
        if (trigger == 2 && Mathf.Abs(pos.x - posPlayer.x) < 120 && pos.z > posPlayer.z) {
            trigger = 1;
            angle = 180;
        }
        if (trigger == 3 && Mathf.Abs(pos.z - posPlayer.z) < 120 && pos.x < posPlayer.x) {
            trigger = 4;
            angle = 90;
        }
        if (trigger == 4 && Mathf.Abs(pos.z - posPlayer.z) < 120 && pos.x > posPlayer.x) {
            trigger = 3;
            angle = 270;
        }

        // The reverse manoeuvre ends once neither OnTrigger.left nor OnTrigger.right is set.
        if (!OnTrigger.right && !OnTrigger.left) {
            OnTrigger.back = false;
        }

        // Reapplies the reverse outputs after the clearing check, also on frames where the raycast
        // block did not run.
        if (OnTrigger.back) {

            accel = -1;
            torque = 30;

            stopLight = true;
            back = true;
        }

        // Graded by heading error: 1 beyond 15 degrees, 0.1 within 15, 0.05 within 5. The second
        // set of checks runs after the first, so the tighter bound wins. Yaw 92 with angle 90
        // gives 0.05.
        wheelAng = 1;

        if (transform.eulerAngles.y < 90 && angle > 270) {
            if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 15) {
                wheelAng = 0.1f;
            }
        } else if (transform.eulerAngles.y > 270 && angle < 90) {
            if (Mathf.Abs(angle - transform.eulerAngles.y + 360) < 15) {
                wheelAng = 0.1f;
            }
        } else {
            if (Mathf.Abs(angle - transform.eulerAngles.y) < 15) {
                wheelAng = 0.1f;
            }
        }

        if (transform.eulerAngles.y < 90 && angle > 270) {
            if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 5) {
                wheelAng = 0.05f;
            }
        } else if (transform.eulerAngles.y > 270 && angle < 90) {
            if (Mathf.Abs(angle - transform.eulerAngles.y + 360) < 5) {
                wheelAng = 0.05f;
            }
        } else {
            if (Mathf.Abs(angle - transform.eulerAngles.y) < 5) {
                wheelAng = 0.05f;
            }
        }

        // Steer toward angle by the shorter turn, with a dead band of deadZone degrees. The four
        // ranges cover targets near 360, near 0, 0..180 and 180..360, so that the wrap is handled.
        if (!back&&!stop&&trigger>0) {
            // Example: angle 359.5. Yaw 200 lies between 179.5 and 358.5, so steer is 1. Yaw 10 is
            // above 0.5 and below 179.5, so steer is -1. This branch also covers angle 360 from
            // angleNear.
            if (angle > 360-deadZone) {
                steer = 0;
                if (transform.eulerAngles.y >= angle-180) {
                    if (transform.eulerAngles.y < angle - deadZone) {
                        steer = 1;
                    }
                }
                if (transform.eulerAngles.y > angle+deadZone - 360 ) {
                    if (transform.eulerAngles.y < angle-180 ) {
                        steer = -1;
                    }
                }
            }
           
            // Example: angle 0. Yaw 30 is at most 180 and above 1, so steer is -1. Yaw 300 is
            // above 180 and below 359, so steer is 1.
            if (angle < deadZone) {
                steer = 0;
                if (transform.eulerAngles.y <= 180 + angle) {
                    if (transform.eulerAngles.y > angle+deadZone) {
                        steer = -1;
                    }
                }
                if (transform.eulerAngles.y > 180 + angle) {
                    if (transform.eulerAngles.y < 360 + angle-deadZone) {
                        steer = 1;
                    }
                }
            }
            
            // Example: angle 90. Yaw 40 is below 89 and yaw 300 is at least 270, so both give
            // steer 1. Yaw 150 gives -1, and yaw 90 gives 0.
            if (angle <= 180&& angle >= deadZone  ) {
                if (transform.eulerAngles.y < angle + 180 && transform.eulerAngles.y > angle + deadZone) {
                    steer = -1;
                }
                else if (transform.eulerAngles.y >= angle + 180 || transform.eulerAngles.y < angle - deadZone)
                {
                    steer = 1;
                }
                else
                    steer = 0;
            }
            // Example: angle 270. Yaw 200 lies between 90 and 269, so steer is 1. Yaw 30 is at
            // most 90, so steer is -1.
            if (angle > 180 && angle <= 360-deadZone) {
                if (transform.eulerAngles.y > angle - 180 && transform.eulerAngles.y < angle - deadZone) {
                    steer = 1;
                }
                else if (transform.eulerAngles.y <= angle-180 || transform.eulerAngles.y>angle+deadZone)
                {
                    steer = -1;
                }
                else
                    steer = 0;
               
            }
        }

        // Runs only when the ray hit a curb or nothing. OnTrigger.left and OnTrigger.right then
        // override steer unless stopped, and right is checked last so it wins when both are set.
        if (!noHit) {
            if (!stop) {
                if (OnTrigger.left) {
                    steer = 1;
                }
                if (OnTrigger.right) {
                    steer = -1;
                }
            }

            // While reversing on a lane, picks the steer sign from which half of the circle the
            // yaw is in, relative to that lane's axis.
            if (OnTrigger.back) {
                if (trigger == 1) {
                    if (transform.eulerAngles.y <= 180) {
                        steer = -1;
                    }
                }
                if (trigger == 1) {
                    if (transform.eulerAngles.y > 180) {
                        steer = 1;
                    }
                }
                if (trigger == 2) {
                    if (transform.eulerAngles.y <= 180) {
                        steer = 1;
                    }
                }
                if (trigger == 2) {
                    if (transform.eulerAngles.y > 180) {
                        steer = -1;
                    }
                }
                if (trigger == 3) {
                    if (transform.eulerAngles.y >= 90 && transform.eulerAngles.y < 270) {
                        steer = -1;
                    }
                }
                if (trigger == 3 && (transform.eulerAngles.y < 90 || transform.eulerAngles.y >= 270)) {
                    steer = 1;
                }
                if (trigger == 4) {
                    if (transform.eulerAngles.y >= 90 && transform.eulerAngles.y < 270) {
                        steer = 1;
                    }
                }
                if (trigger == 4 && (transform.eulerAngles.y < 90 || transform.eulerAngles.y >= 270)) {
                    steer = -1;
                }
            }
        }

        // Zeroes throttle and steer after an explosion or a win. Smoothing below still eases
        // currentSteer back toward 0.
        if (FireWeaponBot.explosion||Distance.win) {
            accel = 0;
            steer = 0;
        }

        // Moves currentSteer 0.1 per frame toward steer, clamped to -1..1. Going from 0 to 1 takes
        // 10 frames.
        if (currentSteer < steer) {
            currentSteer += 0.1f;
            if (currentSteer > 1) {
                currentSteer = 1;
            }
        }

        if (currentSteer > steer) {
            currentSteer -= 0.1f;
            if (currentSteer < -1) {
                currentSteer = -1;
            }
        }
    }

    void OnTriggerEnter(Collider collider) {
        // Enters lane 1 moving toward -z (yaw between 90 and 270): it adopts trigger 1 at full
        // speed. Otherwise it slows and turns toward 90 or 270. pos and posPlayer are the values
        // stored by the last Update, not read at contact.
        if (collider.gameObject.name == "Lane1") {//верх
            if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270) {
                trigger = 1;
                angle = 180;
                maxSpeed = MaxSpeed;
            } else {
                if (pos.z > lZ) {
                    maxSpeed = MaxTurnSpeed;

                    if (pos.x > posPlayer.x) {
                        angle = 270;
                    }
                    if (pos.x < posPlayer.x) {
                        angle = 90;
                    }
                }

                // Can override the previous choice. Example: pos (0, 2000), player (-500, 1900):
                // 100 < 500, and 0 > bX, so angle is 270. The 90 test then fails, so 270 stays.
                if (Mathf.Abs(pos.z - posPlayer.z) < Mathf.Abs(pos.x - posPlayer.x) || pos.z > posPlayer.z) {
                    maxSpeed = MaxTurnSpeed;

                    if ((pos.x > posPlayer.x && pos.x>bX)||( pos.z > lZ && pos.x > tX)) {
                        angle = 270;
                    }
                    if ( pos.x < posPlayer.x && pos.x < tX || (pos.z > lZ && pos.x < bX)) {
                        angle = 90;
                    }
                }
            }
        }
        // Mirror of lane 1 for the +z direction (trigger 2, heading 0). Here the 270 test comes
        // after the 90 test, so it wins if both match.
        if (collider.gameObject.name == "Lane2") {//низ
            if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
                trigger = 2;
                angle = 0;
                maxSpeed = MaxSpeed;
            } else {
                if (pos.z < rZ) {
                    maxSpeed = MaxTurnSpeed;

                    if (pos.x > posPlayer.x) {
                        angle = 270;
                    }
                    if (pos.x < posPlayer.x) {
                        angle = 90;
                    }
                }

                if (Mathf.Abs(pos.z - posPlayer.z) < Mathf.Abs(pos.x - posPlayer.x) || pos.z < posPlayer.z) {
                    maxSpeed = MaxTurnSpeed;

                    if ((pos.x < posPlayer.x && pos.x<tX)||(pos.z < rZ && pos.x < bX)) {
                        angle = 90;
                    }
                    if ((pos.x > posPlayer.x && pos.x>bX)|| (pos.z < rZ && pos.x > tX)) {
                        angle = 270;
                    }
                }
            }
        }
        // Lane 3 entered with yaw above 180 adopts heading 270. Otherwise it turns to 0 or 180
        // toward the player's z. trigger is left unchanged in that branch.
        if (collider.gameObject.name == "Lane3") {//право
            if (transform.eulerAngles.y > 180 ) {
                trigger = 3;
                angle = 270;
                maxSpeed = MaxSpeed;
            } else {
                if (pos.x > tX) {
                    maxSpeed = MaxTurnSpeed;

                    if (pos.z > posPlayer.z) {
                        angle = 180;
                    }
                    if (pos.z < posPlayer.z) {
                        angle = 0;
                    }
                }

                if (Mathf.Abs(pos.z - posPlayer.z) > Mathf.Abs(pos.x - posPlayer.x) || pos.x > posPlayer.x) {
                    maxSpeed = MaxTurnSpeed;

                    if ((pos.z > posPlayer.z && pos.z>rZ)||(pos.x > tX && pos.z > lZ)) {
                        angle = 180;
                    }
                    if ((pos.z < posPlayer.z && pos.z<lZ)||(pos.x > tX && pos.z < rZ)) {
                        angle = 0;
                    }
                }
            }
        }
        // Lane 4 entered with yaw below 180 adopts heading 90. Otherwise it turns to 0 or 180 by
        // the same rules as lane 3, with bX in place of tX.
        if (collider.gameObject.name == "Lane4") { //лево
            if (transform.eulerAngles.y < 180) {
                trigger = 4;
                angle = 90;
                maxSpeed = MaxSpeed;
            } else {
                if (pos.x < bX) {
                    maxSpeed = MaxTurnSpeed;

                    if (pos.z > posPlayer.z) {
                        angle = 180;
                    }
                    if (pos.z < posPlayer.z) {
                        angle = 0;
                    }
                }

                if (Mathf.Abs(pos.z - posPlayer.z) > Mathf.Abs(pos.x - posPlayer.x) || pos.x < posPlayer.x) {
                    maxSpeed = MaxTurnSpeed;

                    if ((pos.z > posPlayer.z && pos.z>rZ)||(pos.x < bX && pos.z > lZ)) {
                        angle = 180;
                    }
                    if ((pos.z < posPlayer.z && pos.z<lZ)||( pos.x < bX && pos.z < rZ)) {
                        angle = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs every physics step inside a corner cube. It steers toward angle offset by ang, 30
    /// degrees, to cut the corner. Update runs after it and sets steer again unless back or stop
    /// is set or trigger is 0.
    /// </summary>
    void OnTriggerStay(Collider coll) {
        // With angle 90 the aim is 60: steer 1 when yaw is above 240 or below 59, and -1 when yaw
        // is above 61 and at most 240.
        if (coll.gameObject.name == "Cube1") {//low
            if (trigger == 4)//вправо.вверх
            {
                steer = 0;

                if ((transform.eulerAngles.y > angle + 180 - ang) || (transform.eulerAngles.y < angle - ang - deadZone)) {
                    steer = 1;
                }
                if (transform.eulerAngles.y <= angle + 180 - ang) {
                    if (transform.eulerAngles.y > angle - ang + deadZone) {
                        steer = -1;
                    }
                }
            }
            // With angle 270 the aim is 300: steer -1 when yaw is below 120 or above 301, and 1
            // from 120 up to 299.
            if (trigger == 3)//вниз.вправо
            {
                steer = 0;

                if ((transform.eulerAngles.y < angle - 180 + ang) || (transform.eulerAngles.y > angle + ang + deadZone)) {
                    steer = -1;
                }
                if (transform.eulerAngles.y >= ang + angle - 180) {
                    if (transform.eulerAngles.y < angle + ang - deadZone) {
                        steer = 1;
                    }
                }
            }

        }
        // With angle 90 the aim is 120: steer 1 when yaw is above 300 or below 119, and -1 when
        // yaw is above 121 and at most 300.
        if (coll.gameObject.name == "Cube3") {//top
            if (trigger == 4)//вправо.вниз
            {
                steer = 0;
                if (transform.eulerAngles.y > angle + 180 + ang || transform.eulerAngles.y < angle + ang - deadZone) {
                    steer = 1;
                }
                if (transform.eulerAngles.y <= angle + 180 + ang) {
                    if (transform.eulerAngles.y > angle + ang + deadZone) {
                        steer = -1;
                    }
                }
            }
            // With angle 270 the aim is 240: steer -1 when yaw is below 60 or above 241, and 1
            // from 60 up to 239.
            if (trigger == 3)//вниз.влево
            {
                steer = 0;
                if (transform.eulerAngles.y < angle - 180 - ang || transform.eulerAngles.y > angle - ang + deadZone) {
                    steer = -1;
                }
                if (transform.eulerAngles.y >= -ang + angle - 180) {
                    if (transform.eulerAngles.y < angle - ang - deadZone) {
                        steer = 1;
                    }
                }
            }
        }
        if (coll.gameObject.name == "Cube2") {//right
            // With angle 180 the aim is 150: steer 1 when yaw is above 330 or below 149, and -1
            // when yaw is above 151 and at most 330.
            if (trigger == 1)//влево.вверх
            {
                steer = 0;
                if ((transform.eulerAngles.y > angle + 180 - ang) || (transform.eulerAngles.y < angle - ang - deadZone)) {
                    steer = 1;
                }
                if (transform.eulerAngles.y <= angle + 180 - ang) {
                    if (transform.eulerAngles.y > angle - ang + deadZone) {
                        steer = -1;
                    }
                }
            }
            // With angle 0 the aim is 30: steer -1 when yaw is between 31 and 210, and 1 at 210 or
            // above or below 29. The second test runs last.
            if (trigger == 2)//вниз.влево
            {
                steer = 0;
                if (transform.eulerAngles.y < angle + 180 + ang) {
                    if (transform.eulerAngles.y > angle + ang + deadZone) {
                        steer = -1;
                    }
                }
                if (transform.eulerAngles.y >= ang + angle + 180 || transform.eulerAngles.y < angle + ang - deadZone) {
                    steer = 1;
                }
            }
        }
        if (coll.gameObject.name == "Cube4") {//left
            // With angle 180 the aim is 210: steer 1 when yaw is between 30 and 209, and -1 at 30
            // or below or above 211.
            if (trigger == 1)//влево.вниз
            {
                steer = 0;
                if (transform.eulerAngles.y > angle - 180 + ang) {
                    if (transform.eulerAngles.y < angle + ang - deadZone) {
                        steer = 1;
                    }
                }
                if (transform.eulerAngles.y <= angle - 180 + ang || transform.eulerAngles.y > angle + ang + deadZone) {
                    steer = -1;
                }
            }
            // With angle 0 the aim is 330, written as 360 + angle - ang: steer -1 when yaw is
            // below 150 or above 331, and 1 from 150 up to 329.
            if (trigger == 2)//вверх.влево
            {
                steer = 0;
                if (transform.eulerAngles.y < angle + 180 - ang || transform.eulerAngles.y > 360 + angle - ang + deadZone) {
                    steer = -1;
                }
                if (transform.eulerAngles.y >= -ang + angle + 180) {
                    if (transform.eulerAngles.y < 360 + angle - ang - deadZone) {
                        steer = 1;
                    }
                }
            }
        }
    }
}
