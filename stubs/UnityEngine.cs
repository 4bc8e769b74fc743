// Stand-in for the Unity engine: only the members that the game's scripts call, and Engine, the
// host's side (scenes, frames, keys, triggers). No rendering, physics, sound output or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Scene builders by name; the start registers them.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static string scene;
		public static bool quit;
		internal static double time;
		internal static int frame;
		internal static AsyncOperation loading;
		internal static KeyCode? pressed, down;
		static readonly List<Routine> routines = new List<Routine> ();

		// A fresh engine: every object destroyed, prefs read again from PlayerPrefs.path.
		public static void Start (string firstScene)
		{
			foreach (var o in objects.ToList ())
				Object.DestroyImmediate (o);
			routines.Clear ();
			PlayerPrefs.prefs = null;
			Time.timeScale = 1;
			time = 0;
			quit = false;
			loading = null;
			Load (firstScene);
		}

		static void Load (string name)
		{
			foreach (var o in objects.Where (o => !Root (o).persistent).ToList ())
				Object.DestroyImmediate (o);
			scene = name;
			scenes [name] ();
		}

		static GameObject Root (GameObject o) => o.transform.parent ? Root (o.transform.parent.gameObject) : o;

		// One frame of 1/60 s of scaled time.
		public static void Frame ()
		{
			frame++;
			time += Time.timeScale / 60.0;
			if (loading != null && loading.allowSceneActivation) {
				var done = loading;
				loading = null;
				Load (done.scene);
				done.isDone = true;
			}
			down = pressed;
			pressed = null;
			// Awake comes at the start of the first frame an active object is seen, not inside
			// AddComponent or the scene build as in Unity.
			foreach (var b in Behaviours ().Where (b => !b.awoken)) {
				if (b) {
					b.awoken = true;
					Send (b, "Awake");
				}
			}
			foreach (var b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (var b in Behaviours ().Where (b => b.started))
				if (b.gameObject.activeInHierarchy)
					Send (b, "Update");
			foreach (var r in routines.ToList ())
				if (r.frame < frame && time + 1e-6 >= r.until)
					Step (r);
		}

		public static void Run (double seconds)
		{
			for (int i = (int)Math.Round (seconds * 60); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Press (KeyCode key) => pressed = key;

		// What physics would report: other's collider entering trigger's collider.
		public static void Trigger (GameObject trigger, GameObject other)
		{
			foreach (var b in trigger.components.OfType<MonoBehaviour> ().ToList ())
				Send (b, "OnTriggerEnter", other.GetComponent<Collider> ());
		}

		static List<MonoBehaviour> Behaviours () =>
			objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();

		internal static void Send (Component target, string message, params object[] args) =>
			target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);

		internal static void Step (Routine r)
		{
			routines.Remove (r);
			// A routine stops only when its owner is destroyed; Unity also stops it when the
			// object is deactivated.
			if (!r.owner || !r.body.MoveNext ())
				return;
			// Anything yielded but WaitForSeconds, even a nested IEnumerator or an AsyncOperation,
			// resumes next frame; Unity would wait for it to finish.
			r.until = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			r.frame = frame;
			routines.Add (r);
		}
	}

	class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double until;
		internal int frame;
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A missing or destroyed object tests false.
		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		// At once, not at the frame's end.
		public static void Destroy (Object o) => DestroyImmediate (o);

		public static void DestroyImmediate (Object o)
		{
			// Only a GameObject can be passed; Unity also destroys a single component, which this
			// cast rejects.
			var go = (GameObject)o;
			if (go.destroyed)
				return;
			go.destroyed = true;
			foreach (var child in go.transform.children.ToList ())
				DestroyImmediate (child.gameObject);
			go.transform.parent = null;
			Engine.objects.Remove (go);
			foreach (var c in go.components) {
				c.destroyed = true;
				Engine.Send (c, "OnDestroy");
			}
		}

		public static void DontDestroyOnLoad (Object o) => ((GameObject)o).persistent = true;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
			// The copy gets its own Transform and shallow copies of the other components, but no
			// children; Unity clones the whole hierarchy.
			foreach (var c in from.components.Skip (1)) {
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				if (k is MonoBehaviour m)
					m.awoken = m.started = false;
				copy.components.Add (k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object =>
			Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component> ();
		public Transform transform;
		bool active = true;
		internal bool persistent;

		// A new object joins the loaded scene.
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active = value;
		public bool CompareTag (string value) => tag == value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			// Only the link changes and positions are never relative to a parent, so moving a
			// parent doesn't move its children, unlike Unity.
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform GetChild (int index) => children [index];

		// Turns to face target, yaw about y then pitch about x.
		public void LookAt (Transform target)
		{
			float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
			double yaw = Math.Atan2 (x, z) / 2, pitch = -Math.Atan2 (y, Math.Sqrt (x * x + z * z)) / 2;
			rotation = new Quaternion {
				x = (float)(Math.Cos (yaw) * Math.Sin (pitch)), y = (float)(Math.Sin (yaw) * Math.Cos (pitch)),
				z = (float)(-Math.Sin (yaw) * Math.Sin (pitch)), w = (float)(Math.Cos (yaw) * Math.Cos (pitch))
			};
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		// Runs to the first yield at once; ends with its object.
		public void StartCoroutine (IEnumerator routine) => Engine.Step (new Routine { owner = this, body = routine });

		public void Invoke (string methodName, float time) => StartCoroutine (Later (methodName, time));

		IEnumerator Later (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Engine.Send (this, methodName);
		}
	}

	// Waits scaled game time.
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
		public bool isDone;
		public float progress = 0.9f;
	}

	public static class Time
	{
		/// <summary>
		/// Every frame is a fixed 1/60 s, so deltaTime is exactly timeScale / 60, where Unity's
		/// follows real frame time.
		/// </summary>
		public static float timeScale = 1;
		// Scaled seconds of the last frame.
		public static float deltaTime => timeScale / 60f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.down == key;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints, as key=value lines in this file; Unity also stores floats and strings, in a
		/// platform-specific store.
		/// </summary>
		public static string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "unity-game", "PlayerPrefs.txt");
		internal static Dictionary<string, int> prefs;

		// Read from the file on first use, one key=value a line.
		static Dictionary<string, int> All => prefs ??= File.Exists (path)
			? File.ReadLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => All.TryGetValue (key, out var value) ? value : 0;
		public static void SetInt (string key, int value) => All [key] = value;
		public static bool HasKey (string key) => All.ContainsKey (key);

		public static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllLines (path, All.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		public static void Quit () => Engine.quit = true;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color black = new Color { a = 1 };
	}

	public class Collider : Component { }

	public class Animation : Component
	{
		// Nothing is drawn.
		public void Play () { }
	}

	// No sound device: it keeps the state.
	public class AudioSource : Component
	{
		public bool isPlaying;
		bool paused;
		public void Play () => (isPlaying, paused) = (true, false);
		public void Pause () => (paused, isPlaying) = (paused || isPlaying, false);
		public void UnPause () => (isPlaying, paused) = (isPlaying || paused, false);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Switches on the next frame.
		public static void LoadScene (string sceneName) => LoadSceneAsync (sceneName);
		public static AsyncOperation LoadSceneAsync (string sceneName) => Engine.loading = new AsyncOperation { scene = sceneName };
	}
}
