// The host: Unity's part of the game, which Unity's player and the scenes made in its editor would do.
// It builds the three scenes in code, fills each public field that a script uses as the inspector
// would (missing art is a blank Texture named after its field), runs the frames and feeds typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from typed console commands in place of Unity's player and editor. Boot wipes
/// every object and loads the menu. After that, Engine.Load calls Build for each scene. Build
/// creates the objects in the order their scripts should start, and Fill and Make give each
/// script's empty reference fields a fresh object named after the field. Do handles one command
/// line at a time: some commands set input or what physics would report, wait runs frames, and show
/// prints the live object tree through Describe. Car, Wheel, Speed and Ground look for the
/// MainCamera object of a level scene, so outside one they print a notice or do nothing.
/// </summary>
public static class Program
{
	// The inspector's arrays, as long as the scripts index them.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		["locks"] = 25, ["HighScore"] = 25, ["StarsC"] = 25, ["ParkPoints"] = 25, ["Level1"] = 25, ["LevelChangeNo"] = 25,
		["UserCar"] = 4, ["GoTime"] = 3, ["Point"] = 6, ["cameras"] = 4, ["SensivityR"] = 7, ["stars"] = 3, ["xyz"] = 4 };
	/// <summary>
	/// Read when the menu is built, for the canvas size and the level panel's off-screen offset.
	/// The screen command replaces it and resizes any live Canvas.
	/// </summary>
	static Vector2 screen = new Vector2(1032, 600);

	public static void Main()
	{
		Boot();
		// Ends at end of input or a line that trims to quit. A blank line reaches Do and prints
		// the usage text.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) Do(line);
	}

	// Starts the game on the menu, as a launch does; saved progress stays.
	public static void Boot()
	{
		// Clear runs first, so objects kept by DontDestroyOnLoad from an earlier Boot go too, and
		// time scale and held keys start fresh.
		Engine.Clear();
		// Must be set before Load, which calls it straight away.
		Engine.BuildScene = Build;
		Engine.Load("ChooseLevel");
		// One frame, so each new script's Start has run before the first command.
		Engine.Frame();
	}

	// Creation order is start order.
	static void Build(string scene)
	{
		Console.WriteLine("scene " + scene);
		if (scene == "ChooseLevel")
		{
			Fill(new GameObject("Add").AddComponent<GoogleMobileAdsDemoScript>(), null);
			var sound = new GameObject("forSound").AddComponent<BGSound>();
			Fill(sound, sound.transform);
			var canvas = new GameObject("Canvas");
			canvas.AddComponent<Canvas>();
			var canvasRect = canvas.GetComponent<RectTransform>();
			canvasRect.sizeDelta = screen;
			var background = new GameObject("Background");
			background.transform.parent = canvas.transform;
			background.AddComponent<RawImage>().texture = new Texture("Background");
			background.AddComponent<BGScale>().parentsize = canvasRect;
			var menu = new GameObject("ChooseLevel").AddComponent<ChooseLevel>();
			// The menu's fields become children of the canvas, so Play and PanelChooselevel exist
			// for the lines that follow.
			Fill(menu, canvas.transform);
			var play = menu.Play.gameObject.AddComponent<BTScale>();
			play.parentsize = canvasRect;
			play.realwidth = 200;
			play.realheight = 80;
			// The level panel waits off screen to the right.
			menu.PanelChooselevel.GetComponent<RectTransform>().offsetMin = menu.PanelChooselevel.GetComponent<RectTransform>().offsetMax = new Vector2(screen.x, 0);
			// Each StarsC entry is a Transform; Make gives it three RawImage children, star1 to
			// star3, each with an Animation.
			foreach (Transform stars in menu.StarsC)
				for (int i = 1; i <= 3; i++) Make(typeof(RawImage), "star" + i, stars);
			// The arrows and Back are named after what they call, so a click finds their Button.
			menu.left123.gameObject.name = "leftclick";
			menu.right123.gameObject.name = "rightclick";
			menu.Back123.gameObject.name = "backclick";
		}
		else if (scene == "Loading") new GameObject("Loading").AddComponent<Loading>();
		else
		{
			var cam = new GameObject("MainCamera");
			var level = cam.AddComponent<Level>();
			// Level is filled first, so its UserCar, ParkPoints and Level1 arrays exist before
			// they are walked below. Each script's Awake has already run inside AddComponent,
			// before Fill sets its fields.
			foreach (var script in new Component[] { level, cam.AddComponent<Timer>(), cam.AddComponent<CarCamera>(), cam.AddComponent<SteeringWheel>(),
				cam.AddComponent<GameOver>(), cam.AddComponent<PlayArea>(), cam.AddComponent<CarParking>() }) Fill(script, null);
			Collider road = Tagged(new GameObject("Road"), "Road");
			Tagged(new GameObject("Ground"), "Ground");
			foreach (var spot in level.ParkPoints) Tagged(spot, "Parking");
			foreach (var group in level.Level1)
				for (int i = 1; i <= 5; i++) Tagged((GameObject)Make(typeof(GameObject), "point" + i, group), "Particle");
			foreach (var car in level.UserCar)
			{
				var driver = car.gameObject.AddComponent<CarDriver>();
				driver.rb = car.gameObject.AddComponent<Rigidbody>();
				// Set before Fill, which skips fields that are already set, so the driver keeps
				// the level's gas object.
				driver.Forward = level.gas;
				Fill(driver, car);
				// Every wheel under the car, including any Fill just made, starts on the road, so
				// GetGroundHit reports ground until the ground command changes it.
				foreach (var wheel in car.GetComponentsInChildren<WheelCollider>()) wheel.ground = road;
			}
		}
	}

	/// <summary>
	/// Each tagged object also gets a plain Collider, which trigger and ground pass on.
	/// </summary>
	static Collider Tagged(GameObject g, string tag)
	{
		g.tag = tag;
		return g.AddComponent<Collider>();
	}

	// Fills the script's unset public fields, naming each new object after its field.
	static void Fill(Component script, Transform under)
	{
		if (script == null) return; // a copy that destroyed itself
		foreach (var f in script.GetType().GetFields())
		{
			Type t = f.FieldType;
			// Only fields declared in the assembly that holds Level, and still null, are set.
			// Value-typed fields box to non-null and are skipped.
			if (f.DeclaringType.Assembly != typeof(Level).Assembly || f.GetValue(script) != null) continue;
			// An array whose name is not in lengths stays null. A bool[] is created but left all
			// false.
			if (t.IsArray && lengths.TryGetValue(f.Name, out int n))
			{
				var items = Array.CreateInstance(t.GetElementType(), n);
				if (t != typeof(bool[]))
					for (int i = 0; i < n; i++) items.SetValue(Make(t.GetElementType(), f.Name + "[" + i + "]", under), i);
				f.SetValue(script, items);
			}
			else if (t == typeof(Texture) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) f.SetValue(script, Make(t, f.Name, under));
		}
	}

	static object Make(Type t, string name, Transform under)
	{
		// A texture is no GameObject, so nothing is added to the scene.
		if (t == typeof(Texture)) return new Texture(name);
		var g = new GameObject(name);
		g.transform.parent = under;
		if (t == typeof(GameObject)) return g;
		// A Transform or RectTransform field gets the RectTransform the new object already has.
		if (typeof(Transform).IsAssignableFrom(t)) return g.transform;
		// Awake runs here, before the caller stores the component.
		var c = g.AddComponent(t);
		if (c is RawImage image)
		{
			image.texture = new Texture(name);
			g.AddComponent<Animation>(); // images can be animated (Crash.animation)
		}
		return c;
	}

	public static void Do(string line)
	{
		// Splits on any whitespace. The argument rejoins the remaining words with single spaces.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? string.Join(" ", w.Skip(1)) : "";
		try
		{
			switch (w.Length > 0 ? w[0] : "")
			{
				case "click": Click(arg); break;
				case "key": Input.SetKey(w[1], w[2] == "down"); break;
				case "tilt": Input.acceleration = new Vector3(Num(arg), 0, 0); break;
				case "wheel": Wheel(arg); break;
				case "speed": Speed(Num(arg)); break;
				case "ground": Ground(arg); break;
				// With no car, the null-conditional call also skips Touch, so no marker object is
				// made.
				case "trigger": Car()?.gameObject.SendMessage("OnTriggerEnter", Touch(arg).GetComponent<Collider>()); break;
				case "hit": Car()?.gameObject.SendMessage("OnCollisionEnter", new Collision(Touch(arg))); break;
				// Counts frames, rounding to even: wait 1 runs 50 frames and wait 0.01 runs none.
				// Each frame adds 0.02 times the time scale to game time, so under time scale 0
				// frames still run but timed waits never end.
				case "wait": for (int i = (int)Math.Round(Num(arg) / Engine.FrameTime); i > 0; i--) Engine.Frame(); break;
				case "screen":
					screen = new Vector2(Num(w[1]), Num(w[2]));
					var canvas = GameObject.Find("Canvas");
					if (canvas != null) canvas.GetComponent<RectTransform>().sizeDelta = screen;
					break;
				case "show": Show(arg); break;
				case "prefs": foreach (var pref in File.ReadAllLines(PlayerPrefs.File)) Console.WriteLine(pref); break;
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// Only bad numbers, unknown words and missing arguments land here. Any other exception
			// propagates out of Do.
			Console.WriteLine("commands: click NAME | key up|down|left|right down|up | tilt X | wheel DEG|release | speed MS | ground TAG|none | trigger TAG | hit TAG | wait S | screen W H | show [NAME] | prefs | quit");
		}
	}

	static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// As a Button's On Click or an Event Trigger would: the method on every active component that has it.
	static void Click(string name)
	{
		// The interactable check applies only when an active object with exactly this name has a
		// Button.
		var button = GameObject.Find(name)?.GetComponent<Button>();
		if (button != null && !button.interactable)
		{
			Console.WriteLine(name + " is not interactable");
			return;
		}
		// Finds public parameterless methods with this name. ToArray fixes the list before any
		// call runs, and every match is invoked.
		var targets = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
			.Select(c => (c, m: c.GetType().GetMethod(name, Type.EmptyTypes))).Where(t => t.m != null && t.c.enabled).ToArray();
		if (targets.Length == 0) Console.WriteLine("nothing here has " + name);
		foreach (var (c, m) in targets) Engine.Invoke(m, c);
	}

	// The current car, Level.UserCar[MyCar].
	static Transform Car()
	{
		var cam = GameObject.Find("MainCamera");
		if (cam == null) Console.WriteLine("no car in this scene");
		// The MyCar pref indexes UserCar; when it is unset, car 0 is used.
		return cam?.GetComponent<Level>().UserCar[PlayerPrefs.GetInt("MyCar")];
	}

	// The active object with that tag, else a new marker with that tag.
	static GameObject Touch(string tag)
	{
		var g = GameObject.FindWithTag(tag);
		// The marker is a root object of the current scene, so the next load destroys it.
		if (g == null) Tagged(g = new GameObject(tag), tag);
		return g;
	}

	// The physics result: the car moves ms metres a second along its heading, its wheels turning to match.
	static void Speed(float ms)
	{
		var car = Car();
		if (car == null) return;
		car.GetComponent<Rigidbody>().velocity = car.right * ms;
		// Wheel rpm equals speed over circumference times 60: 10 m/s on radius 0.5 gives 10 /
		// 3.1416 × 60 ≈ 191.
		foreach (var wheel in car.GetComponentsInChildren<WheelCollider>()) wheel.rpm = ms / (2 * (float)Math.PI * wheel.radius) * 60;
	}

	static void Ground(string tag)
	{
		var car = Car();
		if (car == null) return;
		// A tag with no active object, such as none, leaves ground null, so GetGroundHit returns
		// false.
		var under = GameObject.FindWithTag(tag)?.GetComponent<Collider>();
		foreach (var wheel in car.GetComponentsInChildren<WheelCollider>()) wheel.ground = under;
	}

	// A finger takes the wheel where its top now is and goes round to deg, at most 45 degrees a frame.
	static void Wheel(string arg)
	{
		var cam = GameObject.Find("MainCamera");
		if (cam == null) return;
		var wheel = cam.GetComponent<SteeringWheel>();
		if (arg == "release")
		{
			wheel.touchUpWheel();
			return;
		}
		float deg = Num(arg);
		RectTransform image = cam.GetComponent<PlayArea>().Wheel.rectTransform;
		// Recovers the wheel angle, since SteeringWheel sets rotation to Euler(0, 0, -angle),
		// whose z and w are the sine and cosine of -angle/2.
		float from = -2 * Mathf.Atan2(image.rotation.z, image.rotation.w) * Mathf.Rad2Deg;
		// Steps of at most 45 degrees stay well under 180, beyond which DeltaAngle would turn the
		// short way. Going from 0 to 100 takes 3 steps: 33.3, 66.7 and 100.
		int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(deg - from) / 45));
		for (int i = 0; i <= steps; i++)
		{
			float a = (from + (deg - from) * i / steps) * Mathf.Deg2Rad;
			// The pointer sits 100 units from the centre at angle a clockwise from up, which
			// PointerAngle reads back as a.
			Input.mousePosition = image.position + new Vector3(100 * Mathf.Sin(a), 100 * Mathf.Cos(a), 0);
			// The press lands on the wheel's current top, so it adds no turn. The wheel stays held
			// until wheel release.
			if (i == 0) wheel.touchDownWheel();
			else Engine.Frame();
		}
	}

	// What the screen and the speakers give now.
	static void Show(string name)
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Engine.Num(Time.timeScale));
		// By name, only an active object is found; an unknown name prints just the header line.
		var roots = name == "" ? Engine.objects.Where(g => g.transform.parent == null) : new[] { GameObject.Find(name) }.Where(g => g != null);
		foreach (var g in roots.ToArray()) Show(g, "");
	}

	static void Show(GameObject g, string indent)
	{
		if (!g.activeSelf) return;
		// The cast holds because every GameObject is built with a RectTransform.
		var rect = (RectTransform)g.transform;
		var parts = new List<string>();
		if (g.tag != "Untagged") parts.Add("tag " + g.tag);
		if (rect.position.magnitude > 0) parts.Add("at " + rect.position);
		if (rect.sizeDelta.x != 0 || rect.sizeDelta.y != 0) parts.Add("size " + rect.sizeDelta);
		if (rect.pivot.x != 0.5f || rect.pivot.y != 0.5f) parts.Add("pivot " + rect.pivot);
		if (rect.offsetMin.x != 0 || rect.offsetMax.x != 0) parts.Add("offsets " + rect.offsetMin + " " + rect.offsetMax);
		parts.AddRange(g.GetComponents<Component>().Select(Describe).Where(d => d != null));
		// An object with nothing to report and no children is left out, but its children are still
		// walked.
		if (parts.Count > 0 || g.transform.childCount > 0) Console.WriteLine(indent + g.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		foreach (Transform child in g.transform) Show(child.gameObject, indent + "  ");
	}

	static string Describe(Component c)
	{
		// The first matching case wins. Disabled images, canvases and cameras, empty texts and
		// unplayed animations return null and are dropped.
		switch (c)
		{
			case Canvas x: return x.enabled ? "canvas" : null;
			case RawImage x: return x.enabled ? "image " + x.texture.name : null;
			case Text x: return x.text == "" ? null : "text \"" + x.text + "\"";
			case Button x: return x.interactable ? "button" : "button not interactable";
			case Scrollbar x: return "bar " + Engine.Num(x.size);
			case Animation x: return x.clip == null ? null : "played " + x.clip;
			case AudioSource x: return x.isPlaying ? "playing, pitch " + Engine.Num(x.pitch) : null;
			case Camera x: return x.enabled ? "camera" : null;
			case WheelCollider x: return "motor " + Engine.Num(x.motorTorque) + " brake " + Engine.Num(x.brakeTorque) + " steer " + Engine.Num(x.steerAngle);
			case Rigidbody x: return "velocity " + x.velocity + " force " + x.addedForce;
			case MonoBehaviour x when x.GetType().Assembly == typeof(Level).Assembly:
				// Lists the script's own int, float, bool and string fields. Floats go through
				// Num, so 0.1234 prints as 0.123.
				return x.GetType().Name + " " + string.Join(" ", x.GetType().GetFields()
					.Where(f => f.DeclaringType.Assembly == typeof(Level).Assembly).Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(float) || f.FieldType == typeof(bool) || f.FieldType == typeof(string))
					.Select(f => f.Name + "=" + (f.GetValue(x) is float v ? Engine.Num(v) : f.GetValue(x))));
			default: return null;
		}
	}
}
