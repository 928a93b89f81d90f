// Stand-in for the Unity engine's objects and components: only the members this project calls,
// behaving as Unity does where the game depends on it. Host (Host.cs) runs the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Clones the object and its components; for a component, returns the clone's matching one.
		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = source.transform.position;
			clone.transform.localScale = source.transform.localScale;
			// Unlike Unity, which also clones the child objects, only this object's own components
			// are copied. The Transform at index 0 is skipped because the constructor already made
			// one, and the rotation is not carried over, while Unity copies rotation too.
			foreach (Component part in source.components.Skip(1))
			{
				Component copy = (Component)part.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				clone.Attach(copy);
			}
			clone.SetActive(source.activeSelf);
			return component == null ? clone : clone.components[source.components.IndexOf(component)];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool CompareTag(string value) { return tag == value; }

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T { gameObject = this });
		}

		internal Component Attach(Component component)
		{
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Host.behaviours.Add(behaviour);
				if (Host.started && activeInHierarchy)
					Host.Wake(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		// An object that starts inactive gets Awake and OnEnable when first activated.
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!Host.started || wasActive == activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in Host.behaviours.Where(b => b.transform.IsChildOf(transform)).ToList())
			{
				if (value)
					Host.Wake(behaviour);
				else if (behaviour.enabled && behaviour.awoken)
					Host.Send(behaviour, "OnDisable");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if (behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
					Host.Send(behaviour, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Debug.Log(message); }
	}

	// Position is the parent's position plus localPosition; rotation and the parent's scale are ignored.
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// As in Unity, re-parenting keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}

		public bool IsChildOf(Transform other)
		{
			for (Transform t = this; t != null; t = t.parentTransform)
				if (t == other) return true;
			return false;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float nearClipPlane;
		public float farClipPlane;

		public static Camera main
		{
			get
			{
				// Unity also requires the Camera component to be enabled, but this stub checks
				// only the tag, the active state and that a Camera exists.
				GameObject camera = Host.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			// This always projects as an orthographic camera looking along +z, whatever
			// orthographic and the rotation hold, while Unity casts a perspective ray when
			// orthographic is false.
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 origin = transform.position;
			return new Ray(new Vector3(origin.x + (point.x - Screen.width / 2) * unit, origin.y + (point.y - Screen.height / 2) * unit, origin.z), new Vector3(0, 0, 1));
		}

		// The screen pixel that shows a world point, for a host that reports what can be tapped.
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 origin = transform.position;
			return new Vector3((point.x - origin.x) / unit + Screen.width / 2, (point.y - origin.y) / unit + Screen.height / 2, point.z - origin.z);
		}
	}

	// Keeps what it played, so a run can show it; a clip plays for its length in real time.
	public class AudioSource : Behaviour
	{
		AudioClip current;
		float playedAt;
		public bool playOnAwake;
		public readonly List<AudioClip> played = new List<AudioClip>();

		// As in Unity, giving a playing source another clip stops it.
		public AudioClip clip
		{
			get { return current; }
			set { if (value != current) playedAt = float.NegativeInfinity; current = value; }
		}

		public bool isPlaying { get { return current != null && Time.realtimeSinceStartup - playedAt < current.length; } }

		public void Play()
		{
			playedAt = Time.realtimeSinceStartup;
			played.Add(current);
		}

		public void PlayOneShot(AudioClip sound) { played.Add(sound); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public Color startColor = Color.white;
		public float startSpeed;
		public float startSize;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// The body is empty here, while Unity removes the live particles.
		/// </summary>
		public void Clear() { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component, unlike Unity.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
