/*
 * Adjusts Unity's main camera. Orthographic sets its orthographic size to half the screen height
 * in pixels for LandscapeLeft and Portrait, so a 1080-pixel screen gives 540. Perspective switches
 * off orthographic projection.
 */
using UnityEngine;

namespace PowerEngine {
	public class Camera
	{
		public static void Orthographic()
		{
			switch (Screen.orientation)
			{
			case ScreenOrientation.LandscapeLeft:
				UnityEngine.Camera.main.orthographicSize = Screen.height/2;
				break;
			case ScreenOrientation.Portrait:
				UnityEngine.Camera.main.orthographicSize = Screen.height/2;
				break;
			case ScreenOrientation.PortraitUpsideDown:
				break;
				
			}
		}
		
		public static void Perspective()
		{
			UnityEngine.Camera.main.orthographic = false;
		}
	}
}
