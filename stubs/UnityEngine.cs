// stand-in for the Unity engine, which can't run here: only the members that the scripts call,
// and Engine.Frame for the engine's frame loop
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class GameObject : Object {
		// the loaded level's objects
		internal static List<GameObject> level = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			level.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find (string name) {
			return level.Find(g => g.name == name);
		}

		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call(c, methodName, value);
			// This throws when no component has the method, whereas Unity's SendMessage, with its
			// default options, logs an error instead.
			if (!received) throw new MissingMethodException(name, methodName);
		}

		// every component of type T in the loaded level
		internal static List<T> All<T> () where T : Component {
			List<T> all = new List<T>();
			foreach (GameObject g in level.ToArray())
				foreach (Component c in g.components)
					if (c is T) all.Add((T)c);
			return all;
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1), eulerAngles, forward = new Vector3(0, 0, 1);
		// objects have no parents here, so local and world position are one
		public Vector3 localPosition { get { return position; } set { position = value; } }
		/// <summary>
		/// The angles are added as they stand, with no wrapping, whereas Unity composes the
		/// rotation and reports eulerAngles between 0 and 360.
		/// </summary>
		public void Rotate (Vector3 euler) { eulerAngles += euler; }
		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			// Only forward changes here, whereas Unity's LookAt turns the whole rotation,
			// eulerAngles included.
			forward = d * (1 / d.magnitude);
		}
	}

	public static class Engine {
		// one frame: Start once, then Update on every behaviour, then the agents move
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			List<MonoBehaviour> behaviours = GameObject.All<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours) Call(b, "Update");
			foreach (NavMeshAgent a in GameObject.All<NavMeshAgent>()) {
				if (a.destination == null) continue;
				Vector3 to = a.destination.Value - a.transform.position;
				float step = Math.Min(a.speed * deltaTime, to.magnitude);
				// Agents go straight at full speed toward the destination, with none of the
				// navmesh pathing or acceleration of Unity's agents.
				if (step > 0) a.transform.position += to * (step / to.magnitude);
			}
		}

		// calls the method, public or private; false when the component has none
		internal static bool Call (Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, args);
			return m != null;
		}
	}

	public static class Time {
		public static float timeSinceLevelLoad, deltaTime;
	}

	public static class Mathf {
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel (int index) {
			GameObject.level.Clear();
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
		}
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed here, whereas Unity reports the real screen.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum KeyCode { Escape }

	public static class Input {
		// the keys pressed down this frame
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
	}

	public class WheelCollider : Component {
		public float rpm;
	}

	public class Texture : Object {}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		Material[] shared = new Material[0], instances;
		// reading materials instantiates them once, named "NAME (Instance)"
		public Material[] materials {
			get { return instances ?? (instances = Array.ConvertAll(shared, m => new Material { name = m.name + " (Instance)", mainTexture = m.mainTexture })); }
			set { shared = value; instances = null; }
		}
	}

	public static class Resources {
		// one Texture per file under Resources/path, named after the file, in name order
		public static Object[] LoadAll (string path) {
			string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path));
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, f => (Object)new Texture { name = Path.GetFileNameWithoutExtension(f) });
		}
	}

	public class NavMeshAgent : Component {
		public float speed;
		internal Vector3? destination;
		public void SetDestination (Vector3 target) { destination = target; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component {
		public string text;
	}
}
