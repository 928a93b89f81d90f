using UnityEngine;

public class Assets : MonoBehaviour {

    public static AudioClip explosion;	// Atribui audioclip para explosao
    public static AudioClip screenChange;	// Atribui audioclip para troca de tela
    public static AudioClip[] click;		// Atribui audioclip array para os cliques
    public static AudioClip[] hit;		// Atribui audioclip array para as batidas do circulo

	/// <summary>
	/// Loaded in Awake so Start methods elsewhere can use them; a missing resource leaves null.
	/// </summary>
	void Awake(){
		explosion = Resources.Load("[Audio]/Explosion") as AudioClip;
		screenChange = Resources.Load("[Audio]/ScreenChange") as AudioClip;
		// Inicializa os audioclips
		click = new AudioClip[3];
		click[0] = Resources.Load("[Audio]/Click1") as AudioClip;
		click[1] = Resources.Load("[Audio]/Click2") as AudioClip;
		click[2] = Resources.Load("[Audio]/Click3") as AudioClip;
		hit = new AudioClip[2];
		hit[0] = Resources.Load("[Audio]/Hit1") as AudioClip;
		hit[1] = Resources.Load("[Audio]/Hit2") as AudioClip;
	}
}
