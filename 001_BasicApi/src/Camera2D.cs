using UnityEngine;
using System;

public class Camera2D : MonoBehaviour {

    public static RaycastHit hit;		// Raycast hit
    public static RaycastHit2D hit2D;	// Raycast2D hit
	public Origin origin;				// Origem da camera
	public static Origin staticOrigin;
	public float depth;					// Profundidade da camera
	public static float staticDepth;
    public static float shakeTime;		// Tempo de Shake
    public static float shakeIndex;		// Índice do shake
    public static string aspectRatio;	// Proporcao da tela
    public static bool shake;
    public static Vector3 cameraPosition;	// Posicao da camera (Vector3)

    // Enumerador para orientar a origem da camera
    public enum Origin {Center, TopLeft, CenterLeft, BottomLeft, TopRight, CenterRight, BottomRight, MiddleTop, MiddleBottom};

	// Awake
	public static void Awake(){
		if(!Camera.main.orthographic) // Se a camera não é ortográfica, torna ela ortográfica
			Camera.main.orthographic = true;
			
		// Half the screen height rounded down to even, so one world unit is one pixel; for
		// example, height 1082 gives 541, then 540.
		Camera.main.orthographicSize = Screen.height/2 - Screen.height/2 % 2; // Tamanho ortográfico da camera
		Camera.main.nearClipPlane = 0;	// Recorte da camera
		Camera.main.farClipPlane = Screen.height*2;
		// Inicializa as variaveis
		shake = false;
		shakeTime = 0;
		// Shake range grows with the screen; for example, height 1080 gives 27 pixels each way.
		shakeIndex = Screen.height / 40;
		cameraPosition = Camera.main.transform.position;
	}
	
	// OnEnable
	void OnEnable(){
        // The camera is kept at negative z, looking toward the scene.
        if(depth > 0) // Se a profundidade for positiva, passa a ser negativa
            depth *= -1;

		staticDepth = depth;
		staticOrigin = origin;
        GetCameraPosition();
    }
	
	// Método para definir a posição da camera de acordo com parâmetros
	public static Vector3 GetCameraPosition(){
		// Re-applies the screen-based settings every time the position is computed.
		Awake();

		// Moves the camera so the chosen corner or edge of the screen sits on world origin; for
		// example, TopLeft on 1920x1080 gives (960, -540).
		switch(staticOrigin){
		case Origin.Center:
			Camera.main.transform.position = new Vector3(0, 0, staticDepth);
			break;
		case Origin.TopLeft:
			Camera.main.transform.position = new Vector3(Screen.width/2, Screen.height/-2, staticDepth);
			break;
		case Origin.CenterLeft:
			Camera.main.transform.position = new Vector3(Screen.width/2, 0, staticDepth);
			break;
		case Origin.BottomLeft:
			Camera.main.transform.position = new Vector3(Screen.width/2, Screen.height/2, staticDepth);
			break;
		case Origin.TopRight:
			Camera.main.transform.position = new Vector3(Screen.width/-2, Screen.height/-2, staticDepth);
			break;
		case Origin.CenterRight:
			Camera.main.transform.position = new Vector3(Screen.width/-2, 0, staticDepth);
			break;
		case Origin.BottomRight:
			Camera.main.transform.position = new Vector3(Screen.width/-2, Screen.height/2, staticDepth);
			break;
		case Origin.MiddleTop:
			Camera.main.transform.position = new Vector3(0, Screen.height/-2, staticDepth);
			break;
		case Origin.MiddleBottom:
			Camera.main.transform.position = new Vector3(0, Screen.height/2, staticDepth);
			break;
		}
		// Awake took the position from before the move; the shake returns the camera here.
		return cameraPosition = Camera.main.transform.position;
	}

    // Update
    void Update(){
        if(shake) // Se o shake for true
            Shake();
    }

    // Efetua o shake na tela
    public static void Shake(){
        if(!Pause.isPaused)
        {
            if(shake){
                // The shake lasts half a second, then the camera returns to cameraPosition and the
                // shake state resets.
                shakeTime += Time.deltaTime;
                if(shakeTime < 0.5f)
                    Camera.main.transform.position = new Vector3(cameraPosition.x + UnityEngine.Random.Range(shakeIndex*-1, shakeIndex), cameraPosition.y + UnityEngine.Random.Range(shakeIndex*-1, shakeIndex), cameraPosition.z);
                else{
                    Camera.main.transform.position = cameraPosition;
                    shakeTime = 0;
                    shake = false;
                }
            }
        }else{
            // While paused, any leftover shake offset is removed.
            if(Camera.main.transform.position != cameraPosition)
                Camera.main.transform.position = cameraPosition;
        }

    }
}
