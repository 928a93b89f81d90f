/*
 * Declares FPS in the PowerEngine namespace as a class with no members.
 */
using UnityEngine;

namespace PowerEngine {
	public class FPS
	{
	
	}
}
