// Stand-in for the Unity engine (UnityEngine), which can't run here: the members that src/ calls, and the
// few that the start (example/) and the tests need to build a scene and drive its scripts. Nothing is drawn
// and no sound is made: objects, time, touches, saved values and scene loads are kept as plain values.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		// Set by Destroy; the host takes destroyed objects out of the scene at the end of the frame.
		public bool destroyed;

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}

		// A live copy of a prefab, put in the scene at that position; its scripts start on the next frame.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component c in source.components)
				if (c != source.transform)
					copy.add((Component)c.MemberwiseClone());
			copy.transform.position = position;
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects, in the order they were made.
		public static List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";
		public bool active = true;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)add(new T());
		}

		internal Component add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// Calls the named method, private or not, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find(string name)
		{
			return scene.Find(o => o.active && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return scene.Find(o => o.active && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		// Unity 4's shortcut to the object's active flag.
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		// The turn that Rotate adds up, in degrees about each axis.
		public Vector3 eulerAngles;

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public record struct Vector3(float x, float y, float z);
	public record struct Vector2(float x, float y);
	public record struct Rect(float x, float y, float width, float height);

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	// Set by the host each frame: game time in seconds, the frame's share of it, and how fast it runs.
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host hands in this frame's touches and key.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	// Saved values, kept in memory for the run.
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		// The scene LoadLevel asked for; the host builds it at the end of the frame.
		public static string levelToLoad;
		public static bool hasQuit;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			hasQuit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		// min included, max left out
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	// The device's screen in pixels.
	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		// Orthographic: the camera's position is the screen's centre, orthographicSize half the screen's height.
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			float pixels = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + (point.x - transform.position.x) * pixels,
				Screen.height / 2f + (point.y - transform.position.y) * pixels,
				point.z - transform.position.z);
		}
	}

	public class GUITexture : Component
	{
		// The pixel rectangle the texture covers on the screen.
		public Rect pixelInset;

		public bool HitTest(Vector2 point)
		{
			return point.x >= pixelInset.x && point.x <= pixelInset.x + pixelInset.width
				&& point.y >= pixelInset.y && point.y <= pixelInset.y + pixelInset.height;
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
