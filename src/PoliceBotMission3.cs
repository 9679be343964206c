/*
 * Drives a mission bot car toward the player. It does not move the body itself: each frame it
 * writes static control values (accel, steer, torque, wheelAng, stopLight, back). Update works out
 * the bearing from the bot to the player and casts rays along that bearing to see whether a curb
 * blocks the way. It then chooses between chasing, reversing and curb avoidance, with later stages
 * overriding earlier ones and win or fail checked last. Trigger flags from OnTriggerMission3 and
 * the backAccess latch decide when reversing is allowed, and OnTriggerEnter sets turn, which
 * lowers the speed cap at named junction triggers.
 */
using UnityEngine;

public class PoliceBotMission3 : MonoBehaviour
{
	Vector3 pos;
	Vector3 posL;
	Vector3 posR;
	Vector3 posPlayer;
	Vector3 direction;

	/// <summary>
	/// Half-width in degrees of the band around the bearing where forward steering is zero.
	/// </summary>
	float deadZone = 1.0f;
	/// <summary>
	/// Static, so one value is shared by every instance of this component; 1 is full lock, and
	/// smaller values are set as the heading nears the bearing or as a curb ahead gets further
	/// away.
	/// </summary>
	public static float wheelAng;
	/// <summary>
	/// Length of the four curb rays, and also the divisor that maps a hit distance to wheelAng.
	/// </summary>
	float forwardDistance = 40;
	/// <summary>
	/// Normal cap on BotControl.speed; MaxTurnSpeed replaces it while turn is set, and maxSpeed
	/// holds whichever applies this frame.
	/// </summary>
	float MaxSpeed = 170;
	float MaxTurnSpeed = 80;
	float distanceL;
	float distanceR;
	/// <summary>
	/// Heading error in degrees beyond which, within 60 units of the player, back2 is raised.
	/// </summary>
	float back2Angle = 55;
	bool hitL;
	bool hitR;

	public static bool back;
	bool noHit;
	bool stop;
	public static bool stopLight;

	public static float torque;
	public static float angle;
	public static float angleNear;
	public static float steer;
	public static float accel;
	public static float distance;
	public static float distanceLeft;
	public static float distanceRight;
	float pastDistance;
	bool distanceIncrement;
	float maxSpeed;
	/// <summary>
	/// Only bit 0 is set, so the rays toward the player see just the Default layer.
	/// </summary>
	int layerMask = 1;

	public GameObject lazerR;
	public GameObject lazerL;
	public GameObject lazerSL;
	public GameObject lazerSR;
	public GameObject pointL;
	public GameObject pointR;
	public GameObject L;
	public GameObject R;

	float speedVectorX;
	float speedVectorZ;
	public static float relativeSpeed;
	public static bool collide;
	

	/// <summary>
	/// Computed late in Update and read near its top on the following frame, so an over-large
	/// heading error starts reversing one frame later.
	/// </summary>
	bool back2;
	public static bool BTouch;
	public static bool BCube;
	/// <summary>
	/// Latch: cleared when a front trigger touches, and set again only once neither leftB nor
	/// rightB is active; while it is false, reversing is suppressed.
	/// </summary>
	public static bool backAccess = true;


	AudioSource source;
	public static Collider ignored;
	public GameObject cube;

	/// <summary>
	/// Written only by OnTriggerEnter, so it keeps its value until another named trigger is
	/// entered.
	/// </summary>
	bool hitCurb;
	bool turn;
	bool turnL;
	bool turnR;
	bool brake;
	bool miss;

	void Start()
	{
		// Both lookups run once here, so cube and lazerL must be assigned before the scene starts.
		ignored = cube.GetComponent<Collider>();
		source = lazerL.GetComponent<AudioSource>();
		maxSpeed = MaxSpeed;
	}


	//--------------------------------------------------------------------------------------------Update
	void Update()
	{
		//-----------------------------------------------------Crash
		if (VehicleControl.crash) 
		{
			// Resetting the shared flag consumes the crash event, so the sound plays once per
			// crash rather than every frame.
			VehicleControl.crash = false;
			source.Play();
		}

		//-----------------------back
		BTouch = false;
		// Recomputed from scratch each frame from the two front triggers.
		if (OnTriggerMission3.frontL || OnTriggerMission3.frontR)
		{
			BTouch = true;
		}
		if (BTouch) 
		{
			// Once cleared, backAccess stays false across frames until the leftB/rightB check
			// below sets it again.
			backAccess = false;
		}
		// Ends true only if leftB or rightB is set.
		BCube = true;
		if (!OnTriggerMission3.leftB && !OnTriggerMission3.rightB) 
		{
			BCube = false;
		}
		if (!BCube) 
		{
			backAccess = true;
		}

		//----------------------------------------RelativeSpeed
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		// Planar speed of the player relative to the bot, ignoring y; for example, player velocity
		// (10, 0) and bot velocity (4, 8) in x and z differ by (6, -8), giving 10.
		relativeSpeed = Mathf.Sqrt ((VehicleControl.speedVectorX - speedVectorX) * (VehicleControl.speedVectorX - speedVectorX) + (VehicleControl.speedVectorZ - speedVectorZ) * (VehicleControl.speedVectorZ - speedVectorZ));
		
		// Reset every frame, so the cap drops to MaxTurnSpeed only while turn is still set.
		maxSpeed = MaxSpeed;
		//---------------------slow on turn
		if (turn)
		{
			maxSpeed = MaxTurnSpeed;
		}

		//---------------throttle
		if (!OnTriggerMission3.back)
		{
			// Skipped while reversing, so accel and torque keep their earlier values until a
			// reverse block below sets them.
			accel = 0;
			if (BotControl.speed < maxSpeed)
			{
				accel = 1;		
			}
			torque = 100;
		}
		//---------brake
		if (turn && BotControl.speed > 70) 
		{
			// Whenever turn is set and speed exceeds 70, braking overrides the throttle above,
			// whatever the reverse state.
			accel = -1;
			torque = 200;
		}
		stopLight = false;

		//---------------------------------------------back direction correction
		back = false;
		noHit = false;
		// Reads back2 from the previous frame, since it is cleared just after these checks and
		// recomputed below.
		if (OnTriggerMission3.backL || OnTriggerMission3.backR || back2)
		{
			OnTriggerMission3.back = true;
		}
		if (!OnTriggerMission3.left && !OnTriggerMission3.right && !back2)
		{
			OnTriggerMission3.back = false;
		}
		// backAccess has the final say: with the latch cleared, no reversing is set here however
		// the triggers read.
		if (!backAccess)
		{
			OnTriggerMission3.back = false;
		}
		
		back2 = false;



		posL = L.transform.position;
		posR = R.transform.position;
		pos = transform.position;
		posPlayer = VehicleControl.carPosition;
		// Horizontal distance to the player, using x and z only.
		distance = Mathf.Sqrt ((pos.x - posPlayer.x) * (pos.x - posPlayer.x) + (pos.z - posPlayer.z) * (pos.z - posPlayer.z));

		// angleNear is the bearing to the player in degrees, 0 along +z and increasing toward +x,
		// matching transform.eulerAngles.y. Offsets of (10, 10), (10, -10), (-10, -10) and (-10,
		// 10) in x and z give 45, 135, 225 and 315. With equal x and the player ahead in z, the
		// fourth branch runs last and gives 360. If the positions coincide, no branch matches and
		// the old value stays.
		if (posPlayer.z > pos.z && posPlayer.x >= pos.x) 
		{
			angleNear = Mathf.Atan((posPlayer.x - pos.x)/(posPlayer.z - pos.z))*180/Mathf.PI;
		}
		
		if (posPlayer.z < pos.z && posPlayer.x >= pos.x)
		{
			angleNear = 180 - Mathf.Atan((posPlayer.x - pos.x) / (pos.z - posPlayer.z)) * 180 / Mathf.PI;
		}
		
		if (posPlayer.z < pos.z && posPlayer.x <= pos.x) 
		{
			angleNear = 180 + Mathf.Atan((pos.x - posPlayer.x)/(pos.z - posPlayer.z))*180/Mathf.PI;
		}
		
		if (posPlayer.z > pos.z && posPlayer.x <= pos.x) 
		{
			angleNear = 360 - Mathf.Atan((pos.x - posPlayer.x)/(posPlayer.z - pos.z))*180/Mathf.PI;
		}
		
		if (posPlayer.z == pos.z && posPlayer.x > pos.x) 
		{
			angleNear = 90;
		}
		
		if (posPlayer.z == pos.z && posPlayer.x < pos.x)
		{
			angleNear = 270;
		}
		angle = angleNear;
		
		
		direction = new Vector3 (0.0F, angleNear, 0.0F); 
		// Turning both probe points to the bearing makes their forward rays aim straight at the
		// player.
		pointL.transform.eulerAngles = direction;
		pointR.transform.eulerAngles = direction;


		//-------------------correction towards target
		Ray rayPosL = new Ray (pointL.transform.position, pointL.transform.forward);
		RaycastHit hitL1;
		Ray rayPosR = new Ray (pointR.transform.position, pointR.transform.forward);
		RaycastHit hitR1;
		

		hitCurb = false;
		// Ray length is the distance to the player, so only objects short of the player count;
		// hitCurb is set if either probe ray's first hit is Curb-tagged.
		if (Physics.Raycast(rayPosL, out hitL1, distance, layerMask)) {
			if (hitL1.transform.tag == "Curb")
			{
				hitCurb = true;		
			}
		}
		if (Physics.Raycast(rayPosR, out hitR1, distance, layerMask)) {
			if (hitR1.transform.tag == "Curb") 
			{
			    hitCurb = true;
			}
		}

		
		// Both branches treat a clear path the same way; noHit ends false only when a probe ray's
		// first hit is a curb.
		if (Physics.Raycast (rayPosL, out hitL1, distance, layerMask) || Physics.Raycast (rayPosR, out hitR1, distance, layerMask))
		{
			if (hitCurb)
			{
				
			}
			else
			{
				noHit = true;
				angle = angleNear;
				
				// Within 60 units, a heading error above back2Angle flags back2 for the next
				// frame. The three branches wrap the difference across 0/360: for bearing 350 and
				// heading 10, the first gives |350 - 360 - 10| = 20, so no reverse.
				if (distance<60) {
					if (transform.eulerAngles.y < 90 && angle > 270)
					{
						if(Mathf.Abs(angle - 360 - transform.eulerAngles.y) > back2Angle)
						{
							back2 = true;
						}
					}
					else
					{
						if (transform.eulerAngles.y > 270 && angle < 90)
						{
							if(Mathf.Abs(angle - transform.eulerAngles.y + 360) > back2Angle)
							{
								back2 = true;
							}
						}
						else
						{
							if(Mathf.Abs(angle - transform.eulerAngles.y) > back2Angle)
							{
								back2 = true;
							}
						}
					}
				}
				
				// When reversing, the side whose point (posL or posR) is nearer the player picks
				// steer: a nearer posL gives 1, otherwise -1, with reverse throttle at torque 60.
				if (OnTriggerMission3.back)
				{
					distanceLeft = Mathf.Sqrt((posL.x - posPlayer.x) * (posL.x - posPlayer.x) + (posL.z - posPlayer.z) * (posL.z - posPlayer.z));
					distanceRight = Mathf.Sqrt((posR.x - posPlayer.x) * (posR.x - posPlayer.x) + (posR.z - posPlayer.z) * (posR.z - posPlayer.z));
					accel = -1;
					torque = 60;
					if (distanceLeft<distanceRight)
					{
						steer = 1;
					}
					else
					{
						steer = -1;
					}	
					
					stopLight = true;
					back = true;	
				}	
			}
		}
		else
		{
			// With no ray hit at all, the same heading check and reverse steering run as in the
			// branch above.
			noHit = true;
			angle = angleNear;
			
			if (distance<60) {
				if (transform.eulerAngles.y < 90 && angle > 270)
				{
					if(Mathf.Abs(angle - 360 - transform.eulerAngles.y) > back2Angle)
					{
						back2 = true;
					}
				}
				else
				{
					if (transform.eulerAngles.y > 270 && angle < 90)
					{
						if(Mathf.Abs(angle - transform.eulerAngles.y + 360) > back2Angle)
						{
							back2 = true;
						}
					}
					else
					{
						if(Mathf.Abs(angle - transform.eulerAngles.y) > back2Angle)
						{
							back2 = true;
						}
					}
				}
			}
			
			if (OnTriggerMission3.back)
			{
				distanceLeft = Mathf.Sqrt((posL.x - posPlayer.x) * (posL.x - posPlayer.x) + (posL.z - posPlayer.z) * (posL.z - posPlayer.z));
				distanceRight = Mathf.Sqrt((posR.x - posPlayer.x) * (posR.x - posPlayer.x) + (posR.z - posPlayer.z) * (posR.z - posPlayer.z));
				if (distanceLeft<distanceRight)
				{
					steer = 1;
				}
				else
				{
					steer = -1;
				}
				
				accel = -1;
				torque = 60;
				stopLight = true;
				back = true;	
			}
		}

		
		//---------------------Wheel angle
		wheelAng = 1f;

		// wheelAng starts at full lock, drops to 0.15 within 15 degrees of the bearing, then to
		// 0.1 within 5; the second block runs after the first, so the tighter value wins.
		if (transform.eulerAngles.y < 90 && angle > 270)
		{
			if(Mathf.Abs(angle - 360 - transform.eulerAngles.y) <15)
			{
				wheelAng = 0.15f;
			}
		}
		else
		{
			if (transform.eulerAngles.y > 270 && angle < 90)
			{
				if(Mathf.Abs(angle - transform.eulerAngles.y + 360) < 15)
				{
					wheelAng = 0.15f;
				}
			}
			else
			{
				if(Mathf.Abs(angle - transform.eulerAngles.y) < 15)
				{
					wheelAng = 0.15f;
				}
			}
		}

		if (transform.eulerAngles.y < 90 && angle > 270)
		{
			if(Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 5)
			{
				wheelAng = 0.1f;
			}
		}
		else
		{
			if (transform.eulerAngles.y > 270 && angle < 90)
			{
				if(Mathf.Abs(angle - transform.eulerAngles.y + 360) < 5)
				{
					wheelAng = 0.1f;
				}
			}
			else
			{
				if(Mathf.Abs(angle - transform.eulerAngles.y) < 5)
				{
					wheelAng = 0.1f;
				}
			}
		}
		



		//----------------------------------------------------------Steer
		if (!back)
		{			
			// The sign of steer is chosen by the shorter way round to the bearing, with a dead zone
			// of deadZone degrees. The two edge blocks below handle bearings within deadZone of 0 or
			// 360.
			if (angle <= 180 && angle >= deadZone)
			{
				
				// Bearing 90 example: a heading of 150 lies in (91, 270) and gives -1, headings of
				// 30 or 300 give 1, and headings from 89 to 91 give 0.
				if(transform.eulerAngles.y < angle + 180 && transform.eulerAngles.y > angle + deadZone)
				{
					steer = -1;
				}
				else
				{
					if(transform.eulerAngles.y >= angle + 180 || transform.eulerAngles.y < angle - deadZone)
					{
						steer = 1;
					}
					else
					{
						steer = 0;
					}
				}
			}
			
			if (angle > 180 && angle <= 360 - deadZone)
			{
				
				// Mirror case past 180; with bearing 270, headings in (90, 269) give 1, headings
				// up to 90 or above 271 give -1.
				if(transform.eulerAngles.y > angle - 180 && transform.eulerAngles.y < angle - deadZone)
				{
					steer = 1;
				}
				else
				{
					if(transform.eulerAngles.y <= angle - 180 || transform.eulerAngles.y > angle + deadZone)
					{
						steer = -1;
					}
					else
					{
						steer = 0;
					}
				}
			}
			
			if (angle < deadZone)
			{
				// For a bearing below deadZone, headings clockwise of it beyond the dead zone, up
				// to 180 + angle, give -1; headings between 180 + angle and 360 + angle - deadZone
				// give 1; all others give 0.
				steer = 0;
				if (transform.eulerAngles.y <= 180 + angle)
				{
					if (transform.eulerAngles.y > angle + deadZone)
					{
						steer = -1;
					}
				}
				if (transform.eulerAngles.y > 180 + angle)
				{
					if (transform.eulerAngles.y < 360 + angle - deadZone)
					{
						steer = 1;
					}
				}
			} 
			
			
			if (angle > 360 - deadZone)
			{
				// Mirror case near 360, which also covers a bearing of exactly 360 from the
				// calculation above.
				steer = 0;
				if (transform.eulerAngles.y >= angle - 180)
				{
					if (transform.eulerAngles.y < angle - deadZone)
					{
						steer = 1;
					}
				}
				if (transform.eulerAngles.y > angle + deadZone - 360)
				{
					if (transform.eulerAngles.y < angle - 180)
					{
						steer = -1;
					}
				}
				
			}

		}





		//--------------------------------------------------------------------------------Far raycasts
		miss = false;
		// Set when the wrapped heading error exceeds 30 degrees.
		if (transform.eulerAngles.y < 90 && angle > 270)
		{
			if(Mathf.Abs(angle - 360 - transform.eulerAngles.y) > 30)
			{
				miss = true;
			}
		}
		else
		{
			if (transform.eulerAngles.y > 270 && angle < 90)
			{
				if(Mathf.Abs(angle - transform.eulerAngles.y + 360) > 30)
				{
					miss = true;
				}
			}
			else
			{
				if(Mathf.Abs(angle - transform.eulerAngles.y) > 30)
				{
					miss = true;
				}
			}
		}

		turnL = false;
		turnR = false;
	// Curb avoidance replaces chasing when a curb blocks the path to the player, or when the bot
	// is more than 30 degrees off the bearing at a speed above 40. steer is zeroed first, so only
	// curb hits turn the car.
	if (!noHit || (miss && BotControl.speed > 40))
	{
		hitL = false;
		hitR = false;
		steer = 0;
		Ray rayL = new Ray (lazerL.transform.position, lazerL.transform.forward);
		RaycastHit hit;
		// Front rays are unmasked and reach forwardDistance. Any Curb-tagged hit records its
		// distance, and a hit on an object not named "Cube" or "Barier" also forces a hard turn to
		// the opposite side.
		if (Physics.Raycast (rayL, out hit, forwardDistance))
		{
			if (hit.transform.tag == "Curb")
			{
				hitL = true;
				distanceL = hit.distance;
				if (hit.transform.name != "Cube" && hit.transform.name != "Barier")
				{
					turnR = true;
				}
			}
		}
		
		Ray rayR = new Ray (lazerR.transform.position, lazerR.transform.forward);
		if (Physics.Raycast (rayR, out hit, forwardDistance))
		{
			if (hit.transform.tag == "Curb")
			{
				hitR = true;
				distanceR = hit.distance;
				if (hit.transform.name != "Cube" && hit.transform.name != "Barier")
				{
					turnL = true;
				}
			}
		}
		
		//-----------------------keep only the turn away from the nearer curb
		if (turnL && turnR && distanceL < distanceR)
		{
			// Equal distances pass neither test and leave both flags set.
			turnL = false;
		}
		
		if (turnL && turnR && distanceL > distanceR)
		{
			turnR = false;
		}
		
		// Side rays run after that pruning, so they can set both flags again; if both end true,
		// the turnR block below runs last and wins.
		Ray raySL = new Ray (lazerSL.transform.position, lazerSL.transform.forward);
		if (Physics.Raycast (raySL, out hit, forwardDistance))
		{
			if (hit.transform.tag == "Curb" && hit.transform.name != "Cube" && hit.transform.name != "Barier")
			{
				turnR = true;
			}
		}
		
		Ray raySR = new Ray (lazerSR.transform.position, lazerSR.transform.forward);
		if (Physics.Raycast (raySR, out hit, forwardDistance))
		{
			if (hit.transform.tag == "Curb" && hit.transform.name != "Cube" && hit.transform.name != "Barier")
			{
				turnL = true;
			}
		}
		//-----------------------------------------------Změna distance
		if (hitL)
		{
			// Steering away from a curb grows with nearness: wheelAng = 1 - 0.9 × d / 40, so a hit
			// at 0 gives 1, at 20 gives 0.55 and at 40 gives 0.1.
			steer = 1;
			wheelAng = 1-0.9f*(distanceL/forwardDistance);
		}
		
		if (hitR)
		{
			steer = -1;
			wheelAng = 1-0.9f*(distanceR/forwardDistance);
		}
		
		if (hitL && hitR)
		{
			// When both front rays hit, the nearer curb decides; a tie goes to the right ray and
			// steer -1.
			steer = 0;
			if (distanceL < distanceR)
			{
				steer = 1;
				wheelAng = 1-0.9f*(distanceL/forwardDistance);	
			}	
			
			
			if (distanceL >= distanceR)
			{
				steer = -1;
				wheelAng = 1-0.9f*(distanceR/forwardDistance);	
			}
		}
		
		
	}



		// Hard turns (turnL, turnR) override the steering above at full lock.
		if (turnL)
		{
			steer = -1;
			wheelAng = 1;		
		}
		
		if (turnR)
		{
			steer = 1;
			wheelAng = 1;
		}

		//----------------------------- Crash
		if (!noHit && OnTriggerMission3.back) 
		{
			// Reversing after a blocked bearing; the steer signs here are the reverse of those in
			// the forward curb block.
			accel = -1f;
			torque = 60;
			stopLight = true;
			back = true;
			
			//----------------------------Back forward
			if (hitL)
			{
				steer = -1;
				wheelAng = 1-0.9f*(distanceL/forwardDistance);
			}
			
			if (hitR)
			{
				steer = 1;
				wheelAng = 1-0.9f*(distanceR/forwardDistance);
			}
			
			if (hitL && hitR)
			{
				steer = 0;
				if (distanceL < distanceR)
				{
					steer = -1;
					wheelAng = 1-0.9f*(distanceL/forwardDistance);	
				}	
				
				
				if (distanceL >= distanceR)
				{
					steer = 1;
					wheelAng = 1-0.9f*(distanceR/forwardDistance);	
				}
			}
			// This block always ends at full lock, 1, after the steer sign is chosen.
			wheelAng = 1f;

		}
		
		// Runs last, so a win or a failure zeroes accel and steer over every earlier decision;
		// torque and wheelAng are left as set.
		if (DistanceSnow.win || VehicleControl.fail)
		{
			accel = 0;
			steer = 0;
		}
	}



	/// <summary>
	/// Each named trigger is checked against the bot's heading: one range sets
	/// TownOrientation.collideN and turn, the other sets TownOrientation.collN and clears turn. The
	/// ranges are (90, 270), facing toward -z; below 90 or above 270, toward +z; above 180, toward
	/// -x; and below 180, toward +x. A heading exactly on a bound, such as 90 or 180, falls to the
	/// else branch.
	/// </summary>
	void OnTriggerEnter (Collider collider)
	{
		if (collider.transform.name == "Trigger1")
		{
			if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)
			{
				TownOrientation.collide1 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll1 = true;
				turn = false;
			}
		}
		
		if (collider.transform.name == "Trigger2")
		{
			if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)
			{
				TownOrientation.collide2 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll2 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger3")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide3 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll3 = true;
				turn = false;
			}
		}
		
		if (collider.transform.name == "Trigger4")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide4 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll4 = true;
				turn = false;
			}
		}
		
		if (collider.transform.name == "Trigger5")
		{
			if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)
			{
				TownOrientation.collide5 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll5 = true;
				turn = false;
			}
		}
		
		
		if (collider.transform.name == "Trigger6")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide6 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll6 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger7")
		{
			if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)
			{
				TownOrientation.collide7 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll7 = true;
				turn = false;
			}
		}
		
		if (collider.transform.name == "Trigger8")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide8 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll8 = true;
				turn = false;
			}
		}
		
		if (collider.transform.name == "Trigger9")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide9 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll9 = true;
				turn = false;
			}
		}
		
		
		
		if (collider.transform.name == "Trigger10")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide10 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll10 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger11")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide11 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll11 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger12")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide12 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll12 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger13")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide13 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll13 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger14")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide14 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll14 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger15")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide15 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll15 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger16")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide16 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll16 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger17")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide17 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll17 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger18")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide18 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll18 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger19")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide19 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll19 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger20")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide20 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll20 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger21")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide21 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll21 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger22")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide22 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll22 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger23")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide23 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll23 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger24")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide24 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll24 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger25")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide25 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll25 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger26")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide26 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll26 = true;
				turn = false;
			}
		}
		
		
		if (collider.transform.name == "Trigger27")
		{
			if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)
			{
				TownOrientation.collide27 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll27 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger28")
		{
			if (transform.eulerAngles.y > 180)
			{
				TownOrientation.collide28 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll28 = true;
				turn = false;
			}
		}
		
		
		if (collider.transform.name == "Trigger29")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide29 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll29 = true;
				turn = false;
			}
		}
		if (collider.transform.name == "Trigger30")
		{
			if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 270)
			{
				TownOrientation.collide30 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll30 = true;
				turn = false;
			}
		}
		
		if (collider.transform.name == "Trigger31")
		{
			if (transform.eulerAngles.y < 90 || transform.eulerAngles.y > 270)
			{
				TownOrientation.collide31 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll31 = true;
				turn = false;
			}
		}
		
		
		
		if (collider.transform.name == "Trigger32")
		{
			if (transform.eulerAngles.y < 180)
			{
				TownOrientation.collide32 = true;
				turn = true;
			}
			else
			{
				TownOrientation.coll32 = true;
				turn = false;
			}
		}
		
		
		
		
	}


	/// <summary>
	/// brake is true while the bot stays inside any Brake-tagged trigger, and is cleared on exit
	/// from one.
	/// </summary>
	void OnTriggerStay(Collider coll)
	{
		if (coll.transform.tag == "Brake")
		{
			brake = true;
		}
	}
	
	void OnTriggerExit(Collider coll)
	{
		if (coll.transform.tag == "Brake")
		{
			brake = false;
		}
	}
}
