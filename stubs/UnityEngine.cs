// Stand-in for the Unity engine (UnityEngine), which is not on these machines. It holds only the
// members that src/ and the example call. Objects, components, coroutines and frames run in
// memory: nothing is drawn, no physics runs and no sound is heard. Engine is the host's side of
// it, standing in for Unity's player loop: the example loads the scene and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return this == other as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		/// <summary>
		/// Clones the object with all its components, each with its own material, into the scene,
		/// and wakes the clone's MonoBehaviours.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in original.components) {
				clone.components.Add(component.CloneTo(clone));
			}
			Engine.scene.Add(clone);
			Engine.Call(new GameObject[] { clone }, "Awake");
			return clone;
		}

		public static void Destroy (GameObject gameObject) {
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components) {
				component.destroyed = true;
			}
			Engine.scene.Remove(gameObject);
		}
	}

	public class GameObject : Object {
		public readonly Transform transform = new Transform();
		public readonly List<Component> components = new List<Component>();
		public bool active { get; private set; }

		public GameObject (string name) {
			this.name = name;
			active = true;
			transform.gameObject = this;
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal virtual Component CloneTo (GameObject clone) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = clone;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the routine at once up to its first yield; the frames run the rest.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component CloneTo (GameObject clone) {
			Renderer copy = (Renderer)base.CloneTo(clone);
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class Material {
		public Texture2D mainTexture;
	}

	public class Texture2D : Object {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Plays nothing aloud: it records the clip it last played, its pitch and whether it plays.
	/// </summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public enum ForceMode { Impulse }

	public enum RigidbodyConstraints { None }

	/// <summary>
	/// No physics runs: forces do not move the body, so it rests where it was made.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1f;
		public RigidbodyConstraints constraints;

		public void AddTorque (Vector3 torque, ForceMode mode) {
		}

		public void AddForce (Vector3 force) {
		}
	}

	/// <summary>
	/// Catches rays inside size around the object's position, seen from above.
	/// </summary>
	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Looks straight down: screen point (x, y) is board point (x, z).
	/// </summary>
	public class Camera : Component {
		public static Camera main {
			get {
				foreach (GameObject gameObject in Engine.scene) {
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null) {
						return camera;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 screenPoint) {
			return new Ray(new Vector3(screenPoint.x, transform.position.y, screenPoint.y), new Vector3(0f, -1f, 0f));
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		/// <summary>
		/// Finds the live, active object with a collider under the ray that is nearest to its origin.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject gameObject in Engine.scene) {
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				Vector3 position = gameObject.transform.position;
				if (gameObject.active && box != null &&
					Math.Abs(ray.origin.x - position.x) <= box.size.x / 2 &&
					Math.Abs(ray.origin.z - position.z) <= box.size.z / 2 &&
					ray.origin.y - position.y < nearest) {
					nearest = ray.origin.y - position.y;
					hit.transform = gameObject.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed, and never 0: the board's pawn step is taken from it.
		/// </summary>
		public static float deltaTime {
			get { return 0.02f; }
		}

		/// <summary>
		/// Game time, scaled by timeScale.
		/// </summary>
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>
	/// What the host set for the current frame; the frame clears the key and the touch at its end.
	/// </summary>
	public static class Input {
		public static int touchCount;
		public static Vector3 mousePosition;
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}
	}

	public static class Resources {
		/// <summary>
		/// Finds Resources/name.* beside the build; null for a missing name.
		/// </summary>
		public static T Load<T> (string path) where T : Object, new() {
			if (Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length == 0) {
				return null;
			}
			return new T { name = path };
		}

		public static Object Load (string path) {
			return Load<Texture2D>(path);
		}
	}

	/// <summary>
	/// Keeps ints by key in one plain file beside the build, a "key=value" line each, as Unity keeps
	/// them on the player's machine: read at first use, written whenever a value is set.
	/// </summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, int> values = Read();

		static Dictionary<string, int> Read () {
			Dictionary<string, int> read = new Dictionary<string, int>();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					int split = line.LastIndexOf('=');
					read[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
				}
			}
			return read;
		}

		static void Write () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
			Write();
		}

		public static int GetInt (string key) {
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey(key);
		}

		public static void DeleteAll () {
			values.Clear();
			Write();
		}
	}

	public static class Application {
		/// <summary>
		/// Set once the game asked to quit; the host ends then.
		/// </summary>
		public static bool hasQuit;

		public static void Quit () {
			hasQuit = true;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Social {
		/// <summary>
		/// The local user of the platform made active.
		/// </summary>
		public static LocalUser localUser;
	}

	/// <summary>
	/// The host's side: the scene's live objects, the running coroutines and the frame.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		/// <summary>
		/// Adds a scene's objects, then wakes and starts their MonoBehaviours, as loading a scene does.
		/// </summary>
		public static void Load (params GameObject[] objects) {
			scene.AddRange(objects);
			Call(objects, "Awake");
			Call(objects, "Start");
		}

		/// <summary>
		/// Destroys every object of the scene, as changing scene does.
		/// </summary>
		public static void Unload () {
			foreach (GameObject gameObject in scene.ToArray()) {
				Object.Destroy(gameObject);
			}
		}

		/// <summary>
		/// One frame: game time moves on, Update runs on the live behaviours, then the routines that
		/// are due. A routine of a destroyed object stops.
		/// </summary>
		public static void Frame () {
			Time.time += Time.deltaTime * Time.timeScale;
			Call(scene.FindAll(gameObject => gameObject.active).ToArray(), "Update");
			foreach (Routine routine in routines.ToArray()) {
				if (routine.resumeAt <= Time.time) {
					Resume(routine);
				}
			}
			Input.touchCount = 0;
			Input.keyDown = KeyCode.None;
		}

		internal static void Resume (Routine routine) {
			routines.Remove(routine);
			if (routine.owner != null && routine.body.MoveNext()) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
				routines.Add(routine);
			}
		}

		/// <summary>
		/// Unity calls these methods by name, private or not.
		/// </summary>
		internal static void Call (GameObject[] objects, string method) {
			foreach (GameObject gameObject in objects) {
				foreach (Component component in gameObject.components.ToArray()) {
					MethodInfo info = component is MonoBehaviour && component != null ?
						component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
					if (info != null) {
						info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					}
				}
			}
		}
	}
}
