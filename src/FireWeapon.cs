using UnityEngine;

/// <summary>
/// Player weapon: fires while the shoot button is held and the gun is raised, and applies
/// distance-based damage to whatever is tagged "Enemy".
/// </summary>
public class FireWeapon : MonoBehaviour {
	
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

	//enemy's health
	public static float maxHP = 100;
	/// <summary>
	/// Static so EnemyHealth can draw it without a reference; Start resets it to maxHP.
	/// </summary>
	public static float currentHP;

	//shooting button
	public Button shoot;

	//bullets left
	public static int bullet = 80;

	//select damage amount
	private float damageAmount;

	//gun active
	public static bool gunActive;

	//gun's up
	public static bool up;

	//explosion reference
	public static bool explosion;

	void Start () {
		//currentHP equal to maxHP
		currentHP = maxHP;

		//no shooting near at the beginning
		muzzleFlash.renderer.enabled = false;
		firingLight.enabled = false;
	}
	
	void Update () {

		//if pressing a shooting button
		if(bullet>0 && shoot.IsDownPressed() && !explosion){

			//if active
			if(gunActive){
					
				//decrease the counter
				bullet--;

				//call a shoot function
				Shoot();

			}

			// Setting up on the first press starts GunUp raising the gun; shots only land once
			// gunActive is true, so early presses spend no bullets.
			up = true;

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
		if (Physics.Raycast(ray, out hit, 800)){

			Debug.DrawLine(transform.position, hit.point);

			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);

			// If hit object is enemy
			if(hit.transform.tag == "Enemy"){
				// The message goes out with the value left by the previous hit, because
				// damageAmount is only chosen further down.
				hit.transform.SendMessage("ApplyDamage",damageAmount, SendMessageOptions.DontRequireReceiver);

				// On a character or other non-obstructing collider spawn a sparks prefab
				if(sparksPrefab) Instantiate(sparksPrefab,hit.point,rotation);

				// Damage falls with range: 2.0 under 5 units, 1.7 under 15, 1.4 under 30, 1.1
				// under 40, 0.7 beyond; at full HP about 50 close hits destroy the enemy.
				if(hit.distance < 5){damageAmount = 2.0f;}
				if(hit.distance >= 5 & hit.distance < 15){damageAmount = 1.7f;}
				if(hit.distance >= 15 & hit.distance < 30){damageAmount = 1.4f;}
				if(hit.distance >= 30 & hit.distance < 40){damageAmount = 1.1f;}
				if(hit.distance >= 40){damageAmount = 0.7f;}

				currentHP = currentHP - damageAmount;

				// Clamping to zero lets the exact equality test below catch the kill.
				if(currentHP < 0){currentHP = 0;}

				if(currentHP == 0){

					//instantiate explosion prefab
					Instantiate(explosionPrefab,hit.point,rotation);

					//boolean variable condition to overturn
					explosion = true;

				}

			}

			// Else if a ground emit some dirt particles and a decal
			else if(hit.transform.tag == "Ground"){
				Instantiate(dirtPrefab,hit.point,rotation);
				decalClone = Instantiate(hitDecal, hit.point, rotation) as GameObject;
			}

		}

		//fail condition
		if(bullet == 0 & currentHP > 0){
			VehicleControl.fail = true;
		}
		
	}

	//disable flash lights
	void DisableFlashes(){

		firingLight.enabled = false;
		muzzleFlash.renderer.enabled = false;

	}

}
