/*
 * Steers a pursuit car toward the player each frame and publishes its controls in static fields:
 * accel, steer, torque, wheelAng, back and stopLight. Update runs a fixed chain in which later
 * steps overwrite earlier ones. The chain covers section-based direction and speed rules, the
 * bearing to the player, a side-by-side chase that picks a target heading, turning toward that
 * heading, two forward rays for avoidance, reversing while OnTriggerSnow.back3 is latched, section
 * rules that force a turn, and a final win stop. The trigger callbacks keep the state Update
 * reads: field, the section on a ring of 22, and the zone flags that entering named colliders sets
 * and OnTriggerExit clears. Static fields here are shared by every instance of this class.
 */
using UnityEngine;

public class PoliceBotAI3 : MonoBehaviour
{
	private Vector3 pos;
	private Vector3 posPlayer;

	/// <summary>
	/// Steering scale written each frame: 1 by default, 0.1 or 0.05 near the target heading, or
	/// derived from a ray hit distance.
	/// </summary>
	public static float wheelAng;

	/// <summary>
	/// Dead band in degrees around the target heading; steer is 0 inside it.
	/// </summary>
	private float deadZone = 1;
	/// <summary>
	/// Default ray length, and the divisor that turns a forward hit distance into wheelAng.
	/// </summary>
	private float maxForwardDistance = 25f;
	/// <summary>
	/// Ray length while any side or centre flag is set during a side-by-side chase, so only hits
	/// right at the nose steer.
	/// </summary>
	private float nearForwardDistance = 1f;
	private float sideDistance = 20f;
	/// <summary>
	/// Cap that maxSpeed is reset to; maxSpeed is lowered or raised from the player's speed during
	/// a chase.
	/// </summary>
	private float MaxSpeed = 200;
			/// <summary>
			/// Largest difference from the player's carRotation that still counts as heading the
			/// same way.
			/// </summary>
			private float chaseAngle = 120f;
			/// <summary>
			/// The bearing to the player must be more than this many degrees off this car's heading
			/// for a side-by-side chase.
			/// </summary>
			private float forwardChaseAngle = 90f;
			private float chaseBrakeAngle = 8;
	public static bool back;
	public static bool stopLight;
			/// <summary>
			/// Offset in degrees from the player's heading, used as the target when a side flag is
			/// set.
			/// </summary>
			private float correctionAngle = 10f;

	/// <summary>
	/// Written as 95 when OnTriggerSnow.back3 is clear and 40 in reverse; otherwise it keeps its
	/// last value.
	/// </summary>
	public static float torque;
	/// <summary>
	/// Target heading in degrees on the eulerAngles.y scale; set only during a side-by-side chase,
	/// otherwise kept from earlier frames, starting at 0.
	/// </summary>
	public static float angle;
	/// <summary>
	/// Bearing from this car to the player in degrees, clockwise from +z, on the same scale as
	/// eulerAngles.y.
	/// </summary>
	public static float angleNear;
	public static float steer;
	public static float accel;
	/// <summary>
	/// Horizontal distance to the player; code above its recomputation in Update reads last frame's
	/// value.
	/// </summary>
	public static float distance;

	private Vector3 direction;
	private float forwardDistance;
	private float distanceL;
	private float distanceR;
	private bool hitL;
	private bool hitR;

	private float maxSpeed;

	public GameObject lazerR;
	public GameObject lazerL;
	public GameObject sideLazerL;
	public GameObject sideLazerR;
	public GameObject point;
	public GameObject sideR;
	public GameObject sideL;

	private bool noHit;
	private bool chase;
	private bool forwardChase;
	private bool distanceIncrement;
	private float pastDistance;
			private bool stop; 

	/// <summary>
	/// Set on entering 3CentreL and 3CentreR and cleared on leaving; shared by every instance.
	/// </summary>
	public static bool centreL;
	public static bool centreR;

	public static bool forwardLimit;
	public static bool backLimit;
			/// <summary>
			/// Per-instance flags for being inside 3Left or 3Right; they gate the side-chase rules.
			/// </summary>
			private bool left;
			private bool right;

	/// <summary>
	/// Set when alongside with headings within 10 degrees; they force steer until the cars are more
	/// than 8 apart.
	/// </summary>
	public static bool pressingL;
	public static bool pressingR;

	/// <summary>
	/// Starts true, which keeps the stop rules off until a ForwardTrigger is entered.
	/// </summary>
	public static bool backChase = true;

	private bool direct;
	private bool rightDirect;
	/// <summary>
	/// Number of sections on the ring; field runs from 1 to this value and Trigger22 wraps back to
	/// 1.
	/// </summary>
	private int triggersCount = 22;
	/// <summary>
	/// Section index of this car, set by the TriggerN colliders; being static, it is one value for
	/// all instances.
	/// </summary>
	public static int field = 1;

	public static Collider ignored;
	public GameObject cube;

	// Use this for initialization
	void Start ()
	{
		// Copies the cap into the working cap and puts the cube's collider in the static ignored
		// field.
		maxSpeed = MaxSpeed;
		angle = 0;
		ignored = cube.GetComponent<Collider> ();
	}

	// Update is called once per frame
	void Update ()
	{
		// rightDirect is read from Direct.right31 each frame; direct starts true and the section
		// rules below may change it.
		rightDirect = Direct.right31;
		direct = true;

		// direct is cleared when the player's section is 1 to 11 ahead of this one in rising
		// order, wrapping past 22. For field 15 that is 16 to 22 and 1 to 4, since 15 + 11 - 22 =
		// 4.
		if (field < 12) {
			if (VehicleControl.field > field && VehicleControl.field <= field + 11)
				direct = false;
		} else {
			if (VehicleControl.field > field || VehicleControl.field <= field + 11 - triggersCount)
				direct = false;
		}
					
				// Normal drive: full throttle below the cap, coast at or above it. back3 here is
				// last frame's value, as it is updated further down; while it is set, accel and
				// torque keep their values until the reverse block sets them.
				if (!OnTriggerSnow.back3) {
						accel = 0;
						if (BotControl3.speed < maxSpeed)
								accel = 1;
						torque = 95;
				}

				stop = false;

				// The three stop rules apply only outside a back chase: the player braking or
				// reversing, this car more than 10 faster than the player, or more than 20 apart
				// by last frame's distance.
				if (VehicleControl.accel == -1 && !backChase)
						stop = true;

				if (BotControl3.speed > VehicleControl.speed + 10 && !backChase)
						stop = true;

				if (!backChase && distance>20)
						stop = true;

				// Stopping brakes with accel -1 until speed drops under 10, then coasts.
				if (stop) {
						accel = -1;

						if (BotControl3.speed < 10)
								accel = 0;
				}

				if (backChase)
						maxSpeed = MaxSpeed;

				// When neither car has rightDirect and the player is up to 5 sections behind,
				// throttle is cut and direct takes the player's flag. For field 3 the range wraps:
				// below 3 or from 22 - 5 + 3 = 20 up, so 20, 21, 22, 1 and 2.
				if (!rightDirect && !VehicleControl.rightDirect) {
						if (field >= 6) {
								if (VehicleControl.field < field && VehicleControl.field >= field - 5) {
										accel = 0;
										direct = VehicleControl.rightDirect;
								}
						} else {
								if (VehicleControl.field < field || VehicleControl.field >= triggersCount-5+field) {
										accel = 0;
										direct = VehicleControl.rightDirect;
								}
						}
				}

				// Mirror case: both have rightDirect and the player is up to 5 sections ahead. For
				// field 20 that is 21, 22 and, since 20 + 5 - 22 = 3, sections 1 to 3.
				if (rightDirect && VehicleControl.rightDirect) {
						if (field <= triggersCount - 5) {
								if (VehicleControl.field > field && VehicleControl.field <= field + 5) {
										accel = 0;
										direct = VehicleControl.rightDirect;
								}
						} else {
								if (VehicleControl.field > field || VehicleControl.field <= -triggersCount + 5 + field) {
										accel = 0;
										direct = VehicleControl.rightDirect;
								}
						}
				}
		
		// Per-frame resets; back and stopLight are raised again only by the reverse block.
		stopLight = false;
		back = false;
		forwardDistance = maxForwardDistance;
				
				// Pressing flags persist while the cars are within 8 of each other and are cleared
				// beyond that.
				if (distance > 8) {
						pressingL = false;
						pressingR = false;
		
				}
				// back3 latches on when either back flag is set and is released only when all four
				// left and right flags are clear; the release check runs second, so it wins in the
				// same frame.
				if (OnTriggerSnow.backL3 || OnTriggerSnow.backR3)
						OnTriggerSnow.back3 = true;
				if (!OnTriggerSnow.left3 && !OnTriggerSnow.right3&&!VehicleControl.left3 && !VehicleControl.right3)
						OnTriggerSnow.back3 = false;
				
				pos = transform.position;
				posPlayer = VehicleControl.carPosition;

				pastDistance = distance;
				// Distance in the XZ plane, ignoring height; offsets of 3 in x and 4 in z give 5.
				distance = Mathf.Sqrt ((pos.x-posPlayer.x)*(pos.x-posPlayer.x)+(pos.z-posPlayer.z)*(pos.z-posPlayer.z));
				distanceIncrement = false;

				if (pastDistance < distance)
						distanceIncrement = true;

				
				// Each quadrant takes atan of a positive ratio. For the player at 1 in x and -1 in
				// z the second branch gives 180 - 45 = 135. With the player straight ahead in z,
				// the first and fourth branches both match and the later one gives 360. If both
				// offsets are zero, no branch runs and the last bearing stays.
				if (posPlayer.z > pos.z && posPlayer.x >= pos.x)
						angleNear = Mathf.Atan ((posPlayer.x -pos.x)/(posPlayer.z-pos.z)) * 180 / Mathf.PI; 
					
				if (posPlayer.z < pos.z && posPlayer.x >= pos.x)
						angleNear = 180 - Mathf.Atan ((posPlayer.x -pos.x)/(pos.z-posPlayer.z)) * 180 / Mathf.PI; 
					
				if (posPlayer.z < pos.z && posPlayer.x <= pos.x)
						angleNear = 180 + Mathf.Atan ((pos.x-posPlayer.x)/(pos.z-posPlayer.z)) * 180 / Mathf.PI; 
					
				if (posPlayer.z > pos.z && posPlayer.x <= pos.x)
						angleNear = 360 - Mathf.Atan ((pos.x-posPlayer.x)/(posPlayer.z-pos.z)) * 180 / Mathf.PI; 
				
		// With equal z the ratio would divide by zero, so due +x and -x get 90 and 270 directly.
		if (posPlayer.z == pos.z && posPlayer.x > pos.x)
						angleNear = 90;
		if (posPlayer.z == pos.z && posPlayer.x < pos.x)
						angleNear = 270; 
				
		

				forwardChase = false;

		// forwardChase is set when the bearing is more than 90 off the heading. The outer branches
		// undo the 0/360 wrap when one angle is below 90 and the other above 270: heading 10 with
		// bearing 300 gives |300 - 360 - 10| = 70, not 290, so no chase.
		if (transform.eulerAngles.y < 90 && angleNear > 270) {
						if (Mathf.Abs (angleNear - 360 - transform.eulerAngles.y) > forwardChaseAngle)
								forwardChase = true;
				} else {
						if (transform.eulerAngles.y > 270 && angleNear < 90) {
								if (Mathf.Abs (angleNear - transform.eulerAngles.y + 360) > forwardChaseAngle)
										forwardChase = true;
						} else {
								if (Mathf.Abs (angleNear - transform.eulerAngles.y) > forwardChaseAngle)
										forwardChase = true;
						}
				}

				chase = false;

		// chase uses the same wrap handling to test whether the player's heading is within 120
		// degrees of this car's.
		if (transform.eulerAngles.y < 90 && VehicleControl.carRotation > 270) {
						if (Mathf.Abs (VehicleControl.carRotation - 360 - transform.eulerAngles.y) < chaseAngle)
								chase = true;
				} else {
						if (transform.eulerAngles.y > 270 && VehicleControl.carRotation < 90) {
								if (Mathf.Abs (VehicleControl.carRotation - transform.eulerAngles.y + 360) < chaseAngle)
										chase = true;
						} else {
								if (Mathf.Abs (VehicleControl.carRotation - transform.eulerAngles.y) < chaseAngle)
										chase = true;
						}
				}

				// Side-by-side chase: the player is not ahead and both head the same way, so the
				// zone flags pick a target heading and a cap. Beyond 12 apart the cap is 6 under
				// the player's speed.
				if (forwardChase && chase) {

						if (distance > 12)
						maxSpeed = VehicleControl.speed-6;
		
						if (Side.sideL3L || Side.sideR3L || Side.sideL3R || Side.sideR3R || centreL || centreR)
								forwardDistance = nearForwardDistance;
		
						// In the left zone, sideL3L aims 10 degrees below the player's heading and
						// sideR3L 10 above, wrapped into 0 to 360; a player heading of 5 gives 5 -
						// 10 + 360 = 355. If both are set, the second assignment wins.
						if (left) {
								if (Side.sideL3L) {
										if (VehicleControl.carRotation >= correctionAngle)
												angle = VehicleControl.carRotation - correctionAngle;
										else
												angle = VehicleControl.carRotation - correctionAngle + 360;
								}
				
				
								if (Side.sideR3L) {
										if (VehicleControl.carRotation < 360 - correctionAngle)
												angle = VehicleControl.carRotation + correctionAngle;
										else
												angle = VehicleControl.carRotation + correctionAngle - 360;
								}

								// With only centreL set, the car copies the player's heading and
								// speed.
								if (!Side.sideL3L && !Side.sideR3L && centreL) {
										angle = VehicleControl.carRotation;
										maxSpeed = VehicleControl.speed;
								}

								// pressingL is set once the headings are within 10 degrees, using
								// the same wrap handling.
								if (transform.eulerAngles.y < 90 && VehicleControl.carRotation > 270) {
										if (Mathf.Abs (VehicleControl.carRotation - 360 - transform.eulerAngles.y) < 10f)
												pressingL = true;
								} else {
										if (transform.eulerAngles.y > 270 && VehicleControl.carRotation < 90) {
												if (Mathf.Abs (VehicleControl.carRotation - transform.eulerAngles.y + 360) < 10f)
														pressingL = true;
										} else {
												if (Mathf.Abs (VehicleControl.carRotation - transform.eulerAngles.y) < 10f)
														pressingL = true;
										}
								}
						}

						// The right zone repeats the left rules with the R flags and sets
						// pressingR.
						if (right) {
								if (Side.sideL3R) {
										if (VehicleControl.carRotation >= correctionAngle)
												angle = VehicleControl.carRotation - correctionAngle;
										else
												angle = VehicleControl.carRotation - correctionAngle + 360;
								}

								if (Side.sideR3R) {
										if (VehicleControl.carRotation < 360 - correctionAngle)
												angle = VehicleControl.carRotation + correctionAngle;
										else
												angle = VehicleControl.carRotation + correctionAngle - 360;
								}

								if (!Side.sideL3R && !Side.sideR3R && centreR) {
										angle = VehicleControl.carRotation;
										maxSpeed = VehicleControl.speed;
								}

								if (transform.eulerAngles.y < 90 && VehicleControl.carRotation > 270) {
										if (Mathf.Abs (VehicleControl.carRotation - 360 - transform.eulerAngles.y) < 10f)
												pressingR = true;
								} else {
										if (transform.eulerAngles.y > 270 && VehicleControl.carRotation < 90) {
												if (Mathf.Abs (VehicleControl.carRotation - transform.eulerAngles.y + 360) < 10f)
														pressingR = true;
										} else {
												if (Mathf.Abs (VehicleControl.carRotation - transform.eulerAngles.y) < 10f)
														pressingR = true;
										}
								}
						}
		
						// In either side zone, forwardLimit sets the cap 4 under the player's
						// speed and backLimit 4 over; backLimit wins when both are set, being
						// assigned second.
						if (left || right) {
								if (forwardLimit) {
										maxSpeed = VehicleControl.speed - 4;
								}
				
								if (backLimit) {
										maxSpeed = VehicleControl.speed + 4;
								}
						}
				}

				// wheelAng shrinks as the heading nears the target: 0.1 within 15 degrees, then
				// the second test lowers it to 0.05 within 5.
				wheelAng = 1;

		if (transform.eulerAngles.y < 90 && angle > 270) {
						if (Mathf.Abs (angle - 360 - transform.eulerAngles.y) < 15f)
								wheelAng = 0.1f;
				} else {
						if (transform.eulerAngles.y > 270 && angle < 90) {
								if (Mathf.Abs (angle - transform.eulerAngles.y + 360) < 15f)
										wheelAng = 0.1f;
						} else {
								if (Mathf.Abs (angle - transform.eulerAngles.y) < 15f)
										wheelAng = 0.1f;
						}
				}

		if (transform.eulerAngles.y < 90 && angle > 270) {
						if (Mathf.Abs (angle - 360 - transform.eulerAngles.y) < 5f)
								wheelAng = 0.05f;
				} else {
						if (transform.eulerAngles.y > 270 && angle < 90) {
								if (Mathf.Abs (angle - transform.eulerAngles.y + 360) < 5f)
										wheelAng = 0.05f;
						} else {
								if (Mathf.Abs (angle - transform.eulerAngles.y) < 5f)
										wheelAng = 0.05f;
						}
				}
				
				// back was cleared earlier this frame, so the heading steer is worked out here and
				// later steps may replace it.
				if (!back) {
						// The car turns toward angle the shorter way, with a dead band of deadZone
						// degrees. -1 is set when the heading lies between angle + deadZone and
						// angle + 180.
						if (angle <= 180 && angle >= deadZone) {
								// Example with angle 90: heading 120 lies in (91, 270), so steer
								// is -1; heading 60 is below 89, so 1; heading 90.5 is in the
								// band, so 0.
								if (transform.eulerAngles.y < angle + 180 && transform.eulerAngles.y > angle + deadZone) {
										steer = -1;
								} else if (transform.eulerAngles.y >= angle + 180 || transform.eulerAngles.y < angle - deadZone) {
										steer = 1;
								} else {
										steer = 0;
								}
						}
						
						if (angle > 180 && angle <= 360 - deadZone) {
								// Example with angle 270: heading 200 lies in (90, 269), so steer
								// is 1; heading 300 gives -1, and so does heading 45, going the
								// shorter way through 0.
								if (transform.eulerAngles.y > angle - 180 && transform.eulerAngles.y < angle - deadZone) {
										steer = 1;
								} else if (transform.eulerAngles.y <= angle - 180 || transform.eulerAngles.y > angle + deadZone) {
										steer = -1;
								} else {
										steer = 0;
								}
						}
						
						// Targets within deadZone of 0 or 360 need their own cases because the dead
						// band wraps across 0.
						if (angle < deadZone) {
								// Example with angle 0.5: heading 100 gives -1, heading 300 gives
								// 1, and headings from 359.5 round through 1.5 give 0.
								steer = 0;
								if (transform.eulerAngles.y <= 180 + angle) {
										if (transform.eulerAngles.y > angle + deadZone) {
												steer = -1;
										}
								}
								if (transform.eulerAngles.y > 180 + angle) {
										if (transform.eulerAngles.y < 360 + angle - deadZone) {
												steer = 1;
										}
								}
						}
						
						if (angle > 360 - deadZone) {
								// Example with angle 359.5: heading 300 gives 1, heading 100 gives
								// -1, and heading 0.3 stays 0.
								steer = 0;
								if (transform.eulerAngles.y >= angle - 180) {
										if (transform.eulerAngles.y < angle - deadZone) {
												steer = 1;
										}
								}
								if (transform.eulerAngles.y > angle + deadZone - 360) {
										if (transform.eulerAngles.y < angle - 180) {
												steer = -1;
										}
								}
						}
				} 


				hitL = false;
				hitR = false;
				// The heading steer above stands unless the ray, reverse, pressing or section
				// rules below set it.

				RaycastHit hit;
				// Only the nearest hit counts. It steers only if it is tagged Curb or named
				// Police1, Player or Police2, so a nearer object of any other kind hides these.
				Ray ray = new Ray (lazerL.transform.position, lazerL.transform.forward);
				if (Physics.Raycast (ray, out hit, forwardDistance)) {
						if (hit.transform.tag == "Curb" || hit.transform.name == "Police1" || hit.transform.name == "Player" || hit.transform.name == "Police2") {
								hitL = true;
								distanceL = hit.distance;
						}
				}

				Ray ray2 = new Ray (lazerR.transform.position, lazerR.transform.forward);
				if (Physics.Raycast (ray2, out hit, forwardDistance)) {
						if (hit.transform.tag == "Curb" || hit.transform.name == "Police1" || hit.transform.name == "Player" || hit.transform.name == "Police2") {
								hitR = true;
								distanceR = hit.distance;
						}
				}
		
				// A hit steers away with more lock the nearer it is, dividing by
				// maxForwardDistance even on the 1-long ray. A hit at 12.5 gives 1 - 0.9 * 0.5 =
				// 0.55, and one at 25 gives 0.1; on the short ray wheelAng stays at 0.964 or
				// above.
				if (hitL) {
						steer = 1;
						wheelAng = 1 - 0.9f * (distanceL / maxForwardDistance);
				}
		
				if (hitR) {
						steer = -1;
						wheelAng = 1 - 0.9f * (distanceR / maxForwardDistance);
				}
		
				// With both rays hit, the car turns away from the closer hit. Within 0.05 of each
				// other it holds straight, and wheelAng keeps the nearer ray's value.
				if (hitL && hitR) {
						steer = 0;
						if (distanceL < distanceR) {
								steer = 1;
								wheelAng = 1 - 0.9f * (distanceL / maxForwardDistance);
						}
						if (distanceL > distanceR) {
								steer = -1;
								wheelAng = 1 - 0.9f * (distanceR / maxForwardDistance);
						}
						if (Mathf.Abs (distanceL - distanceR) < 0.05f) {
								steer = 0;
						}
				}
		
				// Reverse mode runs while back3 is latched and noHit is false; it sets accel -1
				// and torque 40 and raises stopLight and back.
				if (!noHit && OnTriggerSnow.back3) {
						accel = -1;
						torque = 40;
						stopLight = true;
						back = true;
				
						// With the sections equal or adjacent by plain difference, the ray steer
						// is mirrored for reversing, so a left hit gives -1. Here wheelAng divides
						// by the current forwardDistance, so at ray length 1 a hit at 0.5 gives
						// 0.55. Unlike the forward case, near-equal distances still pick a side.
						if (Mathf.Abs (field - VehicleControl.field) <= 1) {
								if (hitL) {
										steer = -1;
										wheelAng = 1 - 0.9f * (distanceL / forwardDistance);
								}
				
								if (hitR) {
										steer = 1;
										wheelAng = 1 - 0.9f * (distanceR / forwardDistance);
								}
				
								if (hitL && hitR) {
										steer = 0;
										if (distanceL < distanceR) {
												steer = -1;
												wheelAng = 1 - 0.9f * (distanceL / forwardDistance);
										}
										if (distanceL > distanceR) {
												steer = 1;
												wheelAng = 1 - 0.9f * (distanceR / forwardDistance);
										}
								}
						} else {
								// When the sections are farther apart, reversing sets backChase
								// and steers 1 when rightDirect and direct differ. Sections 1 and
								// 22 land here by plain difference but match none of the inner
								// cases, so they only set backChase.
								backChase = true;
								if (field != 1 && field != triggersCount && VehicleControl.field != 1 && VehicleControl.field != triggersCount) {
										if (Mathf.Abs (field - VehicleControl.field) > 1) {
												if (rightDirect && !direct)
														steer = 1;
												if (direct && !rightDirect)
														steer = 1;
										}
								} else {
										if (field == 1 && VehicleControl.field > 2 && VehicleControl.field < triggersCount) {
												if (rightDirect && !direct)
														steer = 1;
												if (direct && !rightDirect)
														steer = 1;
										}
					
										if (field == triggersCount && VehicleControl.field > 1 && VehicleControl.field < triggersCount - 1) {
												if (rightDirect && !direct)
														steer = 1;
												if (direct && !rightDirect)
														steer = 1;
										}
					
										if (VehicleControl.field == 1 && field > 2 && field < triggersCount) {
												if (rightDirect && !direct)
														steer = 1;
												if (direct && !rightDirect)
														steer = 1;
										}
					
										if (VehicleControl.field == triggersCount && field > 1 && field < triggersCount - 1) {
												if (rightDirect && !direct)
														steer = 1;
												if (direct && !rightDirect)
														steer = 1;
										}
								}
						}
				}
		
				// The pressing flags override ray and reverse steer; pressingR wins when both are
				// set. reverseSteer below captures this result.
				if (pressingL)
						steer = 1;
				if (pressingR)
						steer = -1;
		
				// Sections more than one apart start a back chase, with 1 and 22 counted as
				// neighbours. When this car's rightDirect disagrees with direct, steer is set to
				// -1. This block runs last apart from the win check, so it overrides pressing steer.
				// While reversing the reverse steer stands, as it turns the car the way -1 does
				// forward.
				float reverseSteer = steer;
				// Example: field 10 with the player in 13 differ by 3, so backChase is set; field
				// 1 with the player in 2 matches none of these. backChase then stays set until a
				// ForwardTrigger clears it.
				if (field != 1 && field != triggersCount && VehicleControl.field != 1 && VehicleControl.field != triggersCount) {
						if (Mathf.Abs (field - VehicleControl.field) > 1) {
								backChase = true;
								if (rightDirect && !direct)
										steer = -1;
								if (direct && !rightDirect)
										steer = -1;
						}
				} else {
						if (field == 1 && VehicleControl.field > 2 && VehicleControl.field < triggersCount) {
								backChase = true;
								if (rightDirect && !direct)
										steer = -1;
								if (direct && !rightDirect)
										steer = -1;
						}
		
						if (field == triggersCount && VehicleControl.field > 1 && VehicleControl.field < triggersCount - 1) {
								backChase = true;
								if (rightDirect && !direct)
										steer = -1;
								if (direct && !rightDirect)
										steer = -1;
						}
		
						if (VehicleControl.field == 1 && field > 2 && field < triggersCount) {
								backChase = true;
								if (rightDirect && !direct)
										steer = -1;
								if (direct && !rightDirect)
										steer = -1;
						}
		
						if (VehicleControl.field == triggersCount && field > 1 && field < triggersCount - 1) {
								backChase = true;
								if (rightDirect && !direct)
										steer = -1;
								if (direct && !rightDirect)
										steer = -1;
						}
				}
				if (!noHit && OnTriggerSnow.back3)
						steer = reverseSteer;

				// The win check runs last and zeroes accel and steer, leaving torque and the
				// reverse flags as set.
				if (DistanceSnow.win) {
						accel = 0;
						steer = 0;
				}
		}


		/// <summary>
		/// Acts on collider names. BackTrigger and ForwardTrigger switch backChase, the 3-prefixed
		/// names raise zone flags, and TriggerN sets field.
		/// </summary>
		void OnTriggerEnter (Collider collider)
		{
				if (collider.transform.name == "BackTrigger") {
						backChase = true;
				}
				if (collider.transform.name == "ForwardTrigger") {
						backChase = false;
				}

				if (collider.transform.name == "3CentreL") {
						centreL = true;
				}

				if (collider.transform.name == "3CentreR") {
						centreR = true;
				}

				if (collider.transform.name == "3Back") {
						backLimit = true;
				}

				if (collider.transform.name == "3Forward") {
						forwardLimit = true;
				}

				if (collider.transform.name == "3Left") {
						left = true;
				}

				if (collider.transform.name == "3Right") {
						right = true;
				}

				// Each TriggerN sets field to N+1 when this car's heading lies in a 180-degree
				// window and to N otherwise, so crossing one way gives N+1 and the other way N.
				// For Trigger1, heading 350 or 100 gives 2 and heading 200 gives 1; the bounds are
				// exclusive, so heading 315 gives 1.
				if (collider.transform.name == "Trigger1") {
		
						if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
								field = 2;
						else
								field = 1;
				}
		
				if (collider.transform.name == "Trigger2") {
		
						if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
								field = 3;
						else
								field = 2;
				}
		
				if (collider.transform.name == "Trigger3") {
		
						if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
								field = 4;
						else
								field = 3;
				}
		
				if (collider.transform.name == "Trigger4") {
			
						if (transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315)
								field = 5;
						else
								field = 4;
				}	
		
				if (collider.transform.name == "Trigger5") {
			
						if (transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315)
								field = 6;
						else
								field = 5;
				}
		
				if (collider.transform.name == "Trigger6") {

						if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
								field = 7;
						else
								field = 6;
				}
		
				if (collider.transform.name == "Trigger7") {

						if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
								field = 8;
						else
								field = 7;
				}
		
				if (collider.transform.name == "Trigger8") {
			
						if (transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315)
								field = 9;
						else
								field = 8;
				}
		
				if (collider.transform.name == "Trigger9") {
			
						if (transform.eulerAngles.y > 45 && transform.eulerAngles.y < 225)
								field = 10;
						else
								field = 9;
				}
		
				if (collider.transform.name == "Trigger10") {
			
						if (transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315)
								field = 11;
						else
								field = 10;
				}
		
				if (collider.transform.name == "Trigger11") {
			
						if (transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315)
								field = 12;
						else
								field = 11;
				}
		
				if (collider.transform.name == "Trigger12") {
			
						if (transform.eulerAngles.y > 45 && transform.eulerAngles.y < 225)
								field = 13;
						else
								field = 12;
				}
		
				if (collider.transform.name == "Trigger13") {
			
						if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
								field = 14;
						else
								field = 13;
				}
		
				if (collider.transform.name == "Trigger14") {

						if (transform.eulerAngles.y < 180)
								field=15;
						else
								field = 14;
				}
		
				if (collider.transform.name == "Trigger15") {
			
						if (transform.eulerAngles.y > 270 || transform.eulerAngles.y < 90)
								field = 16;
						else
								field = 15;
				}
		
				if (collider.transform.name == "Trigger16") {
			
						if (transform.eulerAngles.y >180)
								field = 17;
						else
								field = 16;
				}
		
				if (collider.transform.name == "Trigger17") {
			
						if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
								field = 18;
						else
								field = 17;
				}
		
				if (collider.transform.name == "Trigger18") {
			
						if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
								field = 19;
						else
								field = 18;
				}
		
		if (collider.transform.name == "Trigger19") {
			
						if (transform.eulerAngles.y < 180)
								field = 20;
						else
								field = 19;
				}
		
				if (collider.transform.name == "Trigger20") {
			
						if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
								field = 21;
						else
								field = 20;
				}

				if (collider.transform.name == "Trigger21") {
			
						if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
								field = 22;
						else
								field = 21;
				}
		
				// Trigger22 wraps: its N+1 side is section 1.
				if (collider.transform.name == "Trigger22") {
			
						if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
								field = 1;
						else
								field = 22;
				}
			
		}

		private void OnTriggerStay (Collider coll)
		{
		}

		/// <summary>
		/// Clears the zone flags set on entry; field and backChase keep their values on exit.
		/// </summary>
		void OnTriggerExit (Collider coll)
		{
				if (coll.gameObject.name == "3CentreL") {
						centreL = false;
				}
				if (coll.gameObject.name == "3CentreR") {
						centreR = false;
				}

				if (coll.transform.name == "3Back") {
						backLimit = false;
				}
				if (coll.transform.name == "3Forward") {
						forwardLimit = false;
				}
				if (coll.transform.name == "3Left") {
						left = false;
				}
				if (coll.transform.name == "3Right") {
						right = false;
				}
		}
}
