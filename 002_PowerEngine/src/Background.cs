/*
 * Declares Background, whose static Parallax method takes the background images as a GameObject
 * array.
 */
using UnityEngine;

namespace PowerEngine {
	public class Background
	{
		public static void Parallax(GameObject[] bgImages)
		{
			for (int i = 0; i < bgImages.Length; i++)
			{
				
			}

		}
	}
}
