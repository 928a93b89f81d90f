/*
 * Holds shared constants: PI, gravity G as −9.81, and the upper and lower case vowels that
 * Utilities.IndefiniteArticle checks.
 */
using UnityEngine;

namespace PowerEngine
{
	public class Constant
	{
		// CONSTANT NUMBERS

		public const double PI = 3.14159265359;

		// GRAVITY
		public const double G = -9.81;

		// ARRAY OF VOWELS
		public static char[] vowels = new char[]{'a', 'e', 'i', 'o', 'u', 'A', 'E', 'I', 'O', 'U'};


	}
}
