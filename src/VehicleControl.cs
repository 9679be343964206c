/*
 * Drives a four-wheeled car built on Unity WheelColliders from touch buttons, tilt or a
 * steering-wheel value, and shares its state with other scripts through static fields. Start
 * builds a collider object for each wheel mesh and tunes its suspension and friction. Each
 * FixedUpdate then reads input, picks grip values by BotControl.lvl, speed and steering, changes
 * gear, applies brake and motor torque, and moves the wheel meshes to follow their colliders.
 * Update keeps speed in km/h and handles the page-key gear changes. Trigger callbacks set
 * route-lane flags, the track section number in field, and damage from "Edge" hits.
 */
using UnityEngine;
using System;

using UnityEngine.UI;


/// <summary>
/// Chooses which wheels get the motor flag in Start: Front and All power the front pair, Back and
/// All power the rear pair.
/// </summary>
public enum JWheelDrive
{
	Front = 0,
	Back,
	All
}

public class VehicleControl : MonoBehaviour
{
	
	/// <summary>
	/// Each flag is set to true on entering a trigger named TouchR, TouchL, CubeL or CubeR with tag
	/// "1", and set back to false on leaving it.
	/// </summary>
	public static bool backR;
	public static bool backL;
	public static bool left;
	public static bool right;
	
	//second line of the "route"
	public static bool backR2;
	public static bool backL2;
	public static bool left2;
	public static bool right2;
	
	/// <summary>
	/// Third set of lane flags, driven by triggers with tag "3".
	/// </summary>
	public static bool backR3;
	public static bool backL3;
	public static bool left3;
	public static bool right3;

    /// <summary>
    /// In km/h, because speed is stored in km/h. At or above it the accelerate button no longer
    /// forces accel to 1.
    /// </summary>
    private float maxSpeed = 230f;
	private float maxBackSpeed = 60f;
	
	/// <summary>
	/// Holds one slot per wheel index. Only slots 2 and 3 (the rear wheels) are filled, each
	/// created once on that wheel's first ground contact.
	/// </summary>
	private GameObject[] Particle = new GameObject[4];
	
	//Suspensiones
	public float suspensionDistance = 0.2f;
	/// <summary>
	/// Copied into every collider's suspension spring in Start.
	/// </summary>
	public float springs = 1000f;
	public float dampers = 2f;
    /// <summary>
    /// When true, each collider keeps the radius taken from the temporary collider in
    /// SetWheelParams. When false, wheelRadius replaces it.
    /// </summary>
    public bool AutomaticWheelRadius = true;
	public float wheelRadius = 0.25f;

	//Fuerza de movimiento
    private float torque = 65f;
	/// <summary>
	/// Applied to all wheels while reversing, or only to the rear pair when just the brake flag is
	/// set.
	/// </summary>
	public float brakeTorque = 300f;

	//Peso de las Ruedas
	public float wheelWeight = 3f;
	
	//aditional variable
	public static bool stopLight;
	
	//a variable for the steering
	public static float steer;

	//just a variable for checkint the direction (if right or left)
	public static bool rightDirect;

	//another important variable - check the acceleration
	public static bool accelPressed;

    public Camera camera;

	public static bool crash;
	/// <summary>
	/// Both are assigned only when BotControl.lvl is above 2. On other levels these statics keep
	/// whatever they held before.
	/// </summary>
	public static Collider ignored;

	public Button accelBut, brakeBut, backView;
	public static bool viewPressed;
	public bool showNormalGizmos;
	/// <summary>
	/// Switched on in Start and off once FireWeaponBot.explosion is set. Input is read only while
	/// it is null or active.
	/// </summary>
	public GameObject checkForActive1;

	//Transforma de las ruedas
	public Transform wheelFR;
	/// <summary>
	/// The order FR, FL, BR, BL fixes indexes 0 to 3 in wheels, and later code picks the rear axle
	/// as wheels[2] and wheels[3].
	/// </summary>
	public Transform wheelFL;
	public Transform wheelBR;
	public Transform wheelBL;
	/// <summary>
	/// Turned about its local z axis by -steer * 100 degrees, so steer 0.4 gives -40.
	/// </summary>
	public Transform carSteer;
	public GameObject cube;
	public static Collider carCollider;
	
	// Bloqueo

	private float shiftDelay;
	private AudioSource audioSource;
	private WheelData[] wheels;
	
	//for Pozition of damages
	public static Vector3 destroyed;
	public static Quaternion des;
	/// <summary>
	/// Rewritten each FixedUpdate for other scripts to read.
	/// </summary>
	public static Vector3 carPosition;
	public static float carRotation;
	public static float speedVectorX;
	public static float speedVectorZ;
	
	[HideInInspector]
	public float motorRPM;

	/// <summary>
	/// Written to rigidbody.centerOfMass every physics step. Start sets y per level, and z is
	/// rewritten each step from accel and gear to shift weight forward or back.
	/// </summary>
	public Vector3 shiftCentre = new Vector3(0f, -0.25f, 0f);
	public float maxSteerAngle = 40;
	/// <summary>
	/// Thresholds for the automatic box. shiftUpRPM and idleRPM also set the range of the engine
	/// pitch.
	/// </summary>
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2500;
	public float idleRPM = 500;
	public float stiffness = 0.5f;
	public Light[] brakeLights;
	
	// Ruedas
    public float[] gears = new float[] { -10, 9, 6, 4.5f, 3.0f, 2.5f };
	public bool automatic = true;
	[HideInInspector]
	public int currentGear = 1;

    /// <summary>
    /// Rigidbody speed in m/s times 3.6, so 10 m/s reads as 36.
    /// </summary>
    public static float speed;
	
	/// <summary>
	/// Smoothed throttle target: each step it keeps 90% of itself and adds 10% of 5500 * accel.
	/// With accel 1 it goes 550, 1045, and so on toward 5500. It is set to 0 while a wheel is
	/// braked.
	/// </summary>
	private float wantedRPM;
	/// <summary>
	/// One value shared by all wheels. It holds the spin angle of the last wheel seen while not
	/// braking, and each braked wheel restarts its spin from this angle before the rotation step.
	/// </summary>
	private float curRotation;
	
	// Sonido
	public AudioClip brakeSound;

	public GameObject brakeParticle;

    private AudioSource source;
    public static int swCam;


	public AudioSource switchGear;
	/// <summary>
	/// Indexed by motorRPM / 250. Its 22 entries cover 0 to 5500 RPM and peak at 1 between 1750 and
	/// 2249. For example, 2600 RPM gives index 10, which is 0.8.
	/// </summary>
	float[] efficiencyTable = new float[] { 0.6f, 0.65f, 0.7f ,0.75f, 0.8f, 0.85f, 0.9f, 1, 1, 0.95f, 0.8f, 0.7f, 0.6f, 0.5f, 0.45f, 0.4f, 0.36f, 0.33f, 0.3f, 0.2f, 0.1f, 0.05f };
	float efficiencyTableStep = 250.0f;

	/// <summary>
	/// Track section 1 to 22, set in OnTriggerEnter.
	/// </summary>
	public static int field = 1;

	/// <summary>
	/// Sideways curve values for the front (F) and rear (B) wheels. BF and FF are the forward curve
	/// values for the rear and front wheels. All are recomputed every FixedUpdate.
	/// </summary>
	float asymptoteF;
	float extremumF;
	
	float asymptoteB;
	float extremumB;
	
	float asymptoteBF;
	float extremumBF;
	
	float asymptoteFF;
	float extremumFF;

	bool hBrake;


    /// <summary>
    /// Smoothed between 0 and 10. A value above 3 counts as braking when choosing whether the rear
    /// wheels emit particles.
    /// </summary>
    float brackF;

    /// <summary>
    /// True only while the brake button is held this step. It blocks the launch-spin particles.
    /// </summary>
    private bool back;
	
	/// <summary>
	/// 0 steers by device tilt and 1 by Wheel.wheelAngle. Any other value leaves steer unchanged.
	/// </summary>
	public static int sw = 1; //for control mode

	/// <summary>
	/// Once set, accel and steer are forced to 0 on every physics step.
	/// </summary>
	public static bool fail;

	private float direct;
	
	private float y;

	/// <summary>
	/// Ranges from -1 to 1 and comes from the Vertical axis or the buttons. brake is only read
	/// here, never assigned.
	/// </summary>
	public static float accel;
	public static bool brake;

    private class WheelData
    {
        public Transform transform;
        public GameObject go;
        public WheelCollider col;
        /// <summary>
        /// Local position of the collider object. Its y minus suspensionDistance is where the mesh
        /// hangs when the wheel is in the air.
        /// </summary>
        public Vector3 startPos;
        public float rotation;
        public float maxSteer;
        public bool motor;
        /// <summary>
        /// Rest local height of the mesh, used as the upper clamp for the suspension position.
        /// </summary>
        public float curY;
    }

    public JWheelDrive wheelDrive;

	/// <summary>
	/// Creates a child object named "WheelCollider" at the mesh position, with the car's rotation,
	/// and puts the real collider on it. A temporary WheelCollider added to the mesh supplies the
	/// radius and is then destroyed. The curY argument is replaced by the mesh's own local y.
	/// Throws if the transform is missing.
	/// </summary>
	private WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor, float curY)
	{
		if (wheel == null)
		{
			throw new Exception("wheel not connected to script!");
		}

		WheelData w = new WheelData();

		GameObject wheelGo = new GameObject("WheelCollider");
		// Parenting makes the collider move with the car, and it makes startPos a position local
		// to the car.
		wheelGo.transform.parent = transform;

		wheelGo.transform.position = wheel.position;
		wheelGo.transform.eulerAngles = transform.eulerAngles;

        curY = wheel.transform.localPosition.y;

        
        wheel.transform.gameObject.AddComponent<WheelCollider>();

		WheelCollider wCol = (WheelCollider) wheelGo.AddComponent(typeof(WheelCollider));

	
		wCol.transform.localScale = wheel
			.transform.localScale;
		wCol.radius = wheel.transform.GetComponent<WheelCollider>().radius;
		
		Destroy (wheel
			.transform.GetComponent<WheelCollider>());

		wCol.motorTorque = 0f;
		w.transform = wheel;
		w.curY = curY;
		w.go = wheelGo;
		w.col = wCol;
		w.startPos = wheelGo.transform.localPosition;
		w.maxSteer = maxSteer;
		w.motor = motor;

		return w;
	}
	
	// Use this for initialization
	void Start()
	{
        source = (AudioSource)GetComponent(typeof(AudioSource));
		if(BotControl.lvl > 2 ) {
			ignored = cube.GetComponent<Collider>();
			carCollider = GetComponent<Collider>();
		}
		checkForActive1.SetActive (true);
		if (BotControl.lvl == 1) {
			// Level 1: the centre of mass is moved down by 0.1. Each level below sets its own
			// height.
			shiftCentre.y = -0.1f;
		}
		if (BotControl.lvl == 2) {
			shiftCentre.y = -0.8f;
		}
		if (BotControl.lvl == 3) {
			shiftCentre.y = 0f;
		}
		if (BotControl.lvl == 4) {
            shiftCentre.y = -0.2f;
		}
		if (BotControl.lvl == 5) {
			shiftCentre.y = -1.1f;
		}
		if (BotControl.lvl == 6) {
            shiftCentre.y = -0.6f;
		}
		
		wheels = new WheelData[4];
		
		// A drive value of All sets both flags.
		bool frontDrive = (wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All);
		bool backDrive = (wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All);

		wheels[0] = SetWheelParams(wheelFR, maxSteerAngle, frontDrive, wheelFR.localPosition.y);
		wheels[1] = SetWheelParams(wheelFL, maxSteerAngle, frontDrive, wheelFL.localPosition.y);
		// Rear wheels get a maxSteer of 0, so their steer angle is always 0.
		wheels[2] = SetWheelParams(wheelBR, 0, backDrive, wheelBR.localPosition.y);
		wheels[3] = SetWheelParams(wheelBL, 0, backDrive, wheelBL.localPosition.y);
		
		// Ajustes del Sistema de Colider
		foreach (WheelData WD in wheels)
		{
			WheelCollider col = WD.col;
			
			col.suspensionDistance = suspensionDistance;
			JointSpring spring = col.suspensionSpring;
			spring.spring = springs;
			spring.damper = dampers;
			col.suspensionSpring = spring;
			
			if(AutomaticWheelRadius == false)
			{
				col.radius = wheelRadius;
			}
			
			col.mass = wheelWeight;

			// Starting curves only. FixedUpdate overwrites the forward and sideways values on
			// every physics step.
			WheelFrictionCurve fCurve = col.forwardFriction;
            fCurve.asymptoteValue = 10000;
			fCurve.extremumSlip = 2f;
			fCurve.asymptoteSlip = 20f;
			fCurve.stiffness = stiffness;
			col.forwardFriction = fCurve;
			
			fCurve = col.sidewaysFriction;
			fCurve.asymptoteValue = 10000f;
			fCurve.asymptoteSlip = 2f;
			fCurve.stiffness = stiffness;
			col.sidewaysFriction = fCurve;
		}

		//Sonido
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
	}

	// Update is called once per frame
	void Update()
	{
        // Runs once per frame, so FixedUpdate uses the speed from the most recent frame.
        speed = rigidbody.velocity.magnitude * 3.6f;

        if (Input.GetKeyDown("page up"))
        {
            ShiftUp();
        }

        if (Input.GetKeyDown("page down"))
        {
            ShiftDown();
        }
    }

	/// <summary>
	/// Ignored until shiftDelay has passed. An upshift locks out further shifts for 1 second and
	/// stops at the last gear index (5 with six ratios).
	/// </summary>
	public void ShiftUp()
	{
		float time = Time.timeSinceLevelLoad;

		if (time < shiftDelay)
		{
			return;
		}

		if (currentGear < gears.Length - 1)
		{
			if (!switchGear.isPlaying)
			{
            }

			currentGear++;

			shiftDelay = time + 1;
		}
	}

	/// <summary>
	/// Can reach gear 0, which is reverse. A downshift locks out shifts for 0.1 second and plays
	/// switchGear if it is not already playing.
	/// </summary>
	public void ShiftDown()
	{
		float time = Time.timeSinceLevelLoad;

		if (time < shiftDelay)
		{
			return;
		}

		if (currentGear > 0)
		{
			if (!switchGear.isPlaying)
			{
                switchGear.audio.Play();
			}

			currentGear--;

			shiftDelay = time + 0.1f;
		}
	}

	/// <summary>
	/// Order matters here: the state is published first, then the grip is chosen, then input, gear,
	/// per-wheel brakes, friction and visuals, and last the engine RPM, motor torque and steering.
	/// </summary>
	void FixedUpdate()
	{
		if (FireWeaponBot.explosion) {
			checkForActive1.SetActive (false);
			destroyed = transform.position;
			des = transform.rotation;
		}
		rightDirect = Direct.right1;
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		
		if (FireWeaponBot.explosion) {
			checkForActive1.SetActive (false);
		}
		carPosition = transform.position;
		carRotation = transform.eulerAngles.y;

		
		// Sound (very easy and primitive sound function)
		if (VehicleControl.swCam == 2) {
			// swCam 2 gives 0.8, 0 gives 1 and 1 gives 0.6. Other values leave the volume alone.
			source.volume = 0.8f;
		}
		
		if (VehicleControl.swCam == 0) {
			source.volume = 1f;
		}
		
		if (VehicleControl.swCam == 1) {
			source.volume = 0.6f;
		}

		viewPressed = false;
		if (backView.IsPressed ()) {
			viewPressed = true;
		
		}

		
		hBrake = false;

		// Side grip falls with speed and bottoms out at the minimum grip above about 267 km/h at the
		// front and 286 km/h at the rear. At 100 km/h: frontGrip = 2500, asymptoteF = 2750,
		// extremumF = 5500; rearGrip = 2600, asymptoteB = 2860, extremumB = 5720.
		float frontGrip = 4000f - 15 * speed;
		if( frontGrip < 0 ) {
			frontGrip = 0;
		}

		float rearGrip = 4000f - 14 * speed;
		if (rearGrip < 0)
		{
			rearGrip = 0;
		}

		float frontMinGrip = 250f;
		float rearMinGrip = 260f;

		asymptoteF = frontGrip + frontMinGrip;
		extremumF = (frontGrip + frontMinGrip)*2;
		
		asymptoteB = rearGrip + rearMinGrip;
		extremumB = (rearGrip + rearMinGrip) * 2;
		
		// By default the forward curves use fixed grip. Only the sideways grip depends on speed.
		asymptoteBF = 10000f;
		extremumBF = 20000f;
		
		asymptoteFF = 10000f;
		extremumFF = 20000f;
		
		// On levels 3 and 4, front forward grip is 8000 and rear forward grip is twice the rear
		// values. Front side grip reaches zero above about 192 km/h and rear side grip above about
		// 215 km/h.
		if( BotControl.lvl == 3 || BotControl.lvl == 4) {
			frontGrip = 2500f - 13 * speed;
			if( frontGrip < 0 ) {
			    frontGrip = 0;
			}

			rearGrip = 2800f - 13 * speed;
			if (rearGrip < 0)
			{
				rearGrip = 0;
			}

			frontMinGrip = 140f;
			rearMinGrip = 150f;

			asymptoteF = frontGrip + frontMinGrip ;
			extremumF = (frontGrip + frontMinGrip)*2;
			
			asymptoteB = rearGrip + rearMinGrip;
			extremumB = (rearGrip + rearMinGrip) * 2;
			
			asymptoteBF = asymptoteB*2;
			extremumBF = extremumB *2;
			
			asymptoteFF = 8000f;
			extremumFF = 20000f;
		}

		// This runs after the block above, so on these levels side grip is fixed at 2200. Rear
		// forward grip keeps that block's speed-based values, e.g. at 100 km/h rearGrip = 1500,
		// asymptoteBF = 3300, extremumBF = 6600.
		if (BotControl.lvl == 3 || BotControl.lvl == 4) {
			asymptoteF = 2200f;
			extremumF = asymptoteF*2;
			
			asymptoteB = 2200f;
			extremumB = asymptoteB * 2;
		}

		// Levels 5 and 6 use fixed grip, whatever the speed.
		if (BotControl.lvl == 5 || BotControl.lvl == 6) {
			asymptoteF = 5000f;
			extremumF = asymptoteF*2;
			
			asymptoteB = 5000f;
			extremumB = asymptoteB * 2;
			
			asymptoteBF = 10000f;
			extremumBF = 20000f;
			
			asymptoteFF = 10000f;
			extremumFF = 20000f;
		}

		// When nearly straight (|steer| below 0.05), sideways grip on both axles and rear forward
		// grip go to 10000/20000 on every level. Front forward grip keeps its level value.
		if (Mathf.Abs (steer) < 0.05f) {
			asymptoteF = 10000f;
			extremumF = 20000;
			
			asymptoteB = 10000f;
			extremumB = 20000;
			
			asymptoteBF = 10000f;
			extremumBF = 20000f;
		}

		float delta = Time.fixedDeltaTime;
		
		// Ajustes fisicas
		rigidbody.centerOfMass = shiftCentre;
		
		// Ajuste si esta encendido
		if (checkForActive1 == null || checkForActive1.active) {
			// Buttons below override the axis value.
			accel = Input.GetAxis("Vertical"); // Control from 360
			
			accelPressed = false;
			
			//This is touching our car that starts to speed up
			if(accelBut.IsPressed()) {
				accelPressed = true;

				// accel becomes 1 only below maxSpeed. Torque defaults to 50, levels 1 and 6 raise
				// it, and PoliceBotAI2.chaseBrake overrides all of these with 20.
				if(speed < maxSpeed) {
					accel = 1f;
				}

				torque = 50;
				if(BotControl.lvl == 1) {
					torque = 65;
				}
				if (BotControl.lvl == 2) {
					torque = 50;
				}
				if (BotControl.lvl == 6) {
					torque = 70;
				}
				if(PoliceBotAI2.chaseBrake) {
					torque = 20;
				}
			}

			stopLight = false;
			back = false;

			//touching our car the brake way
			if (brakeBut.IsPressed()) {
				// This runs after the accelerate block, so holding both buttons gives accel -1 and
				// the lower brake-button torque.
				accel = -1f;
				torque = 25;
				if(BotControl.lvl == 1) {
					torque = 30;
				}
				if (BotControl.lvl == 2) {
					torque = 25;
				}
				if (BotControl.lvl == 6) {
					torque = 30;
				}
				stopLight = true;
				back = true;
			}

			
			//control moviment (steering) from tilt or steering wheel
			if (sw == 0) {
				// Tilt x is doubled and clamped, so 0.3 gives 0.6. The wheel path is not clamped:
				// a wheelAngle of 200 gives -0.5.
				steer = Mathf.Clamp(Input.acceleration.x * 2, -1, 1);
			}
			if (sw == 1) {
				steer = -Wheel.wheelAngle / 400f;
			}
		}

		if (fail) {
			accel = 0f;
			steer = 0f;
		}
		
		// Dirección
		if (carSteer) {
			carSteer.localEulerAngles = new Vector3(0, 0, -steer * 100);
		}


		// Freno
		foreach (Light L in brakeLights) {
			// Each step the lights move 10% toward 8 when braking, reversing or nearly stopped,
			// and toward 0 otherwise.
			if (brake || accel < 0 || speed < 1) {
				L.intensity = Mathf.Lerp(L.intensity, 8, 0.1f);
			} else {
				L.intensity = Mathf.Lerp(L.intensity, 0, 0.1f);
			}
		}
		
		// Control Shifting
		
		if (automatic && currentGear == 1 && accel < 0) {
			// Shift down when going backwards
			if (speed < 5) {
				// At most one automatic branch runs per step. From gear 1, pulling back below 5
				// km/h drops into reverse, and accelerating in reverse below 5 km/h returns to
				// gear 1.
				ShiftDown();
			}

		} else if (automatic && currentGear == 0 && accel > 0) {
			// Shift up when going forwards
			if (speed < 5) {
				ShiftUp();
			}

		} else if (automatic && motorRPM > shiftUpRPM && accel > 0 && !brake) {
			ShiftUp();

		} else if (automatic && motorRPM < shiftDownRPM && currentGear > 1) {
			// Requires gear above 1, so RPM alone never shifts into reverse.
			ShiftDown();
		}

		if (currentGear == 0) {
			shiftCentre.z = -accel / 3;
			
			// gears[0] * -10 is 100 km/h. Below it in reverse accel is negated, so holding brake
			// (-1) becomes +1. That skips the braking branch and lets the negative ratio drive
			// backwards, while accelerating (+1) becomes -1 and brakes.
			if (speed < gears [0] * -10) {
				accel = -accel;
			}

		} else {
			// For example, gear 3 with accel 1 gives z = -1/3/2 ≈ -0.167.
			shiftCentre.z = -(accel / currentGear) / 2;
		}

		wantedRPM = 5500f * accel * 0.1f + wantedRPM * 0.9f;

		float rpm = 0;
		int motorizedWheels = 0;
		bool floorContact = false;
		int currentWheel = 0;
		WheelHit hit;

		foreach (WheelData WD in wheels) {
			WheelCollider col = WD.col;
			
			if (WD.motor) {
				if (brake && currentGear < 2) {
					// With brake held in reverse or first gear, RPM comes from accel * idleRPM
					// instead of the collider. The centre of mass then wobbles along z while that
					// running sum is above 1.
					rpm += accel * idleRPM;

					if (rpm > 1f) {
						shiftCentre.z = Mathf.PingPong(Time.time * (accel * 10), 1) - 0.5f;
					} else {
						shiftCentre.z = 0;
					}
				} else {
					rpm += col.rpm;
				}

				motorizedWheels++;
			}
			
			if (brake || accel < 0) {
				// Reversing brakes every wheel. The brake flag alone brakes only the rear pair.
				if (accel < 0 || (brake && (WD == wheels [2] || WD == wheels [3]))) {
					if (brake && accel > 0) {
						brackF = Mathf.Lerp(brackF, 10f, accel * Time.deltaTime);
					} else {
						brackF = Mathf.Lerp(brackF, 5f, 0.2f * Time.deltaTime);
					}
					
					wantedRPM = 0;
					col.brakeTorque = brakeTorque;
					WD.rotation = curRotation;
				}

			} else {

				if (accel == 0) {
					// Coasting drag: 200 with no throttle, 1 while the throttle is held.
					col.brakeTorque = 200f;
				} else {
					col.brakeTorque = 1f;
				}


				if (speed > 1f) {
					// brackF drifts 1% per step toward 1 above 20 km/h, toward 3 between 1 and 20
					// km/h, and toward 0 when stopped.
					if (speed > 20)
					{
						brackF = Mathf.Lerp(brackF, 1f, 0.01f );
					} else {
						brackF = Mathf.Lerp(brackF, 3f, 0.01f );
					}
				} else {
					brackF = Mathf.Lerp(brackF, 0f, 0.01f );
				}

				
				curRotation = WD.rotation;
			}
			
			if (hBrake) {
				if (WD == wheels [0] || WD == wheels [1] ) {
					col.brakeTorque = 350;
				}
			}
			

			
			// Each axle gets the forward curve values chosen above.
			WheelFrictionCurve fCurve = col.forwardFriction;
			
			fCurve.extremumSlip = 2f;
			fCurve.asymptoteSlip = 20f;
			
			if (WD == wheels [2] || WD == wheels [3]) {
				fCurve.asymptoteValue = asymptoteBF;
				fCurve.extremumValue = extremumBF;
			}
			
			if (WD == wheels [0] || WD == wheels [1]) {
				fCurve.asymptoteValue = asymptoteFF;
				fCurve.extremumValue = extremumFF;
			}
			
			fCurve.stiffness = stiffness;
			col.forwardFriction = fCurve;
			
			// Both hBrake branches assign the same axle values, so front wheels always get
			// asymptoteF/extremumF and rear wheels asymptoteB/extremumB.
			fCurve = col.sidewaysFriction;

			
			if (!hBrake) {
				if (WD == wheels [2] || WD == wheels [3]) {
					fCurve.asymptoteValue = asymptoteB;
					fCurve.extremumValue = extremumB;
				}

				if (WD == wheels [0] || WD == wheels [1]) {
					fCurve.asymptoteValue = asymptoteF;
					fCurve.extremumValue = extremumF;
				}
			}

			if (hBrake) {
				if (WD == wheels [2] || WD == wheels [3]) {
					fCurve.asymptoteValue = asymptoteB;
					fCurve.extremumValue = extremumB;
				}
			}

			if (hBrake) {
				if (WD == wheels [0] || WD == wheels [1]) {
					fCurve.asymptoteValue = asymptoteF;
					fCurve.extremumValue = extremumF;
				}
			}
			fCurve.stiffness = stiffness;
			col.sidewaysFriction = fCurve;
			
			// Control de la rotación
			WD.rotation = Mathf.Repeat(WD.rotation + delta * col.rpm * 360 / 60, 360);
			// The mesh takes its yaw from the collider's steer angle.
			WD.transform.localRotation = Quaternion.Euler(WD.rotation, col.steerAngle, 0);
			
			// posición de suspension
			Vector3 wheelpos = WD.transform.localPosition;
			
			if(col.GetGroundHit(out hit)) {
				// currentWheel above 1 means the rear wheels. Each gets a particle object parented
				// to the car, with its own AudioSource playing brakeSound.
				if (brakeParticle && currentWheel > 1) {
					if(Particle[currentWheel] == null) {

                        Particle[currentWheel] = Instantiate (brakeParticle, WD.transform.position, Quaternion.identity) as GameObject;
                        Particle[currentWheel].name = "WheelParticle";
                        Particle[currentWheel].transform.parent = transform;
                        Particle[currentWheel].AddComponent<AudioSource>().clip = brakeSound;
                            
                    }
                        
                    ParticleEmitter emitter = Particle[currentWheel].GetComponent<ParticleEmitter>();

                    // Emits when braking above 10 km/h, or on a launch: below 60 km/h with accel
                    // exactly 1 and the brake button up.
                    if ((brake || brackF > 3 || accel < 0) && speed > 10 || ((speed < 60 && accel == 1 && back == false))) {
						
						if (accel < 0 || ((brake || brackF > 3) && (WD == wheels [2] || WD == wheels [3]) || (speed < 60 && accel == 1 && back == false))) {
							if (!Particle[currentWheel].audio.isPlaying) {
								Particle[currentWheel].audio.Play ();
							}
							emitter.emit = true;
							// Full volume at 25 km/h or more, so 10 km/h gives 0.4. When emission
							// stops, the volume fades 10% per step.
							Particle[currentWheel].audio.volume = Mathf.Clamp(speed / 25, 0, 1);
						}
					} else {
						emitter.emit = false;
						Particle[currentWheel].audio.volume = Mathf.Lerp(Particle[currentWheel].audio.volume, 0, 0.1f);
					}
				}
				
				// Lowers the mesh by its centre's distance to the contact point minus the radius,
				// with the distance divided by the car's x scale. The clamp keeps the mesh at or
				// below its rest height.
				wheelpos.y -= Vector3.Dot(WD.transform.position - hit.point, Vector3.up / transform.lossyScale.x) - col.radius;
				wheelpos.y = Mathf.Clamp(wheelpos.y , -10f, WD.curY);
				
				floorContact = floorContact || WD.motor;

			} else {

				if (Particle [currentWheel] != null && currentWheel > 1) { // This part of code makes our car without emitter particles

					ParticleEmitter emitter = Particle[currentWheel].GetComponent<ParticleEmitter>();

					emitter.emit = false;
				}

				// In the air the wheel hangs at full suspension extension.
				wheelpos.y = WD.startPos.y - suspensionDistance;
			}
			
			currentWheel++;
			
			WD.transform.localPosition = wheelpos;
		}
		
		if (motorizedWheels > 1) {
			// Turns the summed RPM into an average over the driven wheels.
			rpm = rpm / motorizedWheels;
		}

		// Moves 5% per step toward |average wheel rpm * ratio|. For example, 300 wheel rpm in gear
		// 1 (ratio 9) targets 2700, and the first step from 0 gives 135. Values above 5500 drop to
		// 5200.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(rpm * gears[currentGear]);

		if (motorRPM > 5500) {
			motorRPM = 5200;
		}

			
		int index = (int)(motorRPM / efficiencyTableStep);
		// Clamped so that any RPM maps to a valid table entry.
		if (index >= efficiencyTable.Length)
			index = efficiencyTable.Length - 1;
		if (index < 0) 
			index = 0; 

		// For example, torque 50 in gear 1 at full efficiency gives 450. Reverse gives a negative
		// value.
		float newTorque = torque * gears [currentGear] * efficiencyTable[index];
		
		foreach (WheelData WD in wheels) {
			
			WheelCollider col = WD.col;

			if (WD.motor) {
				// Torque is cut while the wheel spins faster than wantedRPM. Otherwise it blends
				// 10% toward newTorque. While brake is held it keeps its last value.
				if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM)) {
					col.motorTorque = 0;

				} else {
					float curTorque = col.motorTorque;

					if (!brake) {
						col.motorTorque = curTorque * 0.9f + newTorque * 0.1f;
					}
				}

			}
			
			if (brake) {
				// Under brake the steer angle moves 2% per step toward its target.
				col.steerAngle = Mathf.Lerp (col.steerAngle, steer * WD.maxSteer, 0.02f);
			} else {
				// The divisor is speed / scale / maxSteerAngle, clamped from 1 to maxSteerAngle.
				// Full steering applies up to 40 km/h (scale 1, angle 40), and at 80 km/h the
				// angle is halved.
				float maxSteer = Mathf.Clamp(speed / transform.lossyScale.x / maxSteerAngle, 1, maxSteerAngle);
				col.steerAngle = steer * (WD.maxSteer / maxSteer );
			}
		}

		if (audioSource != null) {
			// Pitch is 1 at idleRPM and 1.5 at shiftUpRPM. source and audioSource are both this
			// object's AudioSource, so the volume set by swCam is moved up to 0.02 per step toward
			// 1.
			float pitch = Mathf.Clamp (1f + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM)) * 0.5f, 1, 10);
			audioSource.pitch = pitch;
			audioSource.volume = Mathf.MoveTowards (audioSource.volume, 1, 0.02f);
		}
	}
	
	
	// Ajuste de diseño
	void OnDrawGizmos()
	{
		// Drawn only in the editor when not playing, and only with showNormalGizmos on. The matrix
		// includes the car's scale, so shiftCentre is divided by x scale.
		if (showNormalGizmos == false || Application.isPlaying)
			return;

		Matrix4x4 matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
		Gizmos.matrix = matrix;

		Gizmos.color = new Color(1f, 0, 0, 0.5f);
		Gizmos.DrawCube(Vector3.zero, new Vector3(2, 1.5f, 5));
		Gizmos.DrawSphere(shiftCentre / transform.lossyScale.x, 0.2f);
	}
	
	/// <summary>
	/// Name and tag together pick one flag: tag "1" sets the first set, "2" the second and "3" the
	/// third. This handler only sets flags to true.
	/// </summary>
	void OnTriggerEnter(Collider collider) {

        if (collider.gameObject.name == "TouchL" && collider.transform.tag == "1")
        {
			backL = true;
		}
		
		if (collider.gameObject.name == "TouchR" && collider.transform.tag == "1")
        {
			backR = true;
		}
		
		if (collider.gameObject.name == "CubeL" && collider.transform.tag == "1")
        {
			left = true;
		}
		
		if (collider.gameObject.name == "CubeR" && collider.transform.tag == "1") 
        {
			right = true;
		}
		
		if (collider.gameObject.name == "TouchL" && collider.transform.tag == "2") 
        {
			backL2 = true;
		}
		
		if (collider.gameObject.name == "TouchR" && collider.transform.tag == "2") 
        {
			backR2 = true;
		}
		
		if (collider.gameObject.name == "CubeL" && collider.transform.tag == "2") 
        {
			left2 = true;
		}
		
		if (collider.gameObject.name == "CubeR" && collider.transform.tag == "2") 
        {
			right2 = true;
		}
		
		if (collider.gameObject.name == "TouchL" && collider.transform.tag == "3") 
        {
			backL3 = true;
		}
		
		if (collider.gameObject.name == "TouchR" && collider.transform.tag == "3") 
        {
			backR3 = true;
		}
		
		if (collider.gameObject.name == "CubeL" && collider.transform.tag == "3") 
        {
			left3 = true;
		}
		
		if (collider.gameObject.name == "CubeR" && collider.transform.tag == "3") 
        {
			right3 = true;
		}
		

		
		
		// Heading decides the section. Entering one way sets the next number, the other way keeps
		// this one. Trigger22 wraps to 1.
		if(collider.transform.name == "Trigger1")
        {
			// For example, a heading of 350 entering Trigger1 gives field 2 and a heading of 200
			// keeps 1. Each trigger has its own heading window.
			if(transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135){
				field = 2;
			} else {
				field = 1;
			}
		}
		
		if(collider.transform.name == "Trigger2")
        {
			if(transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135){
				field = 3;
			} else {
				field = 2;
			}
		}
		
		if(collider.transform.name == "Trigger3")
        {
			if(transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45){
				field = 4;
			} else {
				field = 3;
			}
		}
		
		if(collider.transform.name == "Trigger4")
        {
			if(transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315){
				field = 5;
			} else {
				field = 4;
			}
		}
		
		if(collider.transform.name == "Trigger5")
        {
			if(transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315){
				field = 6;
			} else {
				field = 5;
			}
		}
		
		if(collider.transform.name == "Trigger6")
        {
			if(transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45){
				field = 7;
			} else {
				field = 6;
			}
		}
		
		if(collider.transform.name == "Trigger7")
        {
			if(transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45){
				field = 8;
			} else {
				field = 7;
			}
		}
		
		if(collider.transform.name == "Trigger8")
        {
			if(transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315){
				field = 9;
			} else {
				field = 8;
			}
		}
		
		if(collider.transform.name == "Trigger9")
        {
			if(transform.eulerAngles.y > 45 && transform.eulerAngles.y < 225){
				field = 10;
			} else {
				field = 9;
			}
		}
		
		if(collider.transform.name == "Trigger10")
        {
			if(transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315){
				field = 11;
			} else {
				field = 10;
			}
		}
		
		if(collider.transform.name == "Trigger11")
        {
			if(transform.eulerAngles.y > 135 && transform.eulerAngles.y < 315){
				field = 12;
			} else {
				field = 11;
			}
		}
		
		if(collider.transform.name == "Trigger12")
        {
			if(transform.eulerAngles.y > 45 && transform.eulerAngles.y < 225){
				field = 13;
			} else {
				field = 12;
			}
		}
		
		if(collider.transform.name == "Trigger13")
        {
			if(transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135){
				field = 14;
			} else {
				field = 13;
			}
		}
		
		if(collider.transform.name == "Trigger14")
        {
			if(transform.eulerAngles.y < 180){
				field = 15;
			} else {
				field = 14;
			}
		}
		
		
		if(collider.transform.name == "Trigger15")
        {
			if(transform.eulerAngles.y > 270 || transform.eulerAngles.y < 90){
				field = 16;
			} else {
				field = 15;
			}
		}
		
		if(collider.transform.name == "Trigger16")
        {
			if(transform.eulerAngles.y > 180){
				field = 17;
			} else {
				field = 16;
			}
		}
		
		if(collider.transform.name == "Trigger17")
        {
			if(transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45){
				field = 18;
			} else {
				field = 17;
			}
		}
		
		if(collider.transform.name == "Trigger18")
        {
			if(transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135){
				field = 19;
			} else {
				field = 18;
			}
		}
		
		if(collider.transform.name == "Trigger19")
        {
			if(transform.eulerAngles.y < 180){
				field = 20;
			} else {
				field = 19;
			}
		}
		
		if(collider.transform.name == "Trigger20")
        {
			if(transform.eulerAngles.y > 315 || transform.eulerAngles.y < 135){
				field = 21;
			} else {
				field = 20;
			}
		}
		
		if(collider.transform.name == "Trigger21")
        {
			if(transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45){
				field = 22;
			} else {
				field = 21;
			}
		}
		
		if(collider.transform.name == "Trigger22")
        {
			if(transform.eulerAngles.y > 225 || transform.eulerAngles.y < 45){
				field = 1;
			} else {
				field = 22;
			}
		}
		
		if(collider.transform.name == "Edge") 
        {
			// Damage scales with the relative speed of this mission's bot, e.g. 40 gives 6 HP. HP is
			// clamped at 0, reaching 0 sets fail, and above 20 the hit also sets crash.
			float relativeSpeed = BotControl.lvl == 5 ? BotMission3.relativeSpeed : PoliceBotMission3.relativeSpeed;
			HealthM3.currentHP = HealthM3.currentHP - 0.15f * relativeSpeed;
	
			if(HealthM3.currentHP < 0)
            {
				HealthM3.currentHP = 0f;
			}
			
			if(HealthM3.currentHP == 0f)
            {
				fail = true;
			}

			if(relativeSpeed > 20) {
				crash = true;
			}
		}
	}

	/// <summary>
	/// Clears only the lane flags. field, HP and crash are not changed on exit.
	/// </summary>
	void OnTriggerExit(Collider coll) {
		
		if (coll.gameObject.name == "TouchL" && coll.transform.tag == "1") {
			backL = false;
		}
		
		if (coll.gameObject.name == "TouchR" && coll.transform.tag == "1") {
			backR = false;
		}
		
		if (coll.gameObject.name == "CubeL" && coll.transform.tag == "1") {
			left = false;
		}
		
		if (coll.gameObject.name == "CubeR" && coll.transform.tag == "1") {
			right = false;
		}
		
		if (coll.gameObject.name == "TouchL" && coll.transform.tag == "2") {
			backL2 = false;
		}
		
		if (coll.gameObject.name == "TouchR" && coll.transform.tag == "2") {
			backR2 = false;
		}
		
		if (coll.gameObject.name == "CubeL" && coll.transform.tag == "2") {
			left2 = false;
		}
		
		if (coll.gameObject.name == "CubeR" && coll.transform.tag == "2") {
			right2 = false;
		}
		
		if (coll.gameObject.name == "TouchL" && coll.transform.tag == "3") {
			backL3 = false;
		}
		
		if (coll.gameObject.name == "TouchR" && coll.transform.tag == "3") {
			backR3 = false;
		}
		
		if (coll.gameObject.name == "CubeL" && coll.transform.tag == "3") {
			left3 = false;
		}
		
		if (coll.gameObject.name == "CubeR" && coll.transform.tag == "3") {
			right3 = false;
		}
	}

	void OnTriggerStay(Collider coll) {
		
	}
}
