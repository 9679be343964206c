/*
 * Drives a bot car each frame by writing public static control values: accel, torque, steer,
 * wheelAng, back and stopLight. It also sets checkpoint flags on TownOrientation2 as the car
 * enters named triggers. Update reads OnTriggerMission3 flags, the player's velocity and position
 * from VehicleControl, and BotControl.speed, then casts four rays from the laser objects to find
 * colliders tagged "Curb". Front-ray hits give a wheel angle that grows as the hit gets closer,
 * and some curb hits force a full-lock turn; reversing inverts the proportional steering. The turn
 * flag, set by OnTriggerEnter, lowers the speed cap in later frames.
 */
using UnityEngine;

public class BotMission3 : MonoBehaviour {

	private Vector3 pos;
	private Vector3 posPlayer;

	/// <summary>
	/// Stays in [0.1, 1] for ray-based steering and is 1 for forced turns. It is not reset each
	/// frame, so it keeps its last value on frames with no hit.
	/// </summary>
	public static float wheelAng;

	/// <summary>
	/// Both are cleared at the start of each steering pass and set true only in the reversing
	/// branch.
	/// </summary>
	public static bool back;
	public static bool stopLight;
	/// <summary>
	/// Set to 80 when not reversing, 200 when braking in a turn above speed 70, and 50 while
	/// reversing. Otherwise it keeps the previous frame's value.
	/// </summary>
	public static float torque;
	public static float steer;
	public static float accel;
	/// <summary>
	/// Horizontal distance to the player. Y is ignored, so height differences never count.
	/// </summary>
	public static float distance;

	private float distanceL;
	private float distanceR;
	/// <summary>
	/// Length of all four rays. It is also the divisor in the wheel-angle formula, so a hit at the
	/// full 45 gives the minimum angle, 0.1.
	/// </summary>
	private float forwardDistance = 45f;

	private bool hitL = false;
	private bool hitR = false;
	
	/// <summary>
	/// Per-frame speed cap: it is reset to MaxSpeed (170) each Update and dropped to MaxTurnSpeed
	/// (80) while turn is set.
	/// </summary>
	float maxSpeed;
	private float MaxSpeed = 170;
	private float MaxTurnSpeed = 80;
	
	public GameObject lazerR;
	public GameObject lazerL;

	public GameObject lazerSL;
	public GameObject lazerSR;
	/// <summary>
	/// Gates reversing. A front touch clears it, and it is set again only when both leftB and
	/// rightB are false. Between those two events it keeps its value across frames.
	/// </summary>
	public static bool backAccess = true;

	private float speedVectorX;
	private float speedVectorZ;
	/// <summary>
	/// Magnitude of the XZ velocity difference between the player and this bot.
	/// </summary>
	public static float relativeSpeed;
	public static bool BTouch;
	public static bool BCube;
	private int layerMask = 1;
	private AudioSource source;
	public static Collider ignored;
	public GameObject cube;

	void Start () {
		// cube must be assigned in the inspector; the collider is kept in a public static field.
		ignored = cube.GetComponent<Collider>();
		
		// The crash sound comes from the AudioSource on lazerL, so that object must carry one.
		source = lazerL.GetComponent<AudioSource>();
	}
	
	void Update () {

		
		// The crash flag is consumed here, so each raise of VehicleControl.crash plays the sound
		// once.
		if (VehicleControl.crash) {
			VehicleControl.crash = false;
			source.Play();
		}
		
		BTouch = false;
		if (OnTriggerMission3.frontL || OnTriggerMission3.frontR) {
			BTouch = true;
		}
		if (BTouch) {
			backAccess = false;
		}
		// BCube is true when either leftB or rightB is set. Only when both are clear does
		// backAccess reopen.
		BCube = true;
		if (!OnTriggerMission3.leftB && !OnTriggerMission3.rightB) {
			BCube = false;
		}
		if(!BCube) {
			backAccess = true;
		}
		
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;

		// Example: player velocity (10, 0) against bot velocity (4, -8) gives a difference of (6,
		// 8), so relativeSpeed = 10.
		relativeSpeed = Mathf.Sqrt (((VehicleControl.speedVectorX - speedVectorX)*(VehicleControl.speedVectorX - speedVectorX) + (VehicleControl.speedVectorZ - speedVectorZ)*(VehicleControl.speedVectorZ - speedVectorZ)));

		maxSpeed = MaxSpeed;
		if(turn) {
			maxSpeed = MaxTurnSpeed;
		}
	// This uses OnTriggerMission3.back as it stood before this frame's update further down. If
	// back turns true this frame, the reversing branch overwrites accel and torque later. At the
	// cap, accel is 0, so the bot coasts rather than brakes.
	if(!OnTriggerMission3.back)	{
		accel = 0;
		if(BotControl.speed < maxSpeed) {
			accel = 1;
		}
		torque = 80;
	}
		
		// Braking in a turn overrides the acceleration just chosen, but the reversing branch can
		// still override it later.
		if(turn && BotControl.speed > 70) {
				accel = -1;
				torque = 200;
		}
		
		stopLight = false;
		back = false;
		
		// back latches. It is set by backL or backR and cleared only when both left and right are
		// false, or when backAccess is false. The backAccess check comes last, so it always wins.
		if (OnTriggerMission3.backL || OnTriggerMission3.backR) {
			OnTriggerMission3.back = true;	
		}
		if (!OnTriggerMission3.left && !OnTriggerMission3.right) {
			OnTriggerMission3.back = false;
		}
		if(!backAccess) {
			OnTriggerMission3.back = false;
		}
		
		// Example: bot at (3, y, 4) and player at (0, y, 0) give distance 5.
		pos = transform.position;
		posPlayer = VehicleControl.carPosition;
		distance = Mathf.Sqrt( (pos.x - posPlayer.x) * (pos.x - posPlayer.x)  + (pos.z - posPlayer.z) * (pos.z - posPlayer.z) );

		bool turnL = false;
		bool turnR = false;
		
		
		// Hit flags and steer start fresh each frame. distanceL and distanceR keep stale values,
		// but they are only read when the matching hit flag is true.
		hitL = false;
		hitR = false;
		steer = 0;


		RaycastHit hit;
		// Physics.Raycast reports only the nearest collider, so any closer object without the
		// "Curb" tag hides a curb behind it.
		Ray ray = new Ray(lazerL.transform.position, lazerL.transform.forward);

		if (Physics.Raycast(ray, out hit, forwardDistance)) {
			if(hit.transform.tag == "Curb") {
				hitL = true;
				distanceL = hit.distance;

				// Curbs named "Cube" or "Barier" still set hitL for proportional steering but
				// never force a full turn.
				if (hit.transform.name != "Cube" && hit.transform.name != "Barier") {
					turnR = true;
				}
			}
		}
		
		RaycastHit hit1;
		Ray ray1 = new Ray(lazerR.transform.position, lazerR.transform.forward);
		if (Physics.Raycast(ray1, out hit1, forwardDistance)) {
			if(hit1.transform.tag == "Curb") {
				hitR= true;
				distanceR = hit1.distance;

				if (hit1.transform.name != "Cube" && hit1.transform.name != "Barier") {
					turnL = true;
				}
			}
		}
		
		// When both front rays force a turn, only the turn caused by the nearer hit is kept. With
		// equal distances both stay set, and turnR wins further down because it is applied last.
		if(turnL && turnR && distanceL < distanceR) {
			turnL = false;
		}
		
		if(turnL && turnR && distanceL > distanceR) {
			turnR = false;
		}

			// The side rays run after the tie-break above, so they can set both turns again. In
			// that case turnR wins.
			RaycastHit hit2;
			Ray ray2 = new Ray(lazerSL.transform.position, lazerSL.transform.forward);
			if (Physics.Raycast(ray2, out hit2, forwardDistance)) {
				if(hit2.transform.tag == "Curb" && hit2.transform.name != "Cube" && hit2.transform.name != "Barier") {
					turnR= true;
				}
			}

			RaycastHit hit3;
			Ray ray3 = new Ray(lazerSR.transform.position, lazerSR.transform.forward);
			if (Physics.Raycast(ray3, out hit3, forwardDistance)) {
				if(hit3.transform.tag == "Curb" && hit3.transform.name != "Cube" && hit3.transform.name != "Barier") {
					turnL= true;
				}
			}

		// Proportional steering. Example: distanceL 9 gives 1 - 0.9 × (9 / 45) = 0.82. A hit at 0
		// gives 1, and a hit at 45 gives 0.1.
		if(hitL) {
			steer = 1;
			wheelAng = 1 - 0.9f*(distanceL/forwardDistance);
		
		}
		if(hitR) {
			steer = -1;
			wheelAng = 1 - 0.9f*(distanceR/forwardDistance);

		}
		// When both front rays hit, the nearer side decides. A tie goes to steer -1 using
		// distanceR.
		if(hitL && hitR) {
			steer = 0;
			if(distanceL < distanceR) {
				steer = 1;
				wheelAng = 1 - 0.9f*(distanceL/forwardDistance);

			}
			if(distanceL >= distanceR) {
				steer = -1;
				wheelAng = 1 - 0.9f*(distanceR/forwardDistance);

			}
		}
		
		// Forced turns override the proportional steering with full lock. turnR is applied after
		// turnL, so it takes precedence.
		if(turnL) {
			steer = -1;
			wheelAng = 1;
		}
		
		if(turnR) {
			steer = 1;
			wheelAng = 1;
		}
		// While reversing, the steering signs are the opposite of the forward case and replace any
		// forced turn. The same tie rule applies, with a tie giving steer 1.
		if(OnTriggerMission3.back) {
			accel = -1;
			torque = 50;
			stopLight = true;
			back = true;

			if(hitL) {
				steer = -1;
				wheelAng = 1 - 0.9f*(distanceL/forwardDistance);

			}
			if(hitR) {
				steer = 1;
				wheelAng = 1 - 0.9f*(distanceR/forwardDistance);

			}
			if(hitL && hitR) {
				steer = 0;
				if(distanceL < distanceR) {
					steer = -1;
					wheelAng = 1 - 0.9f*(distanceL/forwardDistance);

				}
				if(distanceL >= distanceR) {
					steer = 1;
					wheelAng = 1 - 0.9f*(distanceR/forwardDistance);

				}
			}

		}
		
		// Final override: a win or a fail stops the bot from driving and steering. torque and
		// wheelAng are left as computed.
		if(DistanceSnow.win || VehicleControl.fail) {
			accel = 0;
			steer = 0;
		}
	
	}

	/// <summary>
	/// Set or cleared only in OnTriggerEnter and held until the next matching TriggerN. Update
	/// reads it to lower the speed cap and to brake above 70.
	/// </summary>
	bool turn;
	
	/// <summary>
	/// Each checkpoint TriggerN sets collideN and turn when the car's heading falls in that
	/// checkpoint's range; otherwise it sets collN. eulerAngles.y is in [0, 360). A heading
	/// exactly on its check's bound (90 and 270, or 180) falls to the else branch.
	/// </summary>
	void OnTriggerEnter(Collider collider) {

		// The name checks are independent, so one call matches at most one TriggerN. Any other
		// collider leaves turn unchanged. The flags set true here are never cleared in this class.
		if(collider.transform.name == "Trigger1") {
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270) {
				TownOrientation2.collide1 = true;
				turn = true;
			}	else {
						TownOrientation2.coll1 = true;
						turn = false;
					}
		}

		if(collider.transform.name == "Trigger2") {
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270) {
				TownOrientation2.collide2 = true;
				turn = true;
			}	else{
						TownOrientation2.coll2 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger3") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide3 = true;
				turn = true;
			}	else {
						TownOrientation2.coll3 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger4") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide4 = true;
				turn = true;
			}	else {
						TownOrientation2.coll4 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger5") {
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270) {
				TownOrientation2.collide5 = true;
				turn = true;
			}	else {
						TownOrientation2.coll5 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger6") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide6 = true;
				turn = true;
			}	else {
						TownOrientation2.coll6 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger7") {
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270) {
				TownOrientation2.collide7 = true;
				turn = true;
			}	else {
						TownOrientation2.coll7 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger8") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide8 = true;
				turn = true;
			}	else {
						TownOrientation2.coll8 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger9") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide9 = true;
				turn = true;
			}	else {
						TownOrientation2.coll9 = true;
						turn = false;
					}
		}
		
		// Example: heading 200 sets collide10 and turn; heading 100 sets coll10 and clears turn.
		if(collider.transform.name == "Trigger10") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide10 = true;
				turn = true;
			}	else {
						TownOrientation2.coll10 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger11") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide11 = true;
				turn = true;
			}	else {
						TownOrientation2.coll11 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger12") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide12 = true;
				turn = true;
			}	else {
						TownOrientation2.coll12 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger13") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide13 = true;
				turn = true;
			}	else {
						TownOrientation2.coll13 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger14") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide14 = true;
				turn = true;
			}	else {
						TownOrientation2.coll14 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger15") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide15 = true;
				turn = true;
			}	else {
						TownOrientation2.coll15 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger16") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide16 = true;
				turn = true;
			}	else {
						TownOrientation2.coll16 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger17") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide17 = true;
				turn = true;
			}	else {
						TownOrientation2.coll17 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger18") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide18 = true;
				turn = true;
			}	else {
						TownOrientation2.coll18 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger19") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide19 = true;
				turn = true;
			}	else {
						TownOrientation2.coll19 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger20") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide20 = true;
				turn = true;
			}	else {
						TownOrientation2.coll20 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger21") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide21 = true;
				turn = true;
			}	else {
						TownOrientation2.coll21 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger22") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide22 = true;
				turn = true;
			}	else {
						TownOrientation2.coll22 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger23") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide23 = true;
				turn = true;
			}	else {
						TownOrientation2.coll23 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger24") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide24 = true;
				turn = true;
			}	else {
						TownOrientation2.coll24 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger25") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide25 = true;
				turn = true;
			}	else {
						TownOrientation2.coll25 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger26") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide26 = true;
				turn = true;
			}	else {
						TownOrientation2.coll26 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger27") {
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270) 	{
				TownOrientation2.collide27 = true;
				turn = true;
				}	else {
						TownOrientation2.coll27 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger28") {
			if(transform.eulerAngles.y > 180) {
				TownOrientation2.collide28 = true;
				turn = true;
			}	else {
						TownOrientation2.coll28 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger29") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide29 = true;
				turn = true;
			}	else {
						TownOrientation2.coll29 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger30") {
			if(transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)	{
				TownOrientation2.collide30 = true;
				turn = true;
				}	else {
						TownOrientation2.coll30 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger31") {
			if(transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270) {
				TownOrientation2.collide31 = true;
				turn = true;
			}	else {
						TownOrientation2.coll31 = true;
						turn = false;
					}
		}
		
		if(collider.transform.name == "Trigger32") {
			if(transform.eulerAngles.y < 180) {
				TownOrientation2.collide32 = true;
				turn = true;
			}	else {
						TownOrientation2.coll32 = true;
						turn = false;
					}
		}
	}
	

	/// <summary>
	/// A single flag: it is true while overlapping any "Brake"-tagged trigger and cleared when
	/// leaving one.
	/// </summary>
	bool brake;
	
	void OnTriggerStay(Collider coll) {
		if(coll.transform.tag == "Brake") {
			brake = true;

		}
	}
	
	void OnTriggerExit(Collider coll) {
		if(coll.transform.tag == "Brake") {
			brake = false;

		}	
	}	
}
