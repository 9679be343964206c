using UnityEngine;

/// <summary>
/// Enemy weapon: fires at random intervals while the pursuer is within range, and its hits drain
/// the player's health.
/// </summary>
public class FireWeaponBot : MonoBehaviour {

	private System.Random random;
	
	// Drag a texture to this public variable to create a new decal.
	public GameObject hitDecal;
	private GameObject decalClone;
	
	// Emitted gun smoke prefab gameobject.
	public GameObject GunSmoke;
	
	// Add a sound if needed; leave empty if not.
	public AudioClip shotSound;
	
	// Muzzle flash light.
	public Light firingLight;
	
	// Add a sparks particle prefab that'll emit on a non-obstructed object's thingy.
	public GameObject sparksPrefab;
	
	// Add a dirt particle prefab that'll emit on a ground's thingy.
	public GameObject dirtPrefab;
	
	public GameObject explosionPrefab;
	
	private float muzzleFlashLength = 0.1f;
	private float maxScale = 0.25f;
	
	public GameObject muzzleFlash;

	//player's health
	public static float maxHP = 100;
	public static float currentHP;

	//select a damage amount
	private float damageAmount;

	//gun active
	public static bool gunActive;

	//gun's up
	public static bool up;

	//explosion condition
	public static bool explosion;

	//shooting condition
	private bool shoot;

	//proper direction condition
	public static bool properDirection;

	/// <summary>
	/// Delay before the next shot, first 0.2 seconds and then chosen anew by NextShot.
	/// </summary>
	private float shotDelay = 0.2f;

	//ray length
	private float rayLength = 2000;

	void Start () {
		
		//currentHP equal to maxHP
		currentHP = maxHP;

		random = new System.Random();

		//no shooting near at the beginning
		muzzleFlash.renderer.enabled = false;
		firingLight.enabled = false;
	}
	
	void Update () {

		// Fires only while PoliceAI reports the target closer than 70 units and no explosion has
		// happened.
		if(PoliceAI.distance < 70 & !explosion){
			if(PoliceAI.shoot & !IsInvoking("NextShot")){Invoke("NextShot",shotDelay);}
		}
		if(shoot){
			if(gunActive){Shoot();}
			up = true;
			shoot = false;
		}

		RaycastHit hit;
		Ray ray = new Ray(transform.position, transform.forward);

		// Reset every frame, so properDirection is true only while the ray currently hits an
		// "Enemy".
		properDirection = false;
		if(Physics.Raycast(ray, out hit, rayLength)){
			if(hit.transform.tag == "Enemy"){
				properDirection = true;
			}
		}

	}

	void Shoot () {

		// Emit a real-looking gun smoke object if there is an assigned prefab
		if(GunSmoke) Instantiate(GunSmoke,transform.position,transform.rotation);
		
		// Enable the small geometry muzzle flash
		muzzleFlash.renderer.enabled = true;
		
		// Enable the point light for light flash
		firingLight.enabled = true;
		
		// Disable the flashes after short time
		if(!IsInvoking("DisableFlashes")){Invoke("DisableFlashes",muzzleFlashLength);}
		
		// Play a sound if there is one
		if(shotSound) audio.PlayOneShot(shotSound);
		
		RaycastHit hit;
		Ray ray = new Ray(transform.position, transform.forward);
		if (Physics.Raycast(ray, out hit, rayLength)){
			
			Debug.DrawLine(transform.position, hit.point);
			
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			
			// If hit object is enemy
			if(hit.transform.tag == "Enemy"){
				hit.transform.SendMessage("ApplyDamage",damageAmount, SendMessageOptions.DontRequireReceiver);
				
				// On a character or other non-obstructing collider spawn a sparks prefab
				if(sparksPrefab) Instantiate(sparksPrefab,hit.point,rotation);

				// Bot damage is higher than the player's: 3.5 under 6 units down to 1.2 beyond 40;
				// about 29 close hits empty 100 HP.
				if(hit.distance < 6){damageAmount = 3.5f;}
				if(hit.distance >= 6 & hit.distance < 15){damageAmount = 2.9f;}
				if(hit.distance >= 15 & hit.distance < 30){damageAmount = 2.45f;}
				if(hit.distance >= 30 & hit.distance < 40){damageAmount = 1.8f;}
				if(hit.distance >= 40){damageAmount = 1.2f;}

				currentHP = currentHP - damageAmount;
				
				if(currentHP < 0){currentHP = 0;}
				
				if(currentHP == 0){
					
					//instantiate explosion prefab
					Instantiate(explosionPrefab,hit.point,rotation);
					
					//boolean variable condition to overturn
					explosion = true;

					// The player's vehicle destroyed ends the mission in failure.
					VehicleControl.fail = true;
					
				}
				
			}
			
			// Else if a ground emit some dirt particles and a decal
			else if(hit.transform.tag == "Ground"){
				Instantiate(dirtPrefab,hit.point,rotation);
				decalClone = Instantiate(hitDecal, hit.point, rotation) as GameObject;
			}
			
		}
		
	}
	
	//disable flashes
	void DisableFlashes(){
		
		firingLight.enabled = false;
		muzzleFlash.renderer.enabled = false;
		
	}

	//to shoot
	void NextShot(){
		shoot = true;
		// Next delay is 300 to 1499 milliseconds, turned into seconds, e.g. 900 becomes 0.9.
		shotDelay = random.Next(300,1500);
		shotDelay = shotDelay*0.001f;
	}

}
