/*
 * Stores and reads values in Unity's PlayerPrefs beyond its built-in int, float and string types.
 * Bools are stored as the ints 1 and 0, and Vector2, Vector3 and Quaternion values as one float
 * per component. Keys are built from a type prefix, the name and the axis, so SetVector3("spawn",
 * v) writes Vector3_spawn_X, _Y and _Z, and a Vector2 or Quaternion saved under the same name does
 * not collide with it.
 */
using UnityEngine ;

namespace PowerEngine {
	public class PlayerPreferences
	{
		public static void SetBool(string name, bool value)
		{
			PlayerPrefs.SetInt(name, value ? 1 : 0);
		}

		public static bool GetBool(string name, bool value = false)
		{
			if (!PlayerPrefs.HasKey(name))
			{
				return value;
			}
			// Only a stored 1 reads as true; any other int saved under this key reads as false.
			return PlayerPrefs.GetInt(name) == 1;
		}

		public static void SetVector3(string name, Vector3 value)
		{
			PlayerPrefs.SetFloat("Vector3_" + name + "_X", value.x);
			PlayerPrefs.SetFloat("Vector3_" + name + "_Y", value.y);
			PlayerPrefs.SetFloat("Vector3_" + name + "_Z", value.z);
		}

		public static Vector3 GetVector3(string name)
		{
			// A missing key reads as 0, so a name that was never saved returns Vector3.zero;
			// GetVector2 behaves the same way.
			float x = PlayerPrefs.GetFloat("Vector3_" + name + "_X");
			float y = PlayerPrefs.GetFloat("Vector3_" + name + "_Y");
			float z = PlayerPrefs.GetFloat("Vector3_" + name + "_Z");
			
			return new Vector3(x, y, z);
		}

		public static void SetVector2(string name, Vector2 value)
		{
			PlayerPrefs.SetFloat("Vector2_" + name + "_X", value.x);
			PlayerPrefs.SetFloat("Vector2_" + name + "_Y", value.y);
		}

		public static Vector2 GetVector2(string name)
		{
			float x = PlayerPrefs.GetFloat("Vector2_" + name + "_X");
			float y = PlayerPrefs.GetFloat("Vector2_" + name + "_Y");

			return new Vector2(x, y);
		}

		public static void SetQuaternion(string name, Quaternion value)
		{
			PlayerPrefs.SetFloat("Quaternion_" + name + "_X", value.x);
			PlayerPrefs.SetFloat("Quaternion_" + name + "_Y", value.y);

			PlayerPrefs.SetFloat("Quaternion_" + name + "_Z", value.z);
			PlayerPrefs.SetFloat("Quaternion_" + name + "_W", value.w);
		}

		public static Quaternion GetQuaternion(string name)
		{
			// A name that was never saved yields (0, 0, 0, 0), which is not the identity rotation.
			float x = PlayerPrefs.GetFloat("Quaternion_" + name + "_X");
			float y = PlayerPrefs.GetFloat("Quaternion_" + name + "_Y");

			float z = PlayerPrefs.GetFloat("Quaternion_" + name + "_Z");
			float w = PlayerPrefs.GetFloat("Quaternion_" + name + "_W");

			return new Quaternion(x, y, z, w);
		}
	}
}
