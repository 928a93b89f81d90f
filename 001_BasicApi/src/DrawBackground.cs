using UnityEngine;

public class DrawBackground : MonoBehaviour {

	// Parâmetros do texture
    public HorizontalAnchor horizontal;
    public VerticalAnchor vertical;
	public ImageDimension imageDimension;
	public float depth;
	// Dados cacheados
	private float height;
	private float width;
	private float heightScale;
	private float horizontalPos;
	private float verticalPos;
	private Vector3 cameraPosition;
	// Enumeradores
    public enum HorizontalAnchor { Left, Right, Middle }
    public enum VerticalAnchor { Top, Center, Bottom }
	public enum ImageDimension { Original, FitToScreen, PixelPerfect }

	// Awake
	void Awake(){
		// Atribui as variaveis de posicao e tamanho
        Camera2D.Awake();
        // Horizontal anchors below are offset from this camera x.
        cameraPosition = Camera2D.GetCameraPosition();
		switch(imageDimension){
		case ImageDimension.Original: // Tamanho original
			// Scales the texture so its height fills the screen and keeps its aspect; for example,
			// 512x256 on a 1080-high screen gives 2160x1080.
			heightScale = (float)Screen.height / gameObject.renderer.material.mainTexture.height;
			height = gameObject.renderer.material.mainTexture.height * heightScale;
			width = gameObject.renderer.material.mainTexture.width * heightScale;
			break;
		case ImageDimension.FitToScreen: // Tamanho igual ao da tela
			height = Screen.height;
			width = Screen.width;
			break;
		case ImageDimension.PixelPerfect: // Proporção 16:9 de acordo com a altura da tela
			height = Screen.height;
			// Width is height times 16/9; for example, 1080 gives 1920.
			width = height * (16.0f/9.0f);
			break;
		}
		// Atribui a anchor de acordo com os parâmetros
		switch(horizontal){
		case HorizontalAnchor.Left:
			// Lines the image edge up with the screen edge; for example, camera x 0, screen width
			// 1920 and image width 2160 give 0 - 960 + 1080 = 120.
			horizontalPos = cameraPosition.x - Screen.width/2 + width/2;
			break;
		case HorizontalAnchor.Right:
			horizontalPos = cameraPosition.x + Screen.width/2 - width/2;
			break;
		case HorizontalAnchor.Middle:
			horizontalPos = cameraPosition.x;
			break;
		default:
            Debug.Log("ERROR: The selected anchor for " + gameObject.name + " is not a horizontal anchor.");
			break;
		}
		switch(vertical){
		case VerticalAnchor.Top:
			// Vertical positions are offset from the camera y, as the horizontal ones from its x.
			verticalPos = cameraPosition.y + Screen.height/2 - height/2;
			break;
        case VerticalAnchor.Bottom:
			verticalPos = cameraPosition.y + Screen.height/-2 + height/2;
			break;
		case VerticalAnchor.Center:
            verticalPos = cameraPosition.y;
			break;
		default:
            Debug.Log("ERROR: The selected anchor for " + gameObject.name + " is not a vertical anchor.");
			break;
		}
		// Cria o game object com a escala, posição e profundidade atribuídas na parte acima
		transform.position = new Vector3(horizontalPos, verticalPos, depth);
		// Scale is in pixels, matching the camera's one-pixel-per-unit size.
		transform.localScale = new Vector3(width, height, 1);
	}
}
