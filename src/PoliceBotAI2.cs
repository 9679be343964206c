using UnityEngine;

public class PoliceBotAI2 : MonoBehaviour
{
	private float deadZone = 1f; // ausreichabstand
	private float maxForwardDistance = 25f;
	private float nearForwardDistance = 15f;
	private float sideDistance = 20f;

	private Vector3 pos;
	private Vector3 posPlayer;

	private float MaxSpeed = 200f; // während der verfolgung

	private float chaseAngle = 120f;
	private float forwardChaseAngle = 90f;
	private float chaseBrakeAngle = 8f; // bei wie vielen Grad des Unterschieds zwischen Fahrzeugwinkel und ziel wird das Auto bremsen
	private float correctionAngle = 15f; // Korrekturwinkel an der Wand
	private int triggersCount = 22; // wie viele Triggers auf der Teststrecke insgesammt
	public static float wheelAng; // Lenkeinschlag

	public static bool back; // bool-variable für einen Sonderfall

	public GameObject lazerR; // Diese Lasers erkennen Hindernisse vor dem Fahrzeug
	public GameObject lazerL; 
	public GameObject sideLazerL; 
	public GameObject sideLazerR;
	public GameObject point;
	public GameObject sideR;
	public GameObject sideL; 
	public GameObject cylinder;

	public static bool stopLight; // var für das Bremslicht
	public static bool chaseBrake; // bremsen neben dem Spielwagen
	private bool distanceIncrement;
	private float pastDistance;
	public static bool stop; // falls distance zum Spielwagen zu groß ist, dann stoppt das Fahrzeug

	private bool direct; // für den Fahrzeug: in welcher Seite soll er gehen?
	private bool rightDirect; // für den Fahrzeug: in welcher Seite soll er gehen?  


	// die Variablen leifern Informationen, ob der Fahrzeug in dem bestimmeten Abschnitt angelangt ist
	public static bool limitF;	
	public static bool limitB;
	public static bool limitF2;
	public static bool limitB2 = true;			

	public static bool submission;
	public static bool carWall;



	public static float torque; // drehmoment
	public static float angle; // für den winkel für die Wegfindung
	public static float steer; // Lenkung
	public static float accel; // beschleunigung

	public static int field = 1; // Nummer der aktuellen Trigger
	// Trigger1 -> Trigger2 -> ... -> Trigger22 -> Trigger1 -> (Kreislauf)

	public static bool backChase = true; // gibt Informationen, ob der Spielwagen hinter dem Feind ist
	private Vector3 direction; // die weg-Richtung
	private float forwardDistance;  // strahlweite für das Entdecken der Hindernissen
	private float distanceL; // distanz zum Hindernis mittels linkem Lazer
	private float distanceR; // distanz zum Hindernis mittels rechtem Lazer
	private bool hitL; // linkes Lazer hat angegriffen etwas
	private bool hitR; // rechtes Lazer hat angegriffen etwas
	private float maxSpeed; // aktuelle maximue geschwindigkeit

	public static Collider ignored; // Collider des cube

	public static float distance; // aktuelle distanz zum Spielwagen
	public GameObject cube;

	void Start ()
	{
		ignored = cube.GetComponent<Collider> (); // holen von der Komponente "Collider"
	}
	void Update ()
	{
		// The steps below run in a fixed order each frame; later blocks overwrite accel, steer,
		// maxSpeed and wheelAng set by earlier ones, so the last matching block wins.
		rightDirect = Direct.right21; // die einheitliche(auch für den Player) Richtung
		direct = true; //die direction ist zum ende der field-Liste
		// Zones run 1 to 22 in a loop. Below 12, the player counts as coming from the other side
		// when its zone lies in the next 11 zones ahead; e.g. field 5 treats player zones 6 to 16
		// that way.
		if (field < 12) 
		{
			// if es muss von der gegenwertigen Seite kommen
			if (VehicleControl.field > field && VehicleControl.field <= field + 11)
			{
				direct = false; //die direction ist zum Anfang der field-Liste(-Reihenfolge)
			} 
		} else 
		{
			// if es muss von der gegenwertigen Seite kommen
			if (VehicleControl.field > field || VehicleControl.field <= field + 11 - triggersCount)
			{
				direct = false; //die direction ist zum Anfang der field-Liste(-Reihenfolge)
			} 
		}

		// solange der Fahrzeug verfolgt
		if (backChase) 
		{
			chaseBrake = false;
			submission = false;
			maxSpeed = MaxSpeed;
		}

		// wenn der Fahrzeug nicht rückwärts fährt
		if (!OnTriggerSnow.back2)
		{	
			accel = 0;
			if (BotControl2.speed < maxSpeed) 
			{
				accel = 1;
			}
			torque = 80f;
		}

		// bremsverfahren
		if (chaseBrake) 
		{
			// Keeps the target just under the player's speed so the car settles alongside; e.g.
			// player at 60 gives a cap of 56 and braking above 57.
			maxSpeed = VehicleControl.speed - 4f;

			if (BotControl2.speed > VehicleControl.speed - 3f) 
			{
				accel = -1;
			}
			torque = 20f;

			// More torque while the player accelerates, so the car can keep pace instead of
			// falling behind.
			if (VehicleControl.accelPressed){
				torque = 60f;
			}
		}

		// stop is recomputed each frame, so it only holds while the player is ahead and more than
		// 30 units away.
		stop = false;
		if (!backChase && distance > 30f) {
			stop = true;
		}
		if (stop) 
		{
			accel = -1f;

			// Braking stops below speed 10 so the car comes to rest instead of driving backwards.
			if (BotControl2.speed < 10) {
				accel = 0;
			}
		}	

		// Both cars face the same way along the loop; if the player is within the 5 zones behind,
		// the bot coasts and adopts the player's direction. The else branch wraps this window past
		// zone 1.
		if (!rightDirect && !VehicleControl.rightDirect)	
		{
			if (field >= 6)
			{
				// if der Spielwagen hat gleiche direction 
				if (VehicleControl.field < field && VehicleControl.field >= field - 5) 
				{
					accel = 0;
					direct = VehicleControl.rightDirect;
				} 
			} else 
			{
				// if der Spielwagen hat gleiche direction 
				if (VehicleControl.field < field || VehicleControl.field >= triggersCount - 5 + field) 
				{
					accel = 0;
					direct = VehicleControl.rightDirect;
				} 
			}  
		} 

		// Mirror of the block above for the other direction, with the 5-zone window ahead and
		// wrapping past zone 22.
		if (rightDirect && VehicleControl.rightDirect)	
		{
			if (field <= triggersCount - 5)
			{
				// if der Spielwagen hat gleiche direction 
				if (VehicleControl.field > field && VehicleControl.field <= field + 5) 
				{
					accel = 0;
					direct = VehicleControl.rightDirect;
				} 
			} else 
			{
				// if der Spielwagen hat gleiche direction 
				if (VehicleControl.field > field || VehicleControl.field <= -triggersCount + 5 + field) 
				{
					accel = 0;
					direct = VehicleControl.rightDirect;
				} 
			}  
		} 


		stopLight = false;
		back = false;
		forwardDistance = maxForwardDistance;


		// Rückwärtsfahren einschalten, wenn ein hinterer Trigger berührt wird
		if (OnTriggerSnow.backL2 || OnTriggerSnow.backR2) 
		{
			OnTriggerSnow.back2 = true;
		}
		// Rückwärtsfahren beenden, wenn keine Seite mehr berührt wird
		if (!OnTriggerSnow.left2 && !OnTriggerSnow.right2 && !VehicleControl.left2 && !VehicleControl.right2) 
		{
			OnTriggerSnow.back2 = false;
		}


		// der Abstand zwischen dem Spielwagen und dem Feind
		pos = transform.position; 
		posPlayer = VehicleControl.carPosition;

		// Distance is measured in the horizontal plane only; height differences are ignored.
		distance = Mathf.Sqrt((pos.x-posPlayer.x)*(pos.x-posPlayer.x)+(pos.z-posPlayer.z)*(pos.z-posPlayer.z));


		// falls nicht neben dem Spielwagen gebremst wird
		if (!chaseBrake) 
		{

			// die Wegfetsetlung vorne
			hitL = false;
			hitR = false;
			steer=0;



			RaycastHit hit1;
			// Line 1
			Ray ray1 = new Ray (lazerL.transform.position, lazerL.transform.forward);

			// Only curbs and the named cars count as obstacles; other hits through this ray are
			// ignored.
			if (Physics.Raycast(ray1, out hit1, forwardDistance)) 
			{
				if (hit1.transform.tag == "Curb" || hit1.transform.name == "Police1" || hit1.transform.name == "Player" || hit1.transform.name == "Police3")
				{
					hitL = true;
					distanceL = hit1.distance;

					if (hit1.transform.name == "Police1" || hit1.transform.name == "Player" || hit1.transform.name == "Police3"){
						// Cars are reported 20% farther than they are, so the car swerves less
						// sharply for cars than for curbs at the same range.
						distanceL = distanceL * 1.2f;
					}
				}
			}

			RaycastHit hit2;
			// Line 2
			Ray ray2 = new Ray (lazerR.transform.position, lazerR.transform.forward);

			if (Physics.Raycast(ray2, out hit2, forwardDistance)) 
			{
				if (hit2.transform.tag == "Curb" || hit2.transform.name == "Police1" || hit2.transform.name == "Player" || hit2.transform.name == "Police3")
				{
					hitR = true;
					distanceR = hit2.distance;

					if (hit2.transform.name == "Police1" || hit2.transform.name == "Player" || hit2.transform.name == "Police3"){
						distanceR = distanceR * 1.2f;
					}
				}
			}



			// Ausweichen nach den Lasern
			if (hitL) 
			{
				steer=1;
				// Steering strength falls with distance: 1 at contact, down to 0.1 at the full
				// 25-unit range; e.g. a hit at 12.5 gives 0.55.
				wheelAng = 1 - 0.9f * (distanceL / maxForwardDistance);
			}

			if (hitR) 
			{
				steer=-1;
				wheelAng = 1 - 0.9f * (distanceR / maxForwardDistance);
			}

			// With both rays hitting, the car turns away from the nearer hit; within 0.05 units of
			// each other it holds straight.
			if (hitL && hitR) 
			{
				steer = 0;

				if (distanceL < distanceR) 
				{
					steer = 1;
					wheelAng = 1 - 0.9f * (distanceL / maxForwardDistance);
				}
				if (distanceL > distanceR) 
				{
					steer = -1;
					wheelAng = 1 - 0.9f * (distanceR / maxForwardDistance);
				}

				if (Mathf.Abs (distanceL - distanceR) < 0.05f) 
				{
					steer = 0;
				}
			}




			// Ein Sonderfall
			if (Side.sideL || Side.sideR || carWall)
			{
				// back is reset to false earlier in this frame and only set later, so this test is
				// always true here.
				if (!back)
				{
					if (!limitF2 && !limitB2)
					{
						if (!Side.sideL && !Side.sideR && carWall)
						{
							// Richtung und Geschwindigkeit des Spielwagens übernehmen
							angle = VehicleControl.carRotation;
							maxSpeed = VehicleControl.speed;
							submission = true;

							// bremsen, wenn der Winkel nahe am Winkel des Spielwagens ist
							if (transform.eulerAngles.y < 90 && VehicleControl.carRotation > 270) 
							{
								if (Mathf.Abs(VehicleControl.carRotation - 360 - transform.eulerAngles.y) < chaseBrakeAngle) 
								{
									chaseBrake = true;
								}
							} else 
							{
								if (transform.eulerAngles.y > 270 && VehicleControl.carRotation < 90) 
								{
									if (Mathf.Abs(VehicleControl.carRotation + 360 - transform.eulerAngles.y) < chaseBrakeAngle) 
									{
										chaseBrake = true;
									}
								} else 
								{
									if (Mathf.Abs(VehicleControl.carRotation - transform.eulerAngles.y) < chaseBrakeAngle)
									{
										chaseBrake = true;
									}
								}
							} 
						}

						// Before or behind the marked section, the speed cap is set just below or
						// above the player's speed so the car drops back or closes up.
						if (limitF)
						{
							maxSpeed = VehicleControl.speed - 2f;
						}
						if (limitB)
						{
							maxSpeed = VehicleControl.speed + 2f;
						}
					}

					// im Gebiet von Sensoren
					if (Side.sideR) 
					{ 
						maxSpeed = VehicleControl.speed + 1f;

						// Target heading is the player's heading turned 15 degrees away from the
						// wall, wrapped into 0 to 360; e.g. player at 10 on the right wall gives
						// 355.
						if (VehicleControl.carRotation >= correctionAngle) 
						{
							angle = VehicleControl.carRotation - correctionAngle;
						} else 
						{
							angle = VehicleControl.carRotation - correctionAngle + 360;
						}
					}
					// im Gebiet von Sensoren
					if (Side.sideL) 
					{ 
						maxSpeed = VehicleControl.speed + 1f;

						if (VehicleControl.carRotation < 360-correctionAngle) 
						{
							angle = VehicleControl.carRotation + correctionAngle;
						} else 
						{
							angle = VehicleControl.carRotation + correctionAngle - 360;
						}
					}


					// Full lock until the heading is within 15 degrees of the target, then 0.1,
					// then 0.05 within 5 degrees, to settle without oscillating.
					wheelAng = 1;
					if (transform.eulerAngles.y < 90 && angle > 270) 
					{
						if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < correctionAngle) 
						{
							wheelAng = 0.1f;
						} 
					} else 
					{
						if (transform.eulerAngles.y > 270 && angle < 90) 
						{
							if (Mathf.Abs(angle + 360 - transform.eulerAngles.y) < correctionAngle) 
							{
								wheelAng = 0.1f;
							} 
						} else
						{
							if (Mathf.Abs(angle - transform.eulerAngles.y) < correctionAngle)
							{
								wheelAng = 0.1f;
							} 
						}
					} 
					// die Einhaltung der Angab
					if (transform.eulerAngles.y < 90 && angle > 270) 
					{
						if (Mathf.Abs(angle - 360 - transform.eulerAngles.y) < 5) 
						{
							wheelAng = 0.05f;
						} 
					} else 
					{
						if (transform.eulerAngles.y > 270 && angle < 90) 
						{
							if (Mathf.Abs(angle + 360 - transform.eulerAngles.y) < 5) 
							{
								wheelAng = 0.05f;
							} 
						} else
						{
							if (Mathf.Abs(angle - transform.eulerAngles.y) < 5)
							{
								wheelAng = 0.05f;
							} 
						}
					} 


					// die Wegfindung mittel den Winkel
					if (angle <= 180 && angle >= deadZone) 
					{
						if (transform.eulerAngles.y < angle + 180) 
						{
							if (transform.eulerAngles.y > angle + deadZone) 
							{
								steer = -1;
							} else 
							{
								if (transform.eulerAngles.y >= angle + 180 || transform.eulerAngles.y < angle - deadZone)
								{
									steer = 1;
								} else 
								{
									steer = 0;
								} 
							} 
						} else 
						{
							if (transform.eulerAngles.y >= angle + 180 || transform.eulerAngles.y < angle - deadZone)
							{
								steer = 1;
							} else 
							{
								steer = 0;
							} 
						} 
					} 
					if (angle > 180 && angle <= 360 - deadZone) 
					{
						if (transform.eulerAngles.y > angle - 180) 
						{
							if (transform.eulerAngles.y < angle - deadZone) 
							{
								steer = 1;
							} else 
							{
								if (transform.eulerAngles.y <= angle - 180 || transform.eulerAngles.y > angle + deadZone)
								{	
									steer = -1;
								} else 
								{
									steer = 0;
								} 
							} 
						} else 
						{
							if (transform.eulerAngles.y <= angle - 180 || transform.eulerAngles.y > angle + deadZone) 
							{	
								steer = -1;
							} else 
							{
								steer = 0;
							} 
						} 
					}
					// Targets within deadZone of 0 or 360 need their own cases because the dead
					// band would cross the seam.
					if (angle < deadZone) 
					{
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
								steer = - 1;
							}
						}
					}
				}
			}
		}
			 
		// Sonderfall
		if (OnTriggerSnow.back2) 
		{
			accel = -1;
			torque = 40;

			stopLight = true;
			back = true;
			// eine einfache Wegsetzung
			if (Mathf.Abs(field - VehicleControl.field) <= 1)
			{
		
				if (hitL) 
				{
					steer=-1;
					wheelAng = 1 - 0.9f * (distanceL / forwardDistance);
				}

				if (hitR) 
				{
					steer=1;
					wheelAng = 1 - 0.9f * (distanceR / forwardDistance);
				}

				if (hitL && hitR) 
				{
					steer = 0;

					if (distanceL < distanceR) 
					{
						steer = -1;
						wheelAng = 1 - 0.9f * (distanceL / forwardDistance);
					}
					if (distanceL > distanceR) 
					{
						steer = 1;
						wheelAng = 1 - 0.9f * (distanceR / forwardDistance);
					}
				}
			} else 
			{
				// der Unabdingbarkeit des Wendens
				if (field != 1 && field != triggersCount && VehicleControl.field != 1 && VehicleControl.field != triggersCount)
				{
					if (Mathf.Abs(field - VehicleControl.field) > 1) 
					{
						// von der unterschiedlichen Seite
						if (rightDirect && !direct) 
						{
							steer = 1;
						}
						// von der unterschiedlichen Seite
						if (direct && !rightDirect) 
						{
							steer = 1;
						}
					}
				} else
				{
					// von der unterschiedlichen Seite
					if (field == 1 && VehicleControl.field > 2 && VehicleControl.field < triggersCount)
					{
						if (rightDirect && !direct) 
						{
							steer = 1;
						}
						if (direct && !rightDirect) 
						{
							steer = 1;
						}
					}
					// von der unterschiedlichen Seite
					if (field == triggersCount && VehicleControl.field > 1 && VehicleControl.field < triggersCount - 1)
					{
						if (rightDirect && !direct) 
						{
							steer = 1;
						}
						if (direct && !rightDirect) 
						{
							steer = 1;
						}
					}
					// von der unterschiedlichen Seite
					if (VehicleControl.field == 1 && field > 2 && field < triggersCount)
					{
						if (rightDirect && !direct) 
						{
							steer = 1;
						}
						if (direct && !rightDirect) 
						{
							steer = 1;
						}
					}
					// von der unterschiedlichen Seite
					if (VehicleControl.field == triggersCount && field > 1 && field < triggersCount - 1) 
					{
						if (rightDirect && !direct) 
						{
							steer = 1;
						}
						if (direct && !rightDirect) 
						{
							steer = 1;
						}
					}
				}
			}
		}


		// übernehmen der Sonderfall-Variablen
		// While reversing, the reverse steer above stands; it turns the car the way -1 does forward.
		float reverseSteer = steer;
		if (field != 1 && field != triggersCount && VehicleControl.field != 1 && VehicleControl.field != triggersCount)
		{
			// von der unterschiedlichen Seite
			if (Mathf.Abs(field - VehicleControl.field) > 1) 
			{
				backChase = true;

				// von der unterschiedlichen Seite
				if (rightDirect && !direct) 
				{
					steer = -1;
				}
				// von der unterschiedlichen Seite
				if (direct && !rightDirect) 
				{
					steer = -1;
				}
			}
		} else
		{
			// von der unterschiedlichen Seite
			if (field == 1 && VehicleControl.field > 2 && VehicleControl.field < triggersCount)
			{
				backChase = true;

				// von der unterschiedlichen Seite
				if (rightDirect && !direct) 
				{
					steer = -1;
				}
				// von der unterschiedlichen Seite
				if (direct && !rightDirect) 
				{
					steer = -1;
				}
			}
			// von der unterschiedlichen Seite
			if (field == triggersCount && VehicleControl.field > 1 && VehicleControl.field < triggersCount - 1)
			{
				backChase = true;

				// von der unterschiedlichen Seite
				if (rightDirect && !direct) 
				{
					steer = -1;
				}
				// von der unterschiedlichen Seite
				if (direct && !rightDirect) 
				{
					steer = -1;
				}
			}
			// von der unterschiedlichen Seite
			if (VehicleControl.field == 1 && field > 2 && field < triggersCount)
			{
				backChase = true;

				// von der unterschiedlichen Seite
				if (rightDirect && !direct) 
				{
					steer = -1;
				}
				// von der unterschiedlichen Seite
				if (direct && !rightDirect) 
				{
					steer = -1;
				}
			}
			// von der unterschiedlichen Seite
			if (VehicleControl.field == triggersCount && field > 1 && field < triggersCount - 1) 
			{
				backChase = true;

				// von der unterschiedlichen Seite
				if (rightDirect && !direct) 
				{
					steer = -1;
				}
				// von der unterschiedlichen Seite
				if (direct && !rightDirect) 
				{
					steer = -1;
				}
			}
		}
		if (OnTriggerSnow.back2)
		{
			steer = reverseSteer;
		}


		// Stopen des Fahrzeugs bei dem Gewinn des Spielers
		if (DistanceSnow.win)
		{
			accel = 0;
			steer = 0;
		}
	}

	// Überprüfen, ob das Auto im richtigen Trigger Stelen ist
	private void OnTriggerEnter (Collider collider)
	{
		if (collider.transform.name == "BackTrigger") 
		{
			backChase = true;
		}
		if (collider.transform.name == "ForwardTrigger") 
		{
			backChase = false;
		}

		if (collider.transform.name == "LimitF") 
		{ 
			limitF = true; 
		}
		if (collider.transform.name == "LimitB") 
		{ 
			limitB = true; 
		}

		if (collider.transform.name == "LimitF2") 
		{ 
			limitF2 = true; 
		}
		if (collider.transform.name == "LimitB2") 
		{ 
			limitB2 = true; 
		}

		if (collider.transform.name == "CarWallL") 
		{ 
			Side.sideL = true; 
		}
		if (collider.transform.name == "CarWallR") 
		{ 
			Side.sideR = true; 
		}
		if (collider.transform.name == "CarWall") 
		{ 
			carWall = true; 
		}

		// überprüfe, im welchem Trigger der Fahrzeug sich bewegt
		if (collider.transform.name == "Trigger1")
		{
			// The heading decides which neighbouring zone is entered: driving one way through
			// TriggerN sets N+1, the other way sets N. Trigger22 wraps to 1.
			if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
			{
				field = 2;
			} else
			{
				field = 1;
			}
		}
		if (collider.transform.name == "Trigger2")
		{ 
			if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
			{
				field = 3;
			} else
			{
				field = 2;
			}
		}

		if (collider.transform.name == "Trigger3")
		{ 
			if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
			{
				field = 4;
			} else
			{
				field = 3;
			}
		}
		if (collider.transform.name == "Trigger4")
		{ 
			if (transform.eulerAngles.y > 135)
			{
				if (transform.eulerAngles.y < 315)
				{
					field = 5;
				} else
				{
					field = 4;
				}
			} else
			{
				field = 4;
			}
		}
		if (collider.transform.name == "Trigger5")
		{ 
			if (transform.eulerAngles.y > 135)
			{
				if (transform.eulerAngles.y < 315)
				{
					field = 6;
				} else
				{
					field = 5;
				}
			} else
			{
				field = 5;
			}
		}
		if (collider.transform.name == "Trigger6")
		{ 
			if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
			{
				field = 7;
			} else
			{
				field = 6;
			}
		}
		if (collider.transform.name == "Trigger7")
		{ 
			if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
			{
				field = 8;
			} else
			{
				field = 7;
			}
		}
		if (collider.transform.name == "Trigger8")
		{ 
			if (transform.eulerAngles.y > 135)
			{
				if (transform.eulerAngles.y < 315)
				{
					field = 9;
				} else
				{
					field = 8;
				}
			} else
			{
				field = 8;
			}
		}
		if (collider.transform.name == "Trigger9")
		{ 
			if (transform.eulerAngles.y > 45)
			{
				if (transform.eulerAngles.y < 225)
				{
					field = 10;
				} else
				{
					field = 9;
				}
			} else
			{
				field = 9;
			}
		}
		if (collider.transform.name == "Trigger10")
		{ 
			if (transform.eulerAngles.y > 135)
			{
				if (transform.eulerAngles.y < 315)
				{
					field = 11;
				} else
				{
					field = 10;
				}
			} else
			{
				field = 10;
			}
		}
		if (collider.transform.name == "Trigger11")
		{ 
			if (transform.eulerAngles.y > 135)
			{
				if (transform.eulerAngles.y < 315)
				{
					field = 12;
				} else
				{
					field = 11;
				}
			} else
			{
				field = 11;
			}
		}
		if (collider.transform.name == "Trigger12")
		{ 
			if (transform.eulerAngles.y > 45)
			{
				if (transform.eulerAngles.y < 225)
				{
					field = 13;
				} else
				{
					field = 12;
				}
			} else
			{
				field = 12;
			}
		}
		if (collider.transform.name == "Trigger13")
		{ 
			if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
			{
				field = 14;
			} else
			{
				field = 13;
			}
		}
		if (collider.transform.name == "Trigger14")
		{ 
			if (transform.eulerAngles.y < 180)
			{
				field = 15;
			} else
			{
				field = 14;
			}
		}
		if (collider.transform.name == "Trigger15")
		{ 
			if (transform.eulerAngles.y > 270 || transform.eulerAngles.y < 90)
			{
				field = 16;
			} else
			{
				field = 15;
			}
		}
		if (collider.transform.name == "Trigger16")
		{ 
			if (transform.eulerAngles.y > 180)
			{
				field = 17;
			} else
			{
				field = 16;
			}
		}
		if (collider.transform.name == "Trigger17")
		{ 
			if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
			{
				field = 18;
			} else
			{
				field = 17;
			}
		}
		if (collider.transform.name == "Trigger18")
		{ 
			if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
			{
				field = 19;
			} else
			{
				field = 18;
			}
		}
		if (collider.transform.name == "Trigger19")
		{ 
			if (transform.eulerAngles.y < 180)
			{
				field = 20;
			} else
			{
				field = 19;
			}
		}
		if (collider.transform.name == "Trigger20")
		{ 
			if (transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135)
			{
				field = 21;
			} else
			{
				field = 20;
			}
		}
		if (collider.transform.name == "Trigger21")
		{ 
			if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
			{
				field = 22;
			} else
			{
				field = 21;
			}
		}
		if (collider.transform.name == "Trigger22")
		{ 
			if (transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45)
			{
				field = 1;
			} else
			{
				field = 22;
			}
		}
	}

	private void OnTriggerStay (Collider coll)
	{
		
	}

	private void OnTriggerExit (Collider collider)
	{
		// Leaving LimitF or LimitB also clears limitF2 or limitB2, which are only set again on
		// entering LimitF2 or LimitB2.
		if (collider.transform.name == "LimitF") 
		{ 
			limitF = false;
			limitF2 = false;
		}
		if (collider.transform.name == "LimitB") 
		{ 
			limitB = false;
			limitB2 = false;
		}

		if (collider.transform.name == "CarWallL") 
		{ 
			Side.sideL = false; 
		}
		if (collider.transform.name == "CarWallR") 
		{ 
			Side.sideR = false; 
		}
		if (collider.transform.name == "CarWall") 
		{ 
			carWall = false; 
		}
	}
}
