/*
 * Declares Letterbox, internal to the assembly, with a static Show method that takes a flag.
 */
using UnityEngine;

namespace PowerEngine {
	class Letterbox
	{
		public static void Show(bool show)
		{
			
		}
	}
}
