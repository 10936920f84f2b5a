/*
 * Plays the game without the engine by building every scene's objects in code, advancing time in
 * fixed frames and turning typed commands into frames with input. load empties the shared object
 * list and the once-only sets, builds the named scene, then fills each script's empty public
 * fields from same-named objects. frame sends the lifecycle messages in order, applies the
 * command's click or hit between Start and Update, then removes destroyed objects, clears input
 * and builds any scene asked for during the frame. run parses one command line, and look prints
 * what each active object shows and the saved values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Does the Unity host's part: builds each scene's objects in code, runs the frames and hands in the input.
public static class Game
{
	/// <summary>
	/// Objects that have already had Awake (and, below, Start); HashSet.Add returns false for a
	/// repeat, so send delivers each of these messages once per object, and load empties both sets
	/// with the scene.
	/// </summary>
	static HashSet<GameObject> awoken = new HashSet<GameObject>();
	static HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>
	/// Nulling levelToLoad keeps a load asked for by the old scene from running again; an unknown
	/// scene name builds only the click sound.
	/// </summary>
	public static void load(string scene)
	{
		GameObject.scene.Clear();
		awoken.Clear();
		started.Clear();
		Application.loadedLevelName = scene;
		Application.levelToLoad = null;
		switch (scene)
		{
			case "Splash":
				add<Loading>("Loading");
				break;

			case "Loading":
				add<LoadingRedirect>("LoadingRedirect");
				break;

			case "Menu":
				for (int i = 2; i <= 10; i++)
				{
					add<UILabel>("cost" + i);
					add<UISprite>("cash" + i);
				}
				add<Renderer>("car1");
				add<Renderer>("car2");
				foreach (string wheel in new[] { "1WheelA", "1WheelB", "1WheelC", "1WheelD", "2WheelA", "2WheelB", "2WheelC", "2WheelD" })
					make("car" + wheel, "Car" + wheel);
				make("padlock");
				add<UILabel>("scoreCount");
				add<MenuController>("MenuController");
				// Every button object of a scene shares the single loading object made by
				// menuButtons.
				menuButtons("WatchAdButton", "PlayButton", "JetFuelButton", "LevelsButton", "Car1Button", "Car2Button");
				add<WarehouseLazySusan>("warehouse");
				add<Camera>("mainCamera", "MainCamera");
				// Through the main camera as built here (at the origin, orthographicSize 1,
				// 800×480 screen), these corners fall on pixels (160,360) and (640,120), that is
				// 0.2–0.8 of the width and 0.25–0.75 of the height.
				make("topLeft").transform.position = new Vector3(-1, 0.5f, 0);
				make("bottomRight").transform.position = new Vector3(1, -0.5f, 0);
				add<Camera>("showroomCamera").gameObject.AddComponent<UIViewport>();
				add<UITiledSprite>("background");
				break;

			case "Levels":
				for (int i = 1; i <= 10; i++)
				{
					add<UILabel>("L" + i + "Num").text = i.ToString();
					add<UISprite>("L" + i + "Lock");
					menuButtons("Level" + i + "Button");
				}
				add<LevelController>("LevelController");
				menuButtons("MenuButton");
				break;

			case "Unlock":
				add<UILabel>("currentFuel");
				for (int i = 1; i <= 3; i++)
					add<IAPController>("Consume" + i);
				menuButtons("MenuButton");
				break;

			case "Main":
				// These are prefabs, out of the scene list, so the field wiring below can't find
				// them by name and the two cars' Collect fields are set by hand; both cars share
				// the same three.
				GameObject notice = prefab("penaltyText");
				notice.AddComponent<AnimFinished>();
				GameObject boostAdded = prefab("boostAddText");
				ParticleSystem particles = prefab("collectParticles").AddComponent<ParticleSystem>();
				// First, so that the car it turns off never starts.
				add<GameController>("GameController");
				foreach (string car in new[] { "car1", "car2" })
				{
					Collect collect = add<CarController>(car).gameObject.AddComponent<Collect>();
					collect.penaltyText = notice;
					collect.boostAddText = boostAdded;
					collect.collectParticles = particles;
				}
				// Covers pixels x 0–100 and y 380–480, so a touch at 50,430 lands on it.
				add<GUITexture>("quit").pixelInset = new Rect(0, 380, 100, 100);
				add<GUITexture>("quitA");
				make("replayPanel");
				add<UILabel>("replayText");
				add<UILabel>("timer");
				make("environment1");
				make("environment2");
				for (int i = 1; i <= 10; i++)
					make("level" + i);
				add<GameButtonClick>("Menu");
				add<GameButtonClick>("Replay");
				// Covers x 700–800 and y 0–100, where a touch at 750,50 lands.
				add<GUITexture>("boostButton").pixelInset = new Rect(700, 0, 100, 100);
				add<GUITexture>("boostButton1");
				make("trailL", "TrailL");
				make("trailR", "TrailR");
				add<AudioSource>("audioSpeedBoost");
				add<UILabel>("boostValueText");
				add<Boost>("Boost");
				add<HelperDestroy>("helper");
				foreach (string tag in new[] { "AudioCollect", "AudioCone", "AudioTyre" })
					add<AudioSource>(tag, tag);
				break;
		}
		// Made in every scene, so each scene's scripts can find the click sound by name.
		add<AudioSource>("AudioClick", "AudioClick");
		// As the Inspector does: each script's empty object field points at the scene's object of that name.
		foreach (GameObject o in GameObject.scene.ToArray())
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// A field named after an object gets that object, or its first component of
					// the field's type, which may be null; fields already set, such as Collect's
					// above, are left alone.
					GameObject named = GameObject.Find(field.Name);
					if (named != null && field.GetValue(script) == null)
						field.SetValue(script, field.FieldType == typeof(GameObject) ? named : named.GetComponent(field.FieldType));
				}
		Console.WriteLine("scene " + scene);
	}

	static GameObject make(string name, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		return o;
	}

	static T add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return make(name, tag).AddComponent<T>();
	}

	/// <summary>
	/// The Find check makes only one loading object even when a scene calls this many times, as
	/// Levels does eleven times.
	/// </summary>
	static void menuButtons(params string[] names)
	{
		if (GameObject.Find("loading") == null)
			make("loading");
		foreach (string name in names)
			add<MenuButtonClick>(name);
	}

	// An object kept out of the scene, for Instantiate to copy.
	static GameObject prefab(string name)
	{
		GameObject o = make(name);
		GameObject.scene.Remove(o);
		return o;
	}

	// One frame of 0.1 s of game time: Awake, Start, the click or hit, Update and LateUpdate, then the
	// removals and the scene load.
	static void frame(Action input = null)
	{
		// With timeScale 0 both deltaTime and time stop; rounding to four places keeps repeated
		// 0.1 steps exact, so three frames give 0.3 rather than a drifting float.
		Time.deltaTime = 0.1f * Time.timeScale;
		Time.time = (float)Math.Round(Time.time + Time.deltaTime, 4);
		// Objects made during a frame, or by a load at its end, get Awake and Start at the start
		// of the next frame.
		send("Awake", awoken);
		send("Start", started);
		// The input comes before Update so that the frame's scripts see the click, hit, touch or
		// key in the same frame.
		input?.Invoke();
		send("Update", null);
		send("LateUpdate", null);
		GameObject.scene.RemoveAll(o => o.destroyed);
		// Touches and the key last one frame only, so a held finger must be sent again with each
		// command.
		Input.touches = new Touch[0];
		Input.keyDown = KeyCode.None;
		if (Application.levelToLoad != null)
			load(Application.levelToLoad);
	}

	static void send(string message, HashSet<GameObject> once)
	{
		// Iterating a copy lets scripts make or load objects mid-message; an inactive object is
		// never added to a once set, so it still gets Awake and Start on the first frame it is
		// active.
		foreach (GameObject o in GameObject.scene.ToArray())
			if (o.active && (once == null || once.Add(o)))
				o.SendMessage(message);
	}

	public static void run(string line)
	{
		// A blank line splits to no words, so FirstOrDefault gives null and no frame runs.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.FirstOrDefault())
		{
			case null:
				return;

			case "wait":
				// Seconds become frames of 0.1 s with Math.Round's round-half-to-even, so wait
				// 0.25 gives 2.5 and then 2 frames; the loop stops early once the game quits, and
				// a missing number makes float.Parse throw.
				for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 10); i > 0 && !Application.hasQuit; i--)
					frame();
				return;

			case "click":
				// Find sees only active objects, so a hidden button can't be clicked.
				GameObject target = GameObject.Find(arg);
				if (target == null)
				{
					Console.WriteLine("no active object " + arg);
					return;
				}
				frame(() => target.SendMessage("OnClick"));
				return;

			case "touch":
				// Each following word is one finger; touch and key break out of the switch to run
				// a plain frame, while the other commands return.
				Input.touches = words.Skip(1).Select(touch).ToArray();
				break;

			case "key":
				if (!Enum.TryParse(arg, out Input.keyDown))
				{
					Console.WriteLine("unknown key " + arg);
					return;
				}
				break;

			case "hit":
				// The first active object with a Collect, which is the car left running.
				GameObject car = GameObject.scene.Find(o => o.active && o.GetComponent<Collect>() != null);
				if (car == null)
				{
					Console.WriteLine("no car in scene " + Application.loadedLevelName);
					return;
				}
				// The object is named and tagged with the argument, is made during the input step
				// and stays in the scene list.
				frame(() => car.SendMessage("OnTriggerEnter", add<Collider>(arg, arg)));
				return;

			case "look":
				look();
				return;

			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		frame();
	}

	// X,Y,PHASE
	static Touch touch(string text)
	{
		string[] parts = text.Split(',');
		return new Touch
		{
			position = new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture)),
			phase = Enum.Parse<TouchPhase>(parts[2])
		};
	}

	static void look()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject o in GameObject.scene.Where(o => o.active))
		{
			string shows = o.name;
			foreach (Component c in o.components)
			{
				if (c is UILabel label)
					shows += " text \"" + label.text + "\"";
				if (c is AudioSource audio && audio.isPlaying)
					shows += " plays";
				if (c is Renderer renderer)
					shows += " renderer " + (renderer.enabled ? "on" : "off");
				if (c is Camera camera)
					shows += " rect " + camera.rect + " orthographicSize " + camera.orthographicSize;
				if (c is UISprite sprite)
					shows += " sprite " + sprite.type;
				if (c is CarController)
					shows += " maxSpeed " + CarController.maxSpeed + " maxTorque " + CarController.maxTorque;
			}
			// Only a non-zero turn is printed, to keep the lines short.
			if (o.transform.eulerAngles != new Vector3())
				shows += " turn " + o.transform.eulerAngles;
			Console.WriteLine(shows);
		}
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
			Console.WriteLine("PlayerPrefs " + pref.Key + " = " + pref.Value);
	}
}
