/*
 * Declares an empty Battle class; the alias makes Random mean UnityEngine.Random here.
 */
using UnityEngine;
using Random = UnityEngine.Random;

namespace PowerEngine
{
	public class Battle
	{

	}
}
