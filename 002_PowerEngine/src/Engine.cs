/*
 * Reports the engine name and version and a fixed update check. GetVersion yields "PowerEngine
 * 0.1" and Update always returns 1. CheckUpdate compares 0.1 with a fixed 2, so it returns true.
 */
using UnityEngine;

namespace PowerEngine {
	public class Engine
	{
		// Current Version
		static float Version()
		{
			return 0.1f;
		}
	
		// Name And Engine Version
		public static string GetVersion()
		{
			return "PowerEngine " + Version();
		}

		// Check if there's a new update
		public static int Update()
		{
			return 1;
		}
	
		public static bool CheckUpdate()
		{
			float selfVersion = Version();// current version
			float newVersion = 2; // new version

			if (selfVersion < newVersion)return true;
				
			return false;
		}
		
	}
}
