// Stand-in for the Unity engine's player loop: the small host API with which a host program or a
// test lays out a scene, starts it, steps frames and feeds taps. Steps are simulated, so runs repeat.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static bool started;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// A new launch: an empty scene, time at 0, no input, full volume, PlayerPrefs read from file.
		public static void Reset(int width, int height, ScreenOrientation orientation, string prefsFile)
		{
			objects.Clear();
			behaviours.Clear();
			started = false;
			Screen.width = width;
			Screen.height = height;
			Screen.orientation = orientation;
			Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.down = Input.held = Input.up = false;
			Input.keyUp = KeyCode.None;
			Random.generator = new System.Random(0);
			AudioListener.volume = 1;
			PlayerPrefs.Open(prefsFile);
		}

		// Awake then OnEnable for every behaviour of every active object.
		public static void Start()
		{
			started = true;
			foreach (MonoBehaviour behaviour in behaviours.ToList())
				if (behaviour.gameObject.activeInHierarchy)
					Wake(behaviour);
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled)
				Send(behaviour, "OnEnable");
		}

		internal static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (method != null)
				method.Invoke(behaviour, null);
		}

		// One frame: Start for the behaviours not yet started, then Update in the order they were
		// added, for enabled behaviours of active objects; one-frame input is then cleared.
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			List<MonoBehaviour> running = behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
			foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in running)
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Send(behaviour, "Update");
			Input.down = Input.up = false;
			Input.keyUp = KeyCode.None;
		}

		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = Input.held = true;
		}

		public static void Release(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = false;
			Input.up = true;
		}

		public static void ReleaseKey(KeyCode key) { Input.keyUp = key; }
	}
}
