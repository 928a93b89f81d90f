using UnityEngine;


public class Circle : MonoBehaviour {

	float alpha;			// Alpha
    public static float size;			// Tamanho do círculo
	public static AudioSource audioSource;		// Audio source

	// Start
	void Start () {
		alpha = 1;
		// size is static, so every Circle reads and shrinks one shared value.
		size = Spawner.size;
		transform.localScale = new Vector3(size, size, 1);
		// Hidden and untappable until gameplay starts; Update turns them on.
		renderer.enabled = false;
		collider.enabled = false;
        audioSource = gameObject.GetComponent("AudioSource") as AudioSource;
        audioSource.clip = Assets.explosion;
		Spawner.Respawn(gameObject);  // Reposiciona o círculo
	}

	// Update
	void Update(){
		if(PlayerController.start){ // Se o player já iniciou o gameplay
			if(!PlayerController.gameOver){ // Se o mesmo ainda não adquiriu game over
				if(!Pause.isPaused){ // Se o jogo não estiver pausado
					// Ativa o renderer e o collider
					if(!renderer.enabled)
						renderer.enabled = true;
					if(!collider.enabled)
						collider.enabled = true;
					// Movimentação normal do círculo
					if(size > 0){
						// Shrinks by half the spawn size per second times difficulty; at
						// difficulty 1 a circle vanishes in 2 seconds.
						size -= (Spawner.size/2) * Spawner.timeDifficulty * Time.deltaTime;
						transform.localScale = new Vector3(size, size, 1);
					}else{
						// The circle ran out: shake the screen, restore its size, lose a life and
						// play the explosion.
						Camera2D.shake = true;
						size = Spawner.size;
						PlayerController.lifes--; // Remove uma vida
						audioSource.PlayOneShot(audioSource.clip); // Toca o som da explosão
						// Se as vidas do player chegaram a 0, ou seja, game over
						if(PlayerController.lifes <= 0){
							renderer.enabled = false;
							collider.enabled = false;
							Statistics.gameOvers++; // Incrementa o número de games overs
							PlayerPrefs.SetInt("GameOvers", Statistics.gameOvers); // Salva o número de games overs
							if(PlayerController.score > Statistics.highScore){ // Se o player atingiu um highscore...
								Statistics.highScore = PlayerController.score; // Atualiza o highscore
								PlayerPrefs.SetInt("HighScore", Statistics.highScore); // Salva o highscore
							}
							// Achievements!
							Achievements.Increment("ACHIEVEMENT_ID_1", 1);
							Achievements.Increment("ACHIEVEMENT_ID_2", 1);
							if(PlayerController.score >= 10000)
								Achievements.Unlock("ACHIEVEMENT_ID_3");
							// Dessa maneira somente quando for realmente game over
							// no jogo, ou seja a ultima vez que a tela Game Over aparecer o Leaderboard aparece também
							if(PlayerController.score == 0)
								Achievements.Unlock("ACHIEVEMENT_ID_4");
							else if(PlayerController.score > 0)
								PlayerController.showLeaderboard = true;
							// FirstTime is written once, on the first game over.
							if(!Statistics.playedAlready){
								Statistics.playedAlready = true;
								PowerEngine.PlayerPreferences.SetBool("FirstTime", Statistics.playedAlready);
							}
						}else{
							// Still alive, so the same circle is moved and reused.
							Spawner.Respawn(gameObject);
						}
					}
				}else{ // Se o jogo estiver pausado
					// The fade uses real elapsed time from GameTime, so it runs whatever
					// Time.timeScale is.
					if(Pause.exit){ // Se player está saindo do jogo
						// Efetua uma transição
						if(alpha > 0){
							alpha -= GameTime.deltaTime;
							renderer.material.color = new Color(1,1,1,alpha);
						}
						else{
							renderer.enabled = false;
							collider.enabled = false;
						}
					}
					// se não está saindo... fica parado na posição
				}
			}else{ // Se player já adquiriu game over
			}
		}else{ 	// Se o player NÃO iniciou o gameplay
			// Desabilita o renderer e o collider
			if(renderer.enabled)
				renderer.enabled = false;
			if(collider.enabled)
				collider.enabled = false;
			// Se o tamanho estiver diferente do padrão, recupera-o
			if(size != Spawner.size){
				size = Spawner.size;
				transform.localScale = new Vector3(Spawner.size, Spawner.size, 1);
			}
		}
	}
}
