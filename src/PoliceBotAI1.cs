/*
 * Steers and throttles a bot car toward the player's car each frame, writing its driving inputs
 * (accel, steer, torque, wheelAng) and brake and reverse flags to public static fields that other
 * classes can read. Update reads static state from VehicleControl, BotControl, OnTriggerSnow,
 * Direct and DistanceSnow. It first works out throttle and direction flags, then casts a ray
 * toward the player. If the path is free of curbs it heads straight at the player, braking or
 * reversing when close; if not, it dodges using two forward laser rays. Later steps overwrite
 * steer and accel, so their order decides the result. OnTriggerEnter keeps the section number
 * field, from 1 to 22, current as the bot crosses named triggers.
 */
using UnityEngine;
public class PoliceBotAI1 : MonoBehaviour
{
	Vector3 pos;
	//позиция левого бампера
	Vector3 posL;
	//позиция правовго бампера
	Vector3 posR;
	/// <summary>
	/// Copied from VehicleControl.carPosition every frame; only x and z are used, so every distance
	/// and bearing here is measured in the horizontal plane.
	/// </summary>
	Vector3 posPlayer;
	/// <summary>
	/// Scale applied to the steering amount, between 0.05 and 1: 1 far off course, 0.1 within 15
	/// degrees, 0.05 within 5 degrees, or a distance-based value while dodging obstacles.
	/// </summary>
	public static float wheelAng;
	/// <summary>
	/// True on frames when the bot brakes or reverses; cleared at the start of every Update.
	/// </summary>
	public static bool back;
	public static bool stopLight;
	public static float torque;
	/// <summary>
	/// Target heading in degrees. It is set to angleNear only when the ray to the player does not
	/// stop on a curb; otherwise it keeps its last value.
	/// </summary>
	public static float angle;
	/// <summary>
	/// Degrees either side of the target heading inside which steer is 0.
	/// </summary>
	float deadZone = 1f;
	/// <summary>
	/// Bearing from the bot to the player, in degrees clockwise from +Z, the same convention as
	/// transform.eulerAngles.y.
	/// </summary>
	public static float angleNear;
	public static float steer;
	public static float accel;
	/// <summary>
	/// Horizontal distance to the player, also used as the length of the line-of-sight ray.
	/// </summary>
	public static float distance;
	public static float distanceLeft;
	public static float distanceRight;
	Vector3 direction;
	float distanceL;
	float distanceR;
	bool hitL;
	bool hitR;
	/// <summary>
	/// True when the line-of-sight ray to the player does not stop on a curb; false switches
	/// steering to the two laser rays.
	/// </summary>
	bool noHit;
	/// <summary>
	/// The player counts as straight ahead for braking when the heading is within this many degrees
	/// of the bearing.
	/// </summary>
	float maxStopAngle = 25f;
	bool stop;
	/// <summary>
	/// Length of both laser rays, and the divisor that turns a laser hit distance into wheelAng.
	/// </summary>
	float forwardDistance = 25f;
	float pastDistance;
	bool distanceIncrement;
	float stopDistance;
	/// <summary>
	/// Copied into maxSpeed in Start; Update sets accel to 1 only while BotControl.speed is below
	/// maxSpeed.
	/// </summary>
	float MaxSpeed = 180f;
	float maxSpeed;
	/// <summary>
	/// Number of track sections; section numbers wrap from 22 back to 1 in every range check.
	/// </summary>
	int triggersCount = 22;
	/// <summary>
	/// Static, so all instances of this class share one section number.
	/// </summary>
	public static int field = 1;
	public GameObject lazerR;
	public GameObject lazerL;
	public GameObject point;
	public GameObject L;
	public GameObject R;
	float speedVectorX;
	float speedVectorZ;
	float relativeSpeed;
	bool direct;
	bool rightDirect;
	/// <summary>
	/// Set in Start to the Collider on cube.
	/// </summary>
	public static Collider ignored;
	public GameObject cube;
	
	void Start ()
	{
		maxSpeed = MaxSpeed;
		angle = 0f;
		ignored = cube.GetComponent<Collider> ();
	}
	
	void Update ()
	{
		// direct starts true and becomes false when the player is in one of the 11 sections after
		// this one. For example, field 3 clears it for player sections 4 to 14, and field 15
		// clears it for 16 to 22 and 1 to 4.
		rightDirect = Direct.right11;
		direct = true;
		if (field < 12) {
			if (VehicleControl.field > field && VehicleControl.field <= field + 11) {
				direct = false;
			}
		} else {
			if (VehicleControl.field > field || VehicleControl.field <= field + 11 - triggersCount) {
				direct = false;
			}
		}
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		// Magnitude of the difference between the player's and this rigidbody's horizontal
		// velocities, used for the stopping distance when an object blocks the ray.
		relativeSpeed = Mathf.Sqrt ((VehicleControl.speedVectorX - speedVectorX) * (VehicleControl.speedVectorX - speedVectorX) + (VehicleControl.speedVectorZ - speedVectorZ) * (VehicleControl.speedVectorZ - speedVectorZ));
		
		// Full throttle up to maxSpeed and coasting above it, but only when not reversing; while
		// reversing, accel and torque keep whatever values the reverse steps set.
		if (OnTriggerSnow.back == false) {
			accel = 0f;
			if (BotControl.speed < maxSpeed) {
				accel = 1f;
			}
			torque = 80f;
		}
		// Both direction flags are false and the player is 1 to 5 sections behind, wrapping below
		// 1. For example, field 3 matches players in sections 1, 2 and 20 to 22. The bot then
		// coasts and copies the player's direction flag.
		if (rightDirect == false && VehicleControl.rightDirect == false) {
			if (field >= 6) {
				if (VehicleControl.field < field && VehicleControl.field >= field - 5) {
					accel = 0f;
					direct = VehicleControl.rightDirect;	
				}
			} else {
				if (VehicleControl.field < field || VehicleControl.field >= triggersCount - 5 + field) {
					accel = 0f;
					direct = VehicleControl.rightDirect;	
				}
			}
		}
		// Mirror of the block above: both flags true and the player 1 to 5 sections ahead,
		// wrapping above 22. For example, field 20 matches player sections 21, 22, 1, 2 and 3.
		if (rightDirect == true && VehicleControl.rightDirect == true) {
			if (field <= triggersCount - 5) {
				if (VehicleControl.field > field && VehicleControl.field <= field + 5) {
					accel = 0f;
					direct = VehicleControl.rightDirect;	
				}
			} else {
				if (VehicleControl.field > field || VehicleControl.field <= -triggersCount + 5 + field) {
					accel = 0f;
					direct = VehicleControl.rightDirect;	
				}
			}
		}
		
		// These flags describe only the current frame, so they are reset before any braking or
		// reversing step can set them.
		stopLight = false;
		back = false;
		noHit = false;
		// The clearing test runs second, so when neither left nor right is set, back ends up false
		// even if backL or backR is true.
		if (OnTriggerSnow.backL == true || OnTriggerSnow.backR == true) {
			OnTriggerSnow.back = true;
		}
		if (OnTriggerSnow.left == false && OnTriggerSnow.right == false) {
			OnTriggerSnow.back = false;
		}
		
		posL = L.transform.position;
		posR = R.transform.position;
		
		pos = transform.position;
		posPlayer = VehicleControl.carPosition;
		distance = Mathf.Sqrt ((pos.x - posPlayer.x) * (pos.x - posPlayer.x) + (pos.z - posPlayer.z) * (pos.z - posPlayer.z));
		
		
		// Converts dx/dz into a bearing, one quadrant per test, using 360/(2π) to turn radians
		// into degrees. For example, dx = 10 and dz = 10 gives 45, and dx = 10 and dz = -10 gives
		// 135. With dx = 0 and the player ahead, the first and fourth tests both match and the
		// fourth leaves 360. If the positions match exactly, no test matches and the old value
		// stays.
		if (posPlayer.z > pos.z && posPlayer.x >= pos.x)
			angleNear = Mathf.Atan ((posPlayer.x - pos.x) / (posPlayer.z - pos.z)) * 360 / (2 * Mathf.PI);
		if (posPlayer.z < pos.z && posPlayer.x >= pos.x)
			angleNear = 180f - Mathf.Atan ((posPlayer.x - pos.x) / (pos.z - posPlayer.z)) * 360 / (2 * Mathf.PI);
		if (posPlayer.z < pos.z && posPlayer.x <= pos.x)
			angleNear = 180f + Mathf.Atan ((pos.x - posPlayer.x) / (pos.z - posPlayer.z)) * 360 / (2 * Mathf.PI);
		if (posPlayer.z > pos.z && posPlayer.x <= pos.x)
			angleNear = 360f - Mathf.Atan ((pos.x - posPlayer.x) / (posPlayer.z - pos.z)) * 360 / (2 * Mathf.PI);
		if (posPlayer.z == pos.z && posPlayer.x > pos.x)
			angleNear = 90f;
		if (posPlayer.z == pos.z && posPlayer.x < pos.x)
			angleNear = 270f;
		
		direction = new Vector3 (0f, angleNear, 0f);
		
		// Turns point toward the player so the ray below follows the line of sight.
		point.transform.eulerAngles = direction;
		
		RaycastHit hit;
		Ray ray = new Ray (point.transform.position, point.transform.forward);
		
		// Layer mask 1 limits this ray to the Default layer, and its length stops it at the
		// player's distance.
		if (Physics.Raycast (ray, out hit, distance, 1)) {
			// A curb between the bot and the player leaves noHit false, which hands steering to
			// the laser block further down.
			if (hit.transform.tag == "Curb") {


			} else {
				noHit = true;
				
				angle = angleNear;
				
				// Stopping distance grows with the closing speed: a relative speed of 20 gives 20
				// × 0.6 + 5.5 = 17.5.
				stopDistance = (relativeSpeed * 0.6f) + 5.5f;
				
				if (OnTriggerSnow.back == false) {
					// Brakes when the player is within maxStopAngle of the heading and inside
					// stopDistance. The first two branches unwrap the 0/360 seam. For example,
					// heading 10 and angle 350 give |(350 - 360) - 10| = 20, which is below 25.
					if (transform.eulerAngles.y < 90f && angle > 270f) {
						if (Mathf.Abs ((angle - 360f) - transform.eulerAngles.y) < maxStopAngle && distance < stopDistance && distanceIncrement == false) {
							accel = -1f;
							stopLight = true;
							back = true;
							torque = 90f;
						}
					} else if (transform.eulerAngles.y > 270f && angle < 90f) {
						if (Mathf.Abs (angle - transform.eulerAngles.y + 360f) < maxStopAngle && distance < stopDistance && distanceIncrement == false) {
							accel = -1f;
							stopLight = true;
							back = true;
							torque = 90f;
						}
					} else if (Mathf.Abs (angle - transform.eulerAngles.y) < maxStopAngle && distance < stopDistance && distanceIncrement == false) {
						accel = -1f;
						stopLight = true;
						back = true;
						torque = 90f;
					}
				}
				
				
				stop = false;
				// Nearly stopped and already close: stop pushing forward.
				if (distance < stopDistance && BotControl.speed < 10f) {
					accel = 0f;
					stop = true;
					steer = 0f;
				}
				
				// While reversing, the bot steers +1 when its left bumper is closer to the player
				// and -1 otherwise, with lower torque than forward driving.
				if (OnTriggerSnow.back == true) {
					distanceLeft = Mathf.Sqrt ((posL.x - posPlayer.x) * (posL.x - posPlayer.x) + (posL.z - posPlayer.z) * (posL.z - posPlayer.z));
					distanceRight = Mathf.Sqrt ((posR.x - posPlayer.x) * (posR.x - posPlayer.x) + (posR.z - posPlayer.z) * (posR.z - posPlayer.z));
					accel = -1f;
					torque = 40f;
					
					if (distanceLeft < distanceRight)
						steer = 1f;
					else
						steer = -1f;
					stopLight = true;
					back = true;
				}
			}
			
		} else {
			noHit = true;
			
			angle = angleNear;
			
			// With nothing in the way, the stopping distance depends on the bot's own speed: 90
			// gives 90 / 9 + 6 = 16.
			stopDistance = (BotControl.speed) / 9f + 6f;
			
			// Same braking test as the other branch, except torque is left unchanged.
			if (OnTriggerSnow.back == false) {
				if (transform.eulerAngles.y < 90f && angle > 270f) {
					if (Mathf.Abs ((angle - 360f) - transform.eulerAngles.y) < maxStopAngle && distance < stopDistance && distanceIncrement == false) {
						accel = -1f;
						stopLight = true;
						back = true;
					}
				} else if (transform.eulerAngles.y > 270f && angle < 90f) {
					if (Mathf.Abs (angle - transform.eulerAngles.y + 360f) < maxStopAngle && distance < stopDistance && distanceIncrement == false) {
						accel = -1f;
						stopLight = true;
						back = true;
					}
				} else if (Mathf.Abs (angle - transform.eulerAngles.y) < maxStopAngle && distance < stopDistance && distanceIncrement == false) {
					accel = -1f;
					stopLight = true;
					back = true;
				}
			}
			
			
			stop = false;
			if (distance < stopDistance && BotControl.speed < 10f) {
				accel = 0f;
				stop = true;
				steer = 0f;
			}
			
			if (OnTriggerSnow.back == true) {
				// Bumper-based steering applies only in the player's own section; elsewhere the
				// bot steers -1 when direct and rightDirect differ, and otherwise keeps its
				// earlier steer.
				if (field == VehicleControl.field) {
					distanceLeft = Mathf.Sqrt ((posL.x - posPlayer.x) * (posL.x - posPlayer.x) + (posL.z - posPlayer.z) * (posL.z - posPlayer.z));
					distanceRight = Mathf.Sqrt ((posR.x - posPlayer.x) * (posR.x - posPlayer.x) + (posR.z - posPlayer.z) * (posR.z - posPlayer.z));
					if (distanceLeft < distanceRight)
						steer = 1f;
					else
						steer = -1f;
				} else {
					if (direct == true && rightDirect == false) {
						steer = -1f;
					}
					if (direct == false && rightDirect == true) {
						steer = -1f;
					}
				}
				accel = -1f;
				torque = 40f;
				stopLight = true;
				back = true;
			}
		}
		// The second pass runs after the first and uses a tighter bound, so it refines the result.
		// A 10-degree error gives 0.1, a 3-degree error gives 0.05, and 40 degrees stays at 1.
		wheelAng = 1f;
		
		if (transform.eulerAngles.y < 90f && angle > 270f) {
			if (Mathf.Abs ((angle - 360f) - transform.eulerAngles.y) < 15f)
				wheelAng = 0.1f;
		} else {
			if (transform.eulerAngles.y > 270f && angle < 90f) {
				if (Mathf.Abs (angle - transform.eulerAngles.y + 360f) < 15f)
					wheelAng = 0.1f;
			} else {
				if (Mathf.Abs (angle - transform.eulerAngles.y) < 15f)
					wheelAng = 0.1f;
			}
		}
		
		if (transform.eulerAngles.y < 90f && angle > 270f) {
			if (Mathf.Abs ((angle - 360f) - transform.eulerAngles.y) < 5f)
				wheelAng = 0.05f;
		} else {
			if (transform.eulerAngles.y > 270f && angle < 90f) {
				if (Mathf.Abs (angle - transform.eulerAngles.y + 360f) < 5f)
					wheelAng = 0.05f;
			} else {
				if (Mathf.Abs (angle - transform.eulerAngles.y) < 5f)
					wheelAng = 0.05f;
			}
		}
		
	
		
		// Steer -1 when the heading lies in the half-turn clockwise of the target and +1
		// otherwise, with a dead band of deadZone degrees. For example, with a target of 90, a
		// heading of 120 gives -1 and a heading of 60 gives +1. Targets within deadZone of 0 or 360
		// get their own cases because angle ± 180 would cross the seam.
		if (back == false) {
			if (angle <= 180f && angle >= deadZone) {
				if (transform.eulerAngles.y < angle + 180f && transform.eulerAngles.y > angle + deadZone) {
					steer = -1f;
				} else if (transform.eulerAngles.y >= angle + 180f || transform.eulerAngles.y < angle - deadZone) {
					
					steer = 1f;
				} else {
					steer = 0f;
				}
			}
			if (angle > 180f && angle <= 360f - deadZone) {
				if (transform.eulerAngles.y > angle - 180f && transform.eulerAngles.y < angle - deadZone) {
					steer = 1f;
				} else if (transform.eulerAngles.y <= angle - 180f || transform.eulerAngles.y > angle + deadZone) {
					
					steer = -1f;
				} else {
					steer = 0f;
				}
			}
			if (angle < deadZone) {
				steer = 0f;
				if (transform.eulerAngles.y <= 180 + angle) {
					if (transform.eulerAngles.y > angle + deadZone) {
						steer = -1f;
					}
				} 
				if (transform.eulerAngles.y > 180 + angle) {
					if (transform.eulerAngles.y < 360 + angle - deadZone) {
						steer = 1f;
					}
				}
			}
			
			if (angle > 360f - deadZone) {
				steer = 0f;
				if (transform.eulerAngles.y >= angle - 180) {
					if (transform.eulerAngles.y < angle - deadZone) {
						steer = 1f;
					}
				} 
				if (transform.eulerAngles.y > angle + deadZone - 360) {
					if (transform.eulerAngles.y < angle - 180) {
						steer = -1f;
					}
				}
			}
		}
		
		// Curb-avoidance mode: steering toward the player is dropped, and two rays of length
		// forwardDistance, with no layer mask, look for curbs or the objects named Police2 and
		// Police3.
		if (noHit == false) {
			hitL = false;
			hitR = false;
			
			steer = 0f;
			RaycastHit laserHit;
			Ray left = new Ray (lazerL.transform.position, lazerL.transform.forward);
			if (Physics.Raycast (left, out laserHit, forwardDistance)) {
				if (laserHit.transform.tag == "Curb" || laserHit.transform.name == "Police2" || laserHit.transform.name == "Police3") {
					hitL = true;
					distanceL = laserHit.distance;
				}
				
			}
			
			Ray right = new Ray (lazerR.transform.position, lazerR.transform.forward);
			if (Physics.Raycast (right, out laserHit, forwardDistance)) {
				if (laserHit.transform.tag == "Curb" || laserHit.transform.name == "Police2" || laserHit.transform.name == "Police3") {
					hitR = true;
					distanceR = laserHit.distance;
				}
				
			}
			
			// The bot steers away from the side that was hit. wheelAng drops with distance, as 1 -
			// 0.9 × d / 25: a hit at 5 gives 0.82, and a hit at 25 gives 0.1.
			if (hitL == true) {
				steer = 1f;
				
				wheelAng = 1f - 0.9f * (distanceL / forwardDistance);
			}
			if (hitR == true) {
				steer = -1f;
				
				wheelAng = 1f - 0.9f * (distanceR / forwardDistance);
			}
			
			// With both sides hit, the bot steers away from the nearer hit. When the two distances
			// are within 0.05 it drives straight, keeping the wheelAng set above.
			if (hitL == true && hitR == true) {
				steer = 0f;		
				if (distanceL < distanceR) {
					steer = 1f;
					
					wheelAng = 1f - 0.9f * (distanceL / forwardDistance);
				}
				if (distanceL > distanceR) {
					steer = -1f;
					
					wheelAng = 1f - 0.9f * (distanceR / forwardDistance);
				}
				if (Mathf.Abs (distanceL - distanceR) < 0.05f) {
					steer = 0f;
				}
			}
			
			
		}
		
		// Reversing while a curb blocks the line of sight, with the same inputs as the other
		// reverse steps.
		if (noHit == false) {
			if (OnTriggerSnow.back == true) {
				accel = -1f;
				torque = 40f;
				stopLight = true;
				back = true;
				
				// Steering is inverted because the car moves backward: a left hit now gives -1.
				// Here adjacency is plain numeric difference, so sections 1 and 22 do not count as
				// neighbours.
				if (Mathf.Abs (field - VehicleControl.field) <= 1) {
					if (hitL == true) {
						steer = -1f;
						
						wheelAng = 1f - 0.9f * (distanceL / forwardDistance);
					}
					if (hitR == true) {
						steer = 1f;
						
						wheelAng = 1f - 0.9f * (distanceR / forwardDistance);
					}
					if (hitL == true && hitR == true) {
						steer = 0f;
						if (distanceL < distanceR) {
							steer = -1f;
							
							wheelAng = 1f - 0.9f * (distanceL / forwardDistance);
						}
						if (distanceL > distanceR) {
							steer = 1f;
							
							wheelAng = 1f - 0.9f * (distanceR / forwardDistance);
						}
					}
				} else {
					// For sections that are not neighbours, steer +1 when the direction flags
					// differ. Sections 1 and 22 get separate range checks so that they count as
					// neighbours of each other.
					if (field != 1 && field != triggersCount && VehicleControl.field != 1 && VehicleControl.field != triggersCount) {
						if (Mathf.Abs (field - VehicleControl.field) > 1) {
							if (rightDirect == true && direct == false) {
								steer = 1f;
							}
							if (direct == true && rightDirect == false) {
								steer = 1f;
							}
						}
					} else {
						if (field == 1 && VehicleControl.field > 2 && VehicleControl.field < triggersCount) {
							if (rightDirect == true && direct == false) {
								steer = 1f;
							}
							if (direct == true && rightDirect == false) {
								steer = 1f;
							}
						}
						if (field == triggersCount && VehicleControl.field > 1 && VehicleControl.field < triggersCount - 1) {
							if (rightDirect == true && direct == false) {
								steer = 1f;
							}
							if (direct == true && rightDirect == false) {
								steer = 1f;
							}
						}
						if (VehicleControl.field == 1 && field > 2 && field < triggersCount) {
							if (rightDirect == true && direct == false) {
								steer = 1f;
							}
							if (direct == true && rightDirect == false) {
								steer = 1f;
							}
						}
						if (VehicleControl.field == triggersCount && field > 1 && field < triggersCount - 1) {
							if (rightDirect == true && direct == false) {
								steer = 1f;
							}
							if (direct == true && rightDirect == false) {
								steer = 1f;
							}
						}
					}
				}
				
				
			}
		}
		
		
		
		// This runs after every other steering step except the win check, so its steer = -1
		// replaces any earlier value but the reverse block's steer, which stands while reversing
		// and turns the car the way -1 does forward. It applies when the two direction flags
		// differ and the sections are more than one apart. Sections 1 and 22 count as neighbours,
		// which is why they get separate range checks.
		float reverseSteer = steer;
		if (field != 1 && field != triggersCount && VehicleControl.field != 1 && VehicleControl.field != triggersCount) {
			if (Mathf.Abs (field - VehicleControl.field) > 1) {
				if (rightDirect == true && direct == false) {
					steer = -1f;
				}
				if (direct == true && rightDirect == false) {
					steer = -1f;
				}
			}
		} else {
			// For example, field 1 skips player sections 1, 2 and 22, and acts only for sections 3
			// to 21.
			if (field == 1 && VehicleControl.field > 2 && VehicleControl.field < triggersCount) {
				if (rightDirect == true && direct == false) {
					steer = -1f;
				}
				if (direct == true && rightDirect == false) {
					steer = -1f;
				}
			}
			if (field == triggersCount && VehicleControl.field > 1 && VehicleControl.field < triggersCount - 1) {
				if (rightDirect == true && direct == false) {
					steer = -1f;
				}
				if (direct == true && rightDirect == false) {
					steer = -1f;
				}
			}
			if (VehicleControl.field == 1 && field > 2 && field < triggersCount) {
				if (rightDirect == true && direct == false) {
					steer = -1f;
				}
				if (direct == true && rightDirect == false) {
					steer = -1f;
				}
			}
			if (VehicleControl.field == triggersCount && field > 1 && field < triggersCount - 1) {
				if (rightDirect == true && direct == false) {
					steer = -1f;
				}
				if (direct == true && rightDirect == false) {
					steer = -1f;
				}
			}
		}
		if (noHit == false && OnTriggerSnow.back == true) {
			steer = reverseSteer;
		}
		// Runs last, so a win stops throttle and steering whatever the earlier steps chose.
		if (DistanceSnow.win == true) {
			accel = 0f;
			steer = 0f;
		}
	}
	/// <summary>
	/// Each trigger TriggerN sets field to N + 1 when the heading on entry lies in that trigger's
	/// yaw range, and to N otherwise. For example, on Trigger1 a heading of 90 gives 2 and a
	/// heading of 200 gives 1. The ranges differ per trigger.
	/// </summary>
	void OnTriggerEnter (Collider collider)
	{
		if (collider.transform.name == "Trigger1") {
			if (transform.eulerAngles.y > 315f || transform.eulerAngles.y < 135f) {
				field = 2;
			} else {
				field = 1;
			}
		}
		
		if (collider.transform.name == "Trigger2") {
			if (transform.eulerAngles.y > 315f || transform.eulerAngles.y < 135f) {
				field = 3;
			} else {
				field = 2;
			}
		}
		
		if (collider.transform.name == "Trigger3") {
			if (transform.eulerAngles.y > 225f || transform.eulerAngles.y < 45f) {
				field = 4;
			} else {
				field = 3;
			}
		}
		
		if (collider.transform.name == "Trigger4") {
			if (transform.eulerAngles.y > 135f && transform.eulerAngles.y < 315f) {
				field = 5;
			} else {
				field = 4;
			}
		}
		
		if (collider.transform.name == "Trigger5") {
			if (transform.eulerAngles.y > 135f && transform.eulerAngles.y < 315f) {
				field = 6;
			} else {
				field = 5;
			}
		}
		
		if (collider.transform.name == "Trigger6") {
			if (transform.eulerAngles.y > 225f || transform.eulerAngles.y < 45f) {
				field = 7;
			} else {
				field = 6;
			}
		}
		
		if (collider.transform.name == "Trigger7") {
			if (transform.eulerAngles.y > 225f || transform.eulerAngles.y < 45f) {
				field = 8;
			} else {
				field = 7;
			}
		}
		
		if (collider.transform.name == "Trigger8") {
			if (transform.eulerAngles.y > 135f && transform.eulerAngles.y < 315f) {
				field = 9;
			} else {
				field = 8;
			}
		}
		
		if (collider.transform.name == "Trigger9") {
			if (transform.eulerAngles.y > 45f && transform.eulerAngles.y < 225f) {
				field = 10;
			} else {
				field = 9;
			}
		}
		
		if (collider.transform.name == "Trigger10") {
			if (transform.eulerAngles.y > 135f && transform.eulerAngles.y < 315f) {
				field = 11;
			} else {
				field = 10;
			}
		}
		
		if (collider.transform.name == "Trigger11") {
			if (transform.eulerAngles.y > 135f && transform.eulerAngles.y < 315f) {
				field = 12;
			} else {
				field = 11;
			}
		}
		
		if (collider.transform.name == "Trigger12") {
			if (transform.eulerAngles.y > 45f && transform.eulerAngles.y < 225f) {
				field = 13;
			} else {
				field = 12;
			}
		}
		
		if (collider.transform.name == "Trigger13") {
			if (transform.eulerAngles.y > 315f || transform.eulerAngles.y < 135f) {
				field = 14;
			} else {
				field = 13;
			}
		}
		
		if (collider.transform.name == "Trigger14") {
			if (transform.eulerAngles.y < 180f) {
				field = 15;
			} else {
				field = 14;
			}
		}
		
		if (collider.transform.name == "Trigger15") {
			if (transform.eulerAngles.y > 270f || transform.eulerAngles.y < 90f) {
				field = 16;
			} else {
				field = 15;
			}
		}
		
		if (collider.transform.name == "Trigger16") {
			if (transform.eulerAngles.y > 180f) {
				field = 17;
			} else {
				field = 16;
			}
		}
		
		if (collider.transform.name == "Trigger17") {
			if (transform.eulerAngles.y > 225f || transform.eulerAngles.y < 45f) {
				field = 18;
			} else {
				field = 17;
			}
		}
		
		if (collider.transform.name == "Trigger18") {
			if (transform.eulerAngles.y > 315f || transform.eulerAngles.y < 135f) {
				field = 19;
			} else {
				field = 18;
			}
		}
		
		if (collider.transform.name == "Trigger19") {
			if (transform.eulerAngles.y < 180f) {
				field = 20;
			} else {
				field = 19;
			}
		}
		
		if (collider.transform.name == "Trigger20") {
			if (transform.eulerAngles.y > 315f || transform.eulerAngles.y < 135f) {
				field = 21;
			} else {
				field = 20;
			}
		}
		
		if (collider.transform.name == "Trigger21") {
			if (transform.eulerAngles.y > 225f || transform.eulerAngles.y < 45f) {
				field = 22;
			} else {
				field = 21;
			}
		}
		
		// The last trigger wraps: moving forward sets section 1 rather than 23.
		if (collider.transform.name == "Trigger22") {
			if (transform.eulerAngles.y > 225f || transform.eulerAngles.y < 45f) {
				field = 1;
			} else {
				field = 22;
			}
		}
	} 
	
	
	void OnTriggerStay (Collider coll)
	{
		
	}

}
