// The console host: does Unity's part for the game's scripts. It holds the build settings, builds each
// scene's objects in code, runs a frame after each typed command and turns the commands into the
// player's taps, keys and touches and the physics engine's contacts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Set by Vehicle for every play scene so that Build can hand the same Interactive and Success
	/// objects to the level scripts.
	/// </summary>
	static GameObject interactive, success;

	/// <summary>
	/// Reads one command a line until end of input, the word quit or Application.Quit. A command
	/// that throws prints its message, and the loop goes on.
	/// </summary>
	public static void Main () {
		Open ("Main Menu");
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null && line != "quit") {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Sets the scene list and builder hook on every call, so tests can open a scene without Main.
	/// The list's order gives loadedLevel and what LoadLevel(int) loads; for example, 2 is trolly.
	/// Load already runs Start, and the frame adds a first Update.
	/// </summary>
	public static void Open (string scene) {
		Engine.levels = new[] { "Main Menu", "Level 1", "trolly", "Level 3", "Level 4", "Spary", "levelselection" };
		Engine.build = Build;
		Engine.Load (scene);
		Engine.Frame ();
	}

	/// <summary>
	/// Searches inactive objects too, unlike GameObject.Find. A name that matches nothing throws,
	/// and Main prints that as an error.
	/// </summary>
	public static GameObject Named (string name) { return Engine.objects.First (o => o.name == name); }

	public static void Run (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// n lines up with w, and a word that is not a number gives 0, so n[i] only matters where
		// w[i] is numeric.
		float[] n = w.Select (s => float.TryParse (s, out float f) ? f : 0).ToArray ();
		switch (w[0]) {
		case "click":
			// The target must be active. An optional fourth word is sent as a float; for example,
			// levelSelectBtn 2 sends 2f, which Call converts to the method's parameter type.
			GameObject.Find (w[1]).SendMessage (w[2], w.Length > 3 ? n[3] : null);
			break;
		case "key":
			Input.key = w[1];
			break;
		case "axis":
			Input.axes[w[1]] = n[2];
			break;
		case "touch":
		case "drag":
			Input.touch = new Touch { position = new Vector2 (n[1], n[2]), phase = w[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved };
			break;
		case "lift":
			Input.touch.phase = TouchPhase.Ended;
			break;
		case "hit":
			// Sent both ways so that each object's scripts meet the other.
			Hit (Named (w[1]), Named (w[2]));
			Hit (Named (w[2]), Named (w[1]));
			break;
		case "set":
			string[] member = w[2].Split ('.');
			// For example, set WheelRL WheelCollider.rpm 400 takes the first component of type
			// WheelCollider and its public field rpm. Six words make a Vector3 of the last three;
			// otherwise the text is converted to the field's type.
			Component c = Named (w[1]).components.First (k => k.GetType ().Name == member[0]);
			var field = c.GetType ().GetField (member[1]);
			field.SetValue (c, w.Length > 4 ? new Vector3 (n[3], n[4], n[5]) : Convert.ChangeType (w[3], field.FieldType));
			break;
		case "wait":
			// The loop starts at 1 because Run's closing frame adds one more: wait 0.1 gives
			// round(5) = 5 frames, and wait 0.02 gives 1.
			for (int i = 1; i < Math.Round (n[1] / 0.02f); i++) Engine.Frame ();
			break;
		case "show":
			if (w.Length == 1) {
				Console.WriteLine (Application.loadedLevelName + " (" + Application.loadedLevel + ") timeScale " + Time.timeScale + ": "
					+ string.Join (" ", Engine.objects.Where (o => o.activeSelf)));
			} else {
				foreach (Component k in Named (w[1]).components)
					Console.WriteLine (k.GetType ().Name + string.Concat (k.GetType ().GetFields ()
						.Where (f => f.DeclaringType.IsSubclassOf (typeof (Component))).Select (f => " " + f.Name + "=" + f.GetValue (k))));
			}
			break;
		default:
			Console.WriteLine ("error: unknown command " + w[0]);
			break;
		}
		// Every command, unknown ones too, ends with one frame.
		Engine.Frame ();
	}

	/// <summary>
	/// One contact reaches all three handlers, so whichever one a script defines is called.
	/// OnTriggerEnter gets b's Collider, which is null for objects made with Obj alone.
	/// </summary>
	static void Hit (GameObject a, GameObject b) {
		a.SendMessage ("OnTriggerEnter", b.GetComponent<Collider> ());
		a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b });
		a.SendMessage ("OnParticleCollision", b);
	}

	static GameObject Obj (string name, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject (name) { tag = tag };
		o.SetActive (active);
		return o;
	}

	static GameObject Solid (string name, string tag = "Untagged") {
		GameObject o = Obj (name, tag);
		o.AddComponent<Collider> ();
		return o;
	}

	// What every play scene has, and its vehicle with the driving script T wired to the four wheels.
	static GameObject Vehicle<T> (string name, string tag) where T : Component, new() {
		interactive = Obj ("Interactive");
		success = Obj ("Success");
		clicksPlay controls = Obj ("Controls").AddComponent<clicksPlay> ();
		controls.interactive = interactive;
		controls.pauseImage = Obj ("PauseImage");
		// With the wheel's 100 px radius, a touch at 230 150 (80 px away) takes hold and one at
		// 600 150 does not.
		Obj ("Steer").AddComponent<SteeringScriptCS> ().transform.position = new Vector3 (150, 150, 0);
		Solid ("Rock", "crash");
		GameObject vehicle = Solid (name, tag);
		vehicle.AddComponent<Rigidbody> ();
		crash crash = vehicle.AddComponent<crash> ();
		crash.gameover = Obj ("GameOver");
		crash.interactive = interactive;
		T drive = vehicle.AddComponent<T> ();
		foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }) {
			GameObject o = Obj (wheel);
			// T needs public fields named after each wheel and after the same name plus transform.
			// A missing one makes GetField return null and SetValue throw.
			typeof (T).GetField (wheel).SetValue (drive, o.AddComponent<WheelCollider> ());
			typeof (T).GetField (wheel + "transform").SetValue (drive, o.transform);
		}
		return vehicle;
	}

	static GameObject Tractor () {
		GameObject tractor = Vehicle<TractorControlFLAT> ("Player_Tractor", "Tractor");
		tractor.AddComponent<AudioSource> ();
		return tractor;
	}

	/// <summary>
	/// Called by Engine.Load after the old objects are cleared. A listed scene with no case here,
	/// such as Spary, only prints its name.
	/// </summary>
	static void Build (string scene) {
		Console.WriteLine ("scene: " + scene);
		switch (scene) {
		case "Main Menu":
			mainmenuScript menu = Obj ("MainMenu").AddComponent<mainmenuScript> ();
			menu.loading = Obj ("Loading");
			menu.quitdialogue = Obj ("QuitDialogue");
			menu.helpdialogue = Obj ("HelpDialogue");
			menu.helpdialogbox = Obj ("HelpBox");
			break;
		case "Level 1":
			fasalColliderScript harvest = Vehicle<HarvesterControlFlat> ("Harvester", "Untagged").AddComponent<fasalColliderScript> ();
			harvest.Success = success;
			harvest.interactive = interactive;
			harvest.tt = Obj ("Progress").AddComponent<Text> ();
			for (int i = 1; i <= 176; i++) Solid ("Crop" + i, "fasal");
			Obj ("Message").AddComponent<level1messg> ().msg = Obj ("MessagePanel");
			break;
		case "trolly":
			GameObject tractor = Tractor ();
			Solid ("Trolly", "trolly");
			Solid ("TrolleyFront", "trally");
			GameObject daany = Solid ("Daany");
			ParticleSystem stream = daany.AddComponent<ParticleSystem> ();
			daany.AddComponent<Particlecollision> ().daany = Obj ("GrainHeap");
			Solid ("Spout").AddComponent<DaanyCollider> ().p = stream;
			Solid ("Light").AddComponent<LightWithTractor> ().success = success;
			GameObject driver = Obj ("Driver");
			driver.AddComponent<Animation> ();
			driver.AddComponent<payeranimation> ().playerCar = tractor.transform;
			Obj ("Lights").AddComponent<LightSwitch> ();
			Obj ("HeadlightL", "Spotlight").AddComponent<Light> ().enabled = false;
			Obj ("HeadlightR", "Spotlight").AddComponent<Light> ().enabled = false;
			Obj ("Sun", "dir").AddComponent<Light> ();
			break;
		case "Level 3":
			Tractor ().AddComponent<TractorColliderwithHall> ().Success = success;
			Solid ("Hall", "h");
			break;
		case "Level 4":
			hallcolliderscript bales = Tractor ().AddComponent<hallcolliderscript> ();
			bales.Success = success;
			bales.tt = Obj ("Progress").AddComponent<Text> ();
			for (int i = 1; i <= 176; i++) Solid ("Cube" + i, "CubeCollider");
			break;
		case "levelselection":
			levelselection select = Obj ("LevelSelection").AddComponent<levelselection> ();
			select.loadingScreen = Obj ("LoadingScreen", "Untagged", false);
			select.levelLock = new[] { 2, 3, 4, 5 }.Select (i => Obj ("Lock" + i, "Untagged", false)).ToArray ();
			break;
		}
	}
}
