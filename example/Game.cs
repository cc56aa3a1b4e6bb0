/*
 * Drives the stub engine from text. The static constructor registers a builder per scene name with
 * Scene. Main loads the scene named by the arguments, or GameScene if there are none, then passes
 * each input line to Run and prints Status after it. Run either loads a scene, or clears Input,
 * applies the line's settings and calls Scene.Frame the given number of times. Any input a line
 * omits is therefore off for its frames. Status reads live components through One and picks its
 * fields by Scene.level, while the builders put the game's scripts on placeholder objects made by
 * Make and Box.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the game's scenes in code from the real scripts, with
/// blank placeholders for art, reads lines of input, runs frames with them and prints a status line.
/// </summary>
public static class Game {

	static Game () {
		Scene.builders["GameScene"] = BuildGame;
		Scene.builders["MenuScene"] = BuildMenu;
		// Three names share one builder; BuildGallery tells them apart only through Scene.level,
		// which Scene.Load sets before it calls the builder.
		Scene.builders["gallery"] = BuildGallery;
		Scene.builders["gallery 2"] = BuildGallery;
		Scene.builders["gallery 3"] = BuildGallery;
	}

	public static void Main (string[] args) {
		// Arguments are joined with spaces, so a scene name such as gallery 2 can arrive split in
		// two.
		Run("load " + (args.Length > 0 ? string.Join(" ", args) : "GameScene"));
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// "load SCENE", or "FRAMES [touch=N] [tilt=X] [axis=X] [keys=CHARS] [click=CAPTION]": runs FRAMES
	/// frames with that input held, the click on the first of them.
	/// </summary>
	public static void Run (string line) {
		if (line.StartsWith("load ")) {
			Scene.Load(line.Substring(5));
			return;
		}
		// RemoveEmptyEntries lets repeated spaces pass; a blank line gives no words and runs no
		// frames, yet still clears the input below.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Input.touchCount = 0;
		Input.acceleration = Vector3.zero;
		Input.axis = 0;
		Input.keys = "";
		foreach (string word in words.Skip(1)) {
			// A word without '=' has IndexOf -1, so Substring(0) keeps the whole word; it then
			// matches no prefix and is ignored. touch=3 gives 3.
			string value = word.Substring(word.IndexOf('=') + 1);
			if (word.StartsWith("touch=")) Input.touchCount = int.Parse(value);
			if (word.StartsWith("tilt=")) Input.acceleration = new Vector3(float.Parse(value, CultureInfo.InvariantCulture), 0, 0);
			if (word.StartsWith("axis=")) Input.axis = float.Parse(value, CultureInfo.InvariantCulture);
			if (word.StartsWith("keys=")) Input.keys = value;
			if (word.StartsWith("click=")) Scene.click = value;
		}
		// The first word must parse as an int or int.Parse throws FormatException; zero or a
		// negative count runs no frames.
		for (int i = words.Length > 0 ? int.Parse(words[0]) : 0; i > 0; i--)
			Scene.Frame();
	}

	public static T One<T> () where T : Component {
		// First throws InvalidOperationException when no such component is in the scene, so Status
		// asks only for types that the current level's builder makes.
		return Scene.All<T>().First();
	}

	public static string Status () {
		// Scene.drawn holds what the last frame's OnGUI drew, since Frame clears it just before
		// sending OnGUI.
		string status = Scene.level + " t=" + F(Time.time) + " gui: " + string.Join(" ", Scene.drawn);
		if (Scene.level == "GameScene") {
			Transform bike = One<MotoPhysics>().transform;
			// The crash box carries both AnimationControl1 and its own AudioSource, so audio here
			// is the crash source, not the engine source on the bike.
			AudioSource crash = One<AnimationControl1>().audio;
			status += " | x=" + F(bike.position.x) + " z=" + F(bike.position.z) + " speed=" + MotoPhysics.Speed
				+ " score=" + MotoScore.playerScore + " text=" + One<TextMesh>().text + " clip=" + One<Animation>().playing
				+ " lean=" + F(One<MotoRender>().transform.localEulerAngles.z) + " pitch=" + F(One<MotoLookUp>().transform.localEulerAngles.x)
				+ " stunt=" + F(One<MotoRotate>().transform.localEulerAngles.y) + " steer=" + F(One<Wheel_F>().transform.localEulerAngles.y)
				+ " brake=" + F(One<MotoPhysics>().WheelB.brakeTorque) + " engine=" + F(bike.GetComponent<AudioSource>().pitch)
				+ (crash.isPlaying ? " crash=" + crash.clip.name : "") + " cars=" + Scene.All<movecarforward>().Count();
		}
		else if (Scene.level == "MenuScene")
			status += " | music: " + string.Join(" ", Scene.All<AudioSource>().Select(a => a.enabled ? "on" : "off"));
		else
			status += " | items x: " + string.Join(" ", One<gallery_script>().gallery_items.Select(i => i.pointer ? F(i.pointer.position.x) : "-"));
		return status;
	}

	static string F (float value) {
		// 0.## rounds to two decimals and drops trailing zeros: 395f gives 395 and 40.304f gives
		// 40.3; the invariant culture keeps the point as separator.
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static GameObject Make (string name, Transform parent, Vector3 at) {
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.localPosition = at;
		return made;
	}

	static GameObject Box (string name, Transform parent, Vector3 at, Vector3 size) {
		GameObject box = Make(name, parent, at);
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	/// <summary>
	/// Blank digit images named 0 to 9, and "blank" at index 10.
	/// </summary>
	static Texture[] Digits () {
		return Enumerable.Range(0, 11).Select(i => new Texture { name = i < 10 ? i.ToString() : "blank" }).ToArray();
	}

	/// <summary>
	/// Ten road tiles across the band x 386.5 to 406 with their top at y 40, and the bike between the
	/// lanes at 393 and 397, with its render body, camera and HUD.
	/// </summary>
	static void BuildGame () {
		GameObject road = Make("road", null, new Vector3(396.25f, 39.5f, 0));
		MyRoadManager roadManager = road.AddComponent<MyRoadManager>();
		roadManager.roadTileSize = 100;
		roadManager.roadTiles = new Transform[10];
		for (int i = 0; i < 10; i++) {
			roadManager.roadTiles[i] = Box("tile", road.transform, Vector3.zero, new Vector3(19.5f, 1, 100)).transform;
			roadManager.roadTiles[i].gameObject.tag = "HighwayRoad";
		}

		GameObject car = Box("car", null, Vector3.zero, new Vector3(2, 1.5f, 4.5f));
		car.tag = "CarTraffic";
		car.GetComponent<BoxCollider>().isTrigger = true;
		car.AddComponent<movecarforward>();
		Make("flare", car.transform, Vector3.zero).AddComponent<LensFlare>();
		// Prefab takes the car and its flare child out of the scene, so the template never shows
		// in Scene.All and is not counted by cars=; as a trigger, its copies send OnTriggerEnter
		// rather than OnCollisionEnter.
		Scene.Prefab(car);

		GameObject bike = Make("bike", null, new Vector3(395, 40.3f, 0));
		bike.tag = "Player";
		roadManager.target = bike.transform;
		bike.AddComponent<Rigidbody>();
		MotoPhysics physics = bike.AddComponent<MotoPhysics>();
		physics.thrust = 1000;
		bike.AddComponent<MotoScore>();
		bike.AddComponent<MotoSound>();
		bike.AddComponent<AudioSource>().clip = new AudioClip { name = "engine" };
		spawncars spawner = bike.AddComponent<spawncars>();
		spawner.spawnPrefabs = new GameObject[] { car };
		spawner.spawnHorizon = 200;
		physics.WheelF = Make("front wheel", bike.transform, new Vector3(0, 0, 0.7f)).AddComponent<WheelCollider>();
		// A wheel at y 40.3 casts down 0.4 to 39.9 and meets the tiles' top at 40 after 0.3, so
		// both wheels start grounded with the tiles as placed here; the ray starts inside the
		// crash box, which Raycast skips.
		physics.WheelF.radius = 0.4f;
		physics.WheelF.gameObject.AddComponent<Wheel_F>().turnForce = 10;
		physics.WheelB = Make("rear wheel", bike.transform, new Vector3(0, 0, -0.7f)).AddComponent<WheelCollider>();
		physics.WheelB.radius = 0.4f;
		GameObject crashBox = Box("crash box", bike.transform, Vector3.zero, new Vector3(0.5f, 0.6f, 2));
		crashBox.AddComponent<AnimationControl1>().crashSound = new AudioClip { name = "crash" };
		crashBox.AddComponent<AudioSource>();

		GameObject body = Make("render body", null, bike.transform.position);
		body.AddComponent<MotoRender>().targetMoto = bike.transform;
		GameObject lookUp = Make("look up", body.transform, Vector3.zero);
		lookUp.AddComponent<MotoLookUp>();
		GameObject stunt = Make("stunt", lookUp.transform, Vector3.zero);
		stunt.AddComponent<MotoRotate>().CollideLayer = ~0;
		GameObject rider = Make("rider", stunt.transform, Vector3.zero);
		rider.AddComponent<Animation>();
		rider.AddComponent<AnimationControl>().MotoBiasObj = body.transform;
		Transform[] rays = new Transform[4], wheels = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// i = 0 to 3 give (-0.1, 0, 0.7), (-0.1, 0, -0.7), (0.1, 0, 0.7) and (0.1, 0, -0.7),
			// so even indices are front and odd are rear, matching the FL, DL, FR, DR slots below.
			Vector3 at = new Vector3(i < 2 ? -0.1f : 0.1f, 0, i % 2 == 0 ? 0.7f : -0.7f);
			rays[i] = Make("wheel ray", stunt.transform, at).transform;
			wheels[i] = Make("render wheel", stunt.transform, at).transform;
			wheels[i].gameObject.AddComponent<WheelRotate>().theFront = 1;
		}
		WheelRender wheelRender = stunt.AddComponent<WheelRender>();
		wheelRender.CollideLayer = ~0;
		wheelRender.RayWheelFL = rays[0];
		wheelRender.RayWheelDL = rays[1];
		wheelRender.RayWheelFR = rays[2];
		wheelRender.RayWheelDR = rays[3];
		wheelRender.RenderWheelFL = wheels[0];
		wheelRender.RenderWheelDL = wheels[1];
		wheelRender.RenderWheelFR = wheels[2];
		wheelRender.RenderWheelDR = wheels[3];

		GameObject camera = Make("camera", null, new Vector3(395, 45.3f, -10));
		camera.AddComponent<SmoothFollow>().target = bike.transform;
		camera.AddComponent<SmoothLookAt>().target = bike.transform;

		GameObject hud = Make("hud", null, Vector3.zero);
		hud.AddComponent<ShowScore>().numberList = Digits();
		hud.AddComponent<ShowTime>().numberList = Digits();
		hud.AddComponent<TextMesh>();
		hud.AddComponent<Speed>();
	}

	static void BuildMenu () {
		GameObject menu = Make("menu", null, Vector3.zero);
		menu.AddComponent<DrawMenuBackground>().mainscreentex = new Texture2D { name = "background" };
		menu.AddComponent<ShowMenuScore>().numberList = Digits();
		menu.AddComponent<ShowHighScore>().numberList = Digits();
		// AddComponent returns the component, and its gameObject leads back to the new object, so
		// the AudioSource lands beside MenuButtons.
		Make("buttons", null, Vector3.zero).AddComponent<MenuButtons>().gameObject.AddComponent<AudioSource>();
		Make("music", null, Vector3.zero).AddComponent<BGMController>().gameObject.AddComponent<AudioSource>();
		Make("fade", null, Vector3.zero).AddComponent<FadeTexture>().theTexture = new Texture2D { name = "fade" };
	}

	/// <summary>
	/// Three placeholder items named after the gallery.
	/// </summary>
	static void BuildGallery () {
		gallery_script gallery = Make("gallery", null, Vector3.zero).AddComponent<gallery_script>();
		gallery.gallery_items = new gallery_item[3];
		for (int i = 0; i < 3; i++) {
			// Models are made and then kept out of the scene by Prefab, so Scene.All never finds
			// them; names use Scene.level, giving gallery 2 item 1 and so on.
			GameObject model = new GameObject("item");
			Scene.Prefab(model);
			gallery.gallery_items[i] = new gallery_item { name = Scene.level + " item " + (i + 1), model = model.transform };
		}
	}
}
