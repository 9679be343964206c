using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's ten scenes from its own classes, in place of Unity's scene files: 0 main menu,
/// 1 police missions, 2 gangster missions, 3 loading, 4-9 missions lvl 1-6 (scene = lvl + 3). Only what
/// the scripts of a scene read is built: textures are blank and named after their fields, trigger
/// zones are low boxes (under the rays the scripts cast at a height of 1) named and tagged as the
/// scripts compare, and cars stand on y = 0 facing +z.
/// </summary>
public static class Scenes {

	// The zones each computer car carries. Snow zones (lvl 3, 4) are tagged with the car's number;
	// OnTriggerSnow or OnTriggerMission3 on the curb flag the car whose zone touches it.
	const string snowZones = "TouchL -0.9 2.6 TouchR 0.9 2.6 TouchBL -0.9 -2.6 TouchBR 0.9 -2.6 CubeL -1.3 0 CubeR 1.3 0";
	const string townZones = "TouchL -0.9 2.6 TouchR 0.9 2.6 BTouchL -0.9 -2.6 BTouchR 0.9 -2.6 CubeL -1.3 1 CubeR 1.3 1 BCubeL -1.3 -1 BCubeR 1.3 -1 Edge 0 2.7";
	// Zones around the player's car that the lvl-4 police cars enter.
	const string chaseZones = "BackTrigger 0 -8 ForwardTrigger 0 8 LimitF 0 4 LimitB 0 -4 LimitF2 0 6 LimitB2 0 -6 CarWall 0 3 CarWallL -2.5 0 CarWallR 2.5 0 " +
		"3CentreL -4 0 3CentreR 4 0 3Back 0 -10 3Forward 0 10 3Left -6 0 3Right 6 0";

	public static void Build (int scene) {
		if (scene < 0 || scene > 9) {
			throw new System.ArgumentException("no scene " + scene);
		}
		if (scene == 0) {
			GameObject world = new GameObject("World");
			GameObject go = new GameObject("Menu");
			Menu menu = Add<Menu>(go);
			menu.police = Make("Police", world, 0, 0, 0);
			menu.car = Make("Car", world, 0, 0, 0);
			go.AddComponent<MenuRotation>().world = world;
			foreach (string name in new string[] { "SelectText", "TypeMissions", "Text" }) {
				Text(name).AddComponent<MenuTexts>();
			}
			new GameObject("Demo").AddComponent<Demo>();
			new GameObject("Banner").AddComponent<ShowBanner>().type = ShowBanner.Type.BANNER_BOTTOM;
		}
		if (scene == 1) {
			Add<PoliceMenu>(new GameObject("PoliceMenu"));
		}
		if (scene == 2) {
			Add<GangsterMenu>(new GameObject("GangsterMenu"));
		}
		if (scene == 3) {
			new GameObject("LoadingGame").AddComponent<LoadingGame>();
		}
		if (scene > 3) {
			Mission(scene - 3);
		}
	}

	/// <summary>
	/// The player's car with its touch buttons, the camera, the HUD, pause, win and fail, and the
	/// mission's own cars, zones and scripts.
	/// </summary>
	static void Mission (int lvl) {
		// The menus set lvl before loading; setting it here too keeps a scene loaded directly whole.
		BotControl.lvl = lvl;
		VehicleControl player = Player(lvl);
		GameObject other = null;
		if (lvl == 1) {
			Gun<FireWeapon, GunUp>(player.gameObject).shoot = Touch("FireButton", 0.86f, 0.4f, 0.12f, 0.18f);
			Add<Bullet>(new GameObject("Bullet"));
			Text("BulletCount").AddComponent<BulletCount>();
			Add<EnemyHealth>(new GameObject("EnemyHealth"));
			other = Car("Gangster", 0, 25);
			other.tag = "Enemy";
			other.AddComponent<AIDriverMotor>();
		}
		if (lvl == 2) {
			// The police car's gun hurts only what is tagged Enemy.
			player.tag = "Enemy";
			other = Bot<BotControl, PoliceAI>("Police", 0, -12, "SpotlightBot", "Redlight", "Bluelight").gameObject;
			Zones(other, "Untagged", "Cube 0 2.6 CubeL -1.3 0 CubeR 1.3 0");
			Gun<FireWeaponBot, GunUpBot>(other);
			for (int i = 1; i <= 4; i++) {
				Zone("Lane" + i, "Untagged", null, 40 * i, -500);
				Zone("Cube" + i, "Untagged", null, 40 * i, -520);
			}
			Curb().AddComponent<OnTrigger>();
			Add<Health>(new GameObject("Health"));
			Text("Distance").AddComponent<Distance>();
		}
		if (lvl == 1 || lvl == 2) {
			// Where a shot that misses the cars lands, and the wreck shown once a car explodes.
			Box(Make("Ground", null, 0, -0.5f, 0), Vector3.zero, new Vector3(5000, 1, 5000)).tag = "Ground";
			Make("Wreck", null, 0, -100, 0).AddComponent<Destroyed>();
		}
		if (lvl == 3) {
			other = Bot<BotControl, BotAI>("Bot", 0, 15, "SpotlightBot").gameObject;
			Zones(other, "1", snowZones);
			new GameObject("DistanceSnow").AddComponent<DistanceSnow>();
		}
		if (lvl == 4) {
			other = Bot<BotControl, PoliceBotAI1>("Police1", -3, -15, "SpotlightBot", "Redlight", "Bluelight").gameObject;
			GameObject police2 = Bot<BotControl2, PoliceBotAI2>("Police2", 3, -25, "SpotlightBot2", "Redlight", "Bluelight").gameObject;
			GameObject police3 = Bot<BotControl3, PoliceBotAI3>("Police3", -3, -35, "SpotlightBot3", "Redlight", "Bluelight").gameObject;
			GameObject[] cars = { player.gameObject, other, police2, police3 };
			for (int i = 0; i < 4; i++) {
				// Direct1, Direct11, Direct21, Direct31 (and ...L) tell each car's direction on entering Outside.
				string direct = "Direct" + (i == 0 ? "" : i.ToString()) + "1";
				Zone(direct, "Untagged", cars[i], 0.5f, 0).AddComponent<Direct>();
				Zone(direct + "L", "Untagged", cars[i], -0.5f, 0).AddComponent<Direct>();
				if (i > 0) {
					Zones(cars[i], i.ToString(), snowZones);
				}
			}
			Zones(player.gameObject, "Untagged", chaseZones);
			Zone("Outside", "Untagged", null, 0, -540);
			new GameObject("DistanceSnow1").AddComponent<DistanceSnow1>();
		}
		if (lvl == 3 || lvl == 4) {
			GameObject curb = Curb();
			curb.AddComponent<OnTriggerSnow>();
			curb.AddComponent<IgnoreColliderSnow>();
		}
		if (lvl == 5) {
			BotMission3 bot = Bot<BotControl, BotMission3>("Bot", 0, 20, "SpotlightBot");
			bot.lazerL.AddComponent<AudioSource>();
			other = bot.gameObject;
		}
		if (lvl == 6) {
			PoliceBotMission3 police = Bot<BotControl, PoliceBotMission3>("Police", 0, -15, "SpotlightBot", "Redlight", "Bluelight");
			police.lazerL.AddComponent<AudioSource>();
			other = police.gameObject;
		}
		if (lvl == 5 || lvl == 6) {
			Zones(other, "Untagged", townZones);
			GameObject curb = Curb();
			curb.AddComponent<OnTriggerMission3>();
			curb.AddComponent<IgnoreCollider>();
			Add<HealthM3>(new GameObject("HealthM3"));
			Zone("Brake", "Brake", null, 0, -540);
		}
		// Section borders: the player's car counts 22, the lvl-4 police cars 22, the town bots 32.
		for (int i = 1; i <= (lvl == 4 ? 22 : lvl > 4 ? 32 : 0); i++) {
			Zone("Trigger" + i, "Untagged", null, 20 * i, -560);
		}

		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<VehicleCamera>().target = player.transform;
		Add<Buttons>(new GameObject("Buttons"));
		// Wheel reads its position as percents of the screen: at (2, 50) it is drawn bottom left.
		Add<Wheel>(Make("Wheel", null, 2, 50, 0));
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		Pause pause = Add<Pause>(new GameObject("Pause"));
		pause.p = Touch("PauseButton", 0.91f, 0.02f, 0.07f, 0.12f);
		pause.audio1 = player.gameObject;
		pause.audio2 = player.switchGear.gameObject;
		pause.audio3 = other;
		pause.audioMusic = music;
		Text("Win").AddComponent<Win>();
		Text("Fail").AddComponent<Fail>();
	}

	/// <summary>
	/// The player's car "Player": VehicleControl with its wheels, touch buttons, brake lights and
	/// sounds, and the police lights in the police missions (odd lvl).
	/// </summary>
	static VehicleControl Player (int lvl) {
		GameObject car = Car("Player", 0, 0);
		VehicleControl control = car.AddComponent<VehicleControl>();
		Wheels(control);
		control.cube = Body(car);
		control.checkForActive1 = Make("Model", car, 0, 0, 0);
		control.switchGear = Make("GearSound", car, 0, 0, 0).AddComponent<AudioSource>();
		control.brakeLights = new Light[] { Make("BrakeLightL", car, -0.7f, 0.8f, -2.2f).AddComponent<Light>(), Make("BrakeLightR", car, 0.7f, 0.8f, -2.2f).AddComponent<Light>() };
		control.accelBut = Touch("AccelButton", 0.86f, 0.62f, 0.12f, 0.34f);
		control.brakeBut = Touch("BrakeButton", 0.72f, 0.74f, 0.12f, 0.22f);
		control.backView = Touch("BackViewButton", 0.8f, 0.02f, 0.08f, 0.12f);
		Lights(car, "Spotlight");
		if (lvl % 2 == 1) {
			Lights(car, "Redlight", "Bluelight");
		}
		return control;
	}

	/// <summary>
	/// A computer car: BotControl (or BotControl2/3) driving its wheel colliders from the AI script A,
	/// whose ray origins (lazerL, lazerSL, point, pointL, L...) become children named after the fields.
	/// </summary>
	static A Bot<C, A> (string name, float x, float z, params string[] lights) where C : BotControl where A : MonoBehaviour {
		GameObject car = Car(name, x, z);
		Wheels(car.AddComponent<C>());
		A ai = car.AddComponent<A>();
		foreach (FieldInfo f in typeof(A).GetFields()) {
			string n = f.Name;
			float side = n.EndsWith("L") ? -1 : n.EndsWith("R") ? 1 : 0;
			if (n == "cube") {
				f.SetValue(ai, Body(car));
			} else if (n.StartsWith("lazer")) {
				// The side lasers (lazerSL, lazerSR) look 40 degrees outwards.
				f.SetValue(ai, Make("L" + n.Substring(1), car, 0.8f * side, 1, 2, n.Length == 7 ? 40 * side : 0));
			} else if (n.StartsWith("point") || n == "L" || n == "R") {
				f.SetValue(ai, Make(char.ToUpper(n[0]) + n.Substring(1), car, 0.9f * side, 1, n.Length == 1 ? 2.2f : 0));
			}
		}
		Lights(car, lights);
		return ai;
	}

	/// <summary>
	/// A car of 2 x 1.5 x 4.5 with a Rigidbody (its velocity is what the host sets) and its engine sound.
	/// </summary>
	static GameObject Car (string name, float x, float z) {
		GameObject car = Make(name, null, x, 0, z);
		car.AddComponent<Rigidbody>();
		Box(car, new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 4.5f));
		car.AddComponent<AudioSource>();
		return car;
	}

	/// <summary>
	/// The collider a car's script calls cube: inside the car's box, so rays from outside hit the car first.
	/// </summary>
	static GameObject Body (GameObject car) {
		return Box(Make("Body", car, 0, 0, 0), new Vector3(0, 0.75f, 0), new Vector3(1.8f, 1.3f, 4.3f)).gameObject;
	}

	/// <summary>
	/// Fills wheelFR, wheelFL, wheelBR, wheelBL: transforms for VehicleControl (which makes its own
	/// wheel colliders), wheel colliders for BotControl.
	/// </summary>
	static void Wheels (Component control) {
		foreach (string w in new string[] { "FR", "FL", "BR", "BL" }) {
			GameObject wheel = Make("Wheel" + w, control.gameObject, w[1] == 'R' ? 0.8f : -0.8f, 0.35f, w[0] == 'F' ? 1.4f : -1.4f);
			FieldInfo f = control.GetType().GetField("wheel" + w);
			f.SetValue(control, f.FieldType == typeof(Transform) ? (object)wheel.transform : wheel.AddComponent<WheelCollider>());
		}
	}

	/// <summary>
	/// A gun on the car's roof (GunUp/GunUpBot raise it to 1.206 before it fires forwards) with its
	/// muzzle flash and light, and the prefabs it spawns, inactive and named after their fields.
	/// </summary>
	static T Gun<T, U> (GameObject car) where T : MonoBehaviour where U : MonoBehaviour {
		GameObject gun = Make("Gun", car, 0, 1, 0.5f);
		gun.AddComponent<U>();
		T weapon = gun.AddComponent<T>();
		GameObject flash = Make("MuzzleFlash", gun, 0, 0, 1);
		flash.AddComponent<Renderer>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.Name == "muzzleFlash") {
				f.SetValue(weapon, flash);
			} else if (f.Name == "firingLight") {
				f.SetValue(weapon, flash.AddComponent<Light>());
			} else if (f.FieldType == typeof(GameObject)) {
				GameObject prefab = new GameObject(f.Name);
				prefab.SetActive(false);
				f.SetValue(weapon, prefab);
			}
		}
		return weapon;
	}

	/// <summary>
	/// The obstacle the computer cars' lasers look for (tag Curb), off the road to the right.
	/// </summary>
	static GameObject Curb () {
		GameObject curb = Make("Curb", null, 30, 0, 0);
		curb.tag = "Curb";
		Box(curb, new Vector3(0, 1, 0), new Vector3(2, 2, 10));
		return curb;
	}

	static void Lights (GameObject car, params string[] names) {
		foreach (string name in names) {
			GameObject light = Make(name, car, 0, 1.6f, 0);
			light.AddComponent<Light>();
			light.AddComponent<PoliceFlashing>();
		}
	}

	static Button Touch (string name, float x, float y, float width, float height) {
		Button button = new GameObject(name).AddComponent<Button>();
		button.area = new Rect(x, y, width, height);
		button.normal = new Texture2D(1, 1) { name = name };
		button.pressed = new Texture2D(1, 1) { name = name + "Pressed" };
		return button;
	}

	static GameObject Text (string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<GUIText>();
		return go;
	}

	/// <summary>
	/// Zones from a list of "name x z" under parent, all with the tag given.
	/// </summary>
	static void Zones (GameObject parent, string tag, string list) {
		string[] w = list.Split(' ');
		for (int i = 0; i < w.Length; i += 3) {
			Zone(w[i], tag, parent, float.Parse(w[i + 1], CultureInfo.InvariantCulture), float.Parse(w[i + 2], CultureInfo.InvariantCulture));
		}
	}

	static GameObject Zone (string name, string tag, GameObject parent, float x, float z) {
		GameObject zone = Make(name, parent, x, 0.3f, z);
		zone.tag = tag;
		Box(zone, Vector3.zero, new Vector3(1, 0.6f, 1)).isTrigger = true;
		return zone;
	}

	static BoxCollider Box (GameObject go, Vector3 center, Vector3 size) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	static GameObject Make (string name, GameObject parent, float x, float y, float z, float yaw = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localEulerAngles = new Vector3(0, yaw, 0);
		return go;
	}

	/// <summary>
	/// Adds a T and gives each of its texture fields a blank texture named after the field.
	/// </summary>
	static T Add<T> (GameObject go) where T : Component {
		T component = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
			if (f.FieldType == typeof(Texture2D) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) {
				f.SetValue(component, new Texture2D(1, 1) { name = f.Name });
			}
		}
		return component;
	}
}
