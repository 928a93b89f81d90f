// Stand-in for the Unity engine's static services: only the members this project calls. Host sets
// the time, the input and the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Input
	{
		internal static bool down, held, up;
		internal static KeyCode keyUp;
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return 0; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index", "touchCount is 0"); }
	}

	public static class Physics
	{
		// The nearest in z of the active objects with an enabled collider whose quad holds the point
		// and that lie ahead of the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 o = ray.origin;
			GameObject nearest = Host.objects
				.Where(g => g.activeInHierarchy && g.collider != null && g.collider.enabled)
				.Where(g => g.transform.position.z > o.z
					&& Math.Abs(g.transform.position.x - o.x) <= g.transform.localScale.x / 2
					&& Math.Abs(g.transform.position.y - o.y) <= g.transform.localScale.y / 2)
				.OrderBy(g => g.transform.position.z).FirstOrDefault();
			if (nearest == null) return false;
			hit.collider = nearest.collider;
			hit.distance = nearest.transform.position.z - o.z;
			hit.point = new Vector3(o.x, o.y, nearest.transform.position.z);
			return true;
		}
	}

	// Values live in memory; when the host names a file they are read from it at start and written
	// to it on each change.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open(string path)
		{
			values.Clear();
			file = path;
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return HasKey(key) ? (int)float.Parse(values[key], CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : 0; }
	}

	// .wav gives an AudioClip, .png a Texture2D, each named by its path without extension.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string wav = Path.Combine(folder, path + ".wav"), png = Path.Combine(folder, path + ".png");
			if (File.Exists(wav))
			{
				byte[] data = File.ReadAllBytes(wav);
				// Data bytes over the header's byte rate.
				return new AudioClip { name = path, length = (data.Length - 44) / (float)BitConverter.ToInt32(data, 28) };
			}
			if (File.Exists(png))
			{
				byte[] data = File.ReadAllBytes(png);
				// Width and height are big-endian in the IHDR chunk.
				return new Texture2D(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]) { name = path };
			}
			return null;
		}
	}

	// Seeded by the host, so runs and tests repeat exactly.
	public static class Random
	{
		internal static System.Random generator = new System.Random(0);
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		// Both ends included, as in Unity.
		public static float Range(float min, float max) { return min + (max - min) * generator.Next(0, 16777217) / 16777216f; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float value) { return (int)Math.Round(value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
