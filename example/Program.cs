// The start. It does Unity's part for the game's scripts and no more: it builds the two scenes'
// objects as their scene files would, runs frames, and turns each action into the button click, key
// press or trigger contact that Unity would deliver; the scripts in src/ compute every result.
// Usage: dotnet run --project example -- ACTION... (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program {

	const float frame = 0.02f;
	static readonly int[] checkpointCount = { 1, 3, 3, 1, 3, 3, 4, 5, 1, 1 };
	static readonly int[] victimCount = { 1, 1, 1, 2, 1, 1, 2, 3, 3, 4 };

	/// <summary>The scene's MainMenuManager or GamePlayUI, whose handlers the buttons call.</summary>
	public static MonoBehaviour buttons;
	public static GameObject water, trafficCar;
	/// <summary>Pairs of objects in contact, which get OnTriggerStay each frame.</summary>
	static List<GameObject[]> stays = new List<GameObject[]> ();

	public static void Main (string[] args) {
		start ();
		Console.WriteLine (status ());
		foreach (string action in args) {
			act (action);
			Console.WriteLine (status ());
		}
	}

	public static void start () {
		Host.build = build;
		Host.Open (0);
		frames (frame);
	}

	public static void act (string action) {
		string[] part = action.Split (':');
		GameObject player = Program.player ();
		switch (part [0]) {
		case "escape":
			Host.Press (KeyCode.Escape, frame);
			break;
		case "drive":
			touch (player, target (), "OnTriggerEnter");
			frames (2);
			return;
		case "water":
			touch (player, water, "OnTriggerEnter");
			break;
		case "block":
			if (touch (trafficCar, player, "OnTriggerEnter"))
				stays.Add (new [] { trafficCar, player });
			break;
		case "free":
			if (stays.RemoveAll (pair => pair [0] == trafficCar) > 0)
				touch (trafficCar, player, "OnTriggerExit");
			break;
		case "wait":
			frames (float.Parse (part [1], CultureInfo.InvariantCulture));
			return;
		default:
			click (part [0], part.Length > 1 ? part [1] : null);
			break;
		}
		frames (0.5f);
	}

	/// <summary>Runs frames for the given seconds of real time, delivering OnTriggerStay to each contact.</summary>
	public static void frames (float seconds) {
		for (float t = 0; t < seconds; t += frame) {
			foreach (GameObject[] pair in stays.ToList ())
				touch (pair [0], pair [1], "OnTriggerStay");
			Host.Step (frame);
		}
	}

	/// <summary>Delivers a trigger message to both objects, each with the other's collider.</summary>
	public static bool touch (GameObject a, GameObject b, string message) {
		if (a == null || b == null) {
			Console.WriteLine ("nothing to touch");
			return false;
		}
		a.SendMessage (message, b.GetComponent<Collider> ());
		b.SendMessage (message, a.GetComponent<Collider> ());
		return true;
	}

	/// <summary>The driver on foot while active, else the level's boat or ambulance, else the helicopter.</summary>
	public static GameObject player () {
		if (Host.scene != 1)
			return null;
		GamePlaymanager gm = GamePlaymanager._instance;
		return new [] { gm.boatdriver, gm.ambulancedriver, gm.helicopterdriver, gm.boat, gm.ambulance, gm.helicontroller }.FirstOrDefault (o => o.activeInHierarchy);
	}

	/// <summary>What the arrow points at or, once that is gone, the victim that the helicopter rescues.</summary>
	static GameObject target () {
		if (Host.scene != 1)
			return null;
		GameObject arrow = GamePlaymanager._instance.arrowTarget;
		return arrow != null && arrow.activeInHierarchy ? arrow : GameObject.FindGameObjectWithTag ("victimRescued");
	}

	static void click (string handler, string buttonName) {
		MethodInfo method = buttons.GetType ().GetMethod (handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		object[] arg = null;
		if (method != null && method.GetParameters ().Length == 1) {
			arg = new object[] { GameObject.Find (buttonName) };
			if (arg [0] == null)
				method = null;
		}
		if (method == null)
			Console.WriteLine ("no button for " + handler + " " + buttonName);
		else
			method.Invoke (buttons, BindingFlags.DoNotWrapExceptions, null, arg, null);
	}

	public static string status () {
		string showing = string.Join (" ", buttons.GetType ().GetFields ().Where (f => f.FieldType == typeof (GameObject))
			.Select (f => (GameObject)f.GetValue (buttons)).Where (o => o.activeInHierarchy).Select (o => o.name));
		string line = "scene " + Host.scene + " | showing: " + showing + " | levelno " + PlayerPrefs.GetInt ("levelno")
			+ " | totallevels " + PlayerPrefs.GetInt ("totallevels") + " | timeScale " + Time.timeScale.ToString (CultureInfo.InvariantCulture);
		if (Host.scene == 0)
			return line + " | garage scroll " + ((MainMenuManager)buttons).scrollValue.GetComponent<Scrollbar> ().value.ToString (CultureInfo.InvariantCulture);
		GamePlaymanager gm = GamePlaymanager._instance;
		return line + " | arrow " + (gm.arrowTarget == null ? "none" : gm.arrowTarget.name) + " | activityCounter " + gm.activityCounter
			+ " | traffic next waypoint " + trafficCar.GetComponent<NavMeshTrafficAI> ().nextWayPointIndex
			+ (trafficCar.GetComponent<NavMeshAgent> ().enabled ? " moving" : " halted");
	}

	static GameObject obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	/// <summary>An object that can be touched: it has a collider, and the player also a body and PlayerActivities.</summary>
	static GameObject body (string name, GameObject parent, string tag, bool active) {
		GameObject o = obj (name, parent, tag, active);
		o.AddComponent<Collider> ();
		if (tag == "Player")
			o.AddComponent<Rigidbody> ();
		return o;
	}

	static GameObject playerObject (string name) {
		GameObject o = body (name, null, "Player", false);
		o.AddComponent<PlayerActivities> ();
		return o;
	}

	static void fade (GameObject camera) {
		CameraFade fade = camera.AddComponent<CameraFade> ();
		fade.screenFade = obj ("screenFade", camera).AddComponent<Image> ();
		fade.screenFade.enabled = false;
	}

	static void build (int scene) {
		stays.Clear ();
		GameObject sound = obj ("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager> ();
		soundManager.audioSource = sound.AddComponent<AudioSource> ();
		soundManager.genralButtonSound = new AudioClip { name = "button" };
		soundManager.humanHitButtonSound = new AudioClip { name = "human hit" };
		if (scene == 0)
			menu ();
		else
			gameplay ();
	}

	static void menu () {
		water = trafficCar = null;
		MainMenuManager menu = obj ("MainMenu").AddComponent<MainMenuManager> ();
		menu.mainMenuPanel = obj ("mainMenuPanel");
		menu.garagePanel = obj ("garagePanel", null, "Untagged", false);
		menu.scrollValue = obj ("garageScrollbar", menu.garagePanel);
		menu.scrollValue.AddComponent<Scrollbar> ();
		menu.levelSelectionPanel = obj ("levelSelectionPanel", null, "Untagged", false);
		menu.exitPanel = obj ("exitPanel", null, "Untagged", false);
		menu.loading = obj ("loading", null, "Untagged", false);
		menu.lockImgs = new GameObject[10];
		for (int n = 1; n <= 10; n++)
			menu.lockImgs [n - 1] = obj ("lock", obj (n.ToString (), menu.levelSelectionPanel));
		buttons = menu;
	}

	static void gameplay () {
		// Unity does not order Start across objects; here the level loader's runs before the manager's.
		LevelsManager levels = obj ("LevelsManager").AddComponent<LevelsManager> ();
		GamePlaymanager gm = obj ("GamePlayManager").AddComponent<GamePlaymanager> ();
		gm.boatdriver = playerObject ("boatdriver");
		gm.ambulancedriver = playerObject ("ambulancedriver");
		gm.helicopterdriver = playerObject ("helicopterdriver");
		gm.boat = playerObject ("boat");
		gm.boat.AddComponent<RCC_CarControllerV3> ();
		gm.ambulance = playerObject ("ambulance");
		gm.ambulance.AddComponent<RCC_CarControllerV3> ();
		gm.helicopterObjects = obj ("helicopterObjects", null, "Untagged", false);
		gm.camera = obj ("camera");
		fade (gm.camera);
		gm.vehicleCamera = obj ("vehicleCamera", null, "Untagged", false);
		gm.vehicleCamera.AddComponent<RCC_Camera> ();
		gm.minimapTarget = obj ("minimap");
		gm.minimapTarget.AddComponent<bl_MiniMap> ();
		gm.helicontroller = body ("helicopter", null, "Player", false);
		gm.helicontroller.AddComponent<HeliCopterActivities> ();
		GameObject ladderObject = obj ("ladder", gm.helicontroller);
		ladderObject.AddComponent<ladder> ();
		obj ("rope", ladderObject, "Untagged", false);
		gm.helicam = obj ("helicam", null, "Untagged", false);
		fade (gm.helicam);
		gm.helicam.AddComponent<FollowTargetCamera> ();

		GameObject canvas = obj ("Canvas");
		GamePlayUI ui = canvas.AddComponent<GamePlayUI> ();
		foreach (FieldInfo field in typeof (GamePlayUI).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			field.SetValue (ui, obj (field.Name, canvas, "Untagged", field.Name == "pauseBtn" || field.Name == "playerCharacterPanel" || field.Name == "objectivPanel"));
		buttons = ui;

		levels.levels = new GameObject[10];
		levels.characterSpawnPoint = new GameObject[10];
		for (int n = 1; n <= 10; n++) {
			levels.characterSpawnPoint [n - 1] = obj ("spawn point " + n);
			levels.characterSpawnPoint [n - 1].transform.position = new Vector3 (100 * n, 0, 0);
			levels.levels [n - 1] = level (n);
		}

		water = body ("water", null, "water", true);
		GameObject wpp = obj ("wpp");
		for (int i = 0; i < 4; i++)
			obj ("waypoint " + i, wpp).transform.position = new Vector3 (i == 1 || i == 2 ? 30 : 0, 0, i >= 2 ? 30 : 0);
		trafficCar = car ("traffic car", wpp, 0);
	}

	/// <summary>A traffic car that starts at waypoint spawnIndex of wpp's loop.</summary>
	public static GameObject car (string name, GameObject wpp, int spawnIndex) {
		GameObject car = body (name, null, "Traffic", true);
		car.AddComponent<NavMeshAgent> ().enabled = false;
		obj ("wheel", car).AddComponent<SWSWheelRotation> ();
		NavMeshTrafficAI traffic = car.AddComponent<NavMeshTrafficAI> ();
		traffic.wpp = wpp;
		traffic.waypoints = new GameObject[wpp.transform.childCount];
		traffic.spawnIndex = spawnIndex;
		return car;
	}

	/// <summary>
	/// Level n's objects, off until LevelsManager starts the level. Its first checkpoint shows, the
	/// others wait for the level script. Boat victims float and are picked up like checkpoints;
	/// the helicopter's victim waits, tagged victimRescued; ambulance victims only show.
	/// </summary>
	static GameObject level (int n) {
		GameObject level = obj ("level " + n, null, "Untagged", false);
		Component script = level.AddComponent (typeof (Level1).Assembly.GetType ("Level" + n));
		bool boat = n == 1 || n == 4 || n >= 9, helicopter = n == 3 || n == 6;
		GameObject[] checkpoints = new GameObject[checkpointCount [n - 1]];
		for (int i = 0; i < checkpoints.Length; i++) {
			checkpoints [i] = body ("checkpoint " + i, level, "checkpoint", i == 0);
			checkpoints [i].AddComponent<bl_MiniMapItem> ();
		}
		GameObject[] victims = new GameObject[victimCount [n - 1]];
		for (int i = 0; i < victims.Length; i++) {
			victims [i] = obj ("victim " + i, level, boat ? "checkpoint" : helicopter ? "victimRescued" : "Untagged", helicopter);
			victims [i].AddComponent<SphereCollider> ();
			victims [i].AddComponent<Animator> ();
			victims [i].AddComponent<bl_MiniMapItem> ();
			victims [i].AddComponent<DrownToSwim> ();
		}
		script.GetType ().GetField ("checkpoints").SetValue (script, checkpoints);
		FieldInfo victim = script.GetType ().GetField ("victim");
		victim.SetValue (script, victim.FieldType.IsArray ? victims : (object)victims [0]);
		FieldInfo victimposition = script.GetType ().GetField ("victimposition");
		if (victimposition != null)
			victimposition.SetValue (script, obj ("victim position", level));
		return level;
	}
}
