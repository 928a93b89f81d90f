/*
 * Declares Physics with a static Gravity method that takes no arguments and returns nothing.
 */
using UnityEngine;

namespace PowerEngine {
	public class Physics
	{
		public static void Gravity()
		{

		}
	}
}
