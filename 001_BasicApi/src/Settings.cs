/*
 * Static sound, volume and language settings, shared across scripts without an instance.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public static bool sound;
	public static float volume;
	public static Localisation.Language language;
}
