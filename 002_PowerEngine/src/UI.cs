/*
 * Declares UI helpers for toast messages, check boxes, radio buttons and text areas; only CheckBox
 * reads input, through the left mouse button.
 */
using UnityEngine; // Base Engine


namespace PowerEngine {
	public class UI
	{
		public class Toast
		{
			public static void Show()
			{
				
			}
		}

		public static bool[] CheckBox<T>(T[] values)
		{
			bool[] booleans = new bool[values.Length];
			int i = 0;
			foreach (T value in values)
			{
				
			}
			for (i = 0; i < values.Length; i++)
			{
				// The array is new on each call, so while the left button is held every entry
				// flips to true, and otherwise every entry stays false.
				if (Input.GetMouseButton(0))
				{
					booleans[i] = !booleans[i];
				}
			}
			return booleans;
		}
		
		public static bool[] RadioButton<T>(T[] values)
		{
			bool[] booleans = new bool[values.Length];
			foreach (T value in values)
			{
				
			}
			
			// Returns one false entry per value.
			return booleans;
		}
		
		public static void TextArea(int width, int height)
		{
			
		}
	}
}
