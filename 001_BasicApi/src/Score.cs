/*
 * Draws two ten-slot digit boards, the current score and the stored best, from an 8-by-2 cell
 * sprite sheet by shifting each slot's texture offset. Update drives a fade state from the static
 * flags of PlayerController, Pause and the reset and exit flags set elsewhere. While a round runs,
 * the current score is redrawn each unpaused frame. Reset clears both boards to transparent and
 * redraws them from the saved high score. The static digits array is shared by UpdateScore and
 * GetDigits, so Start must allocate it before any redraw.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public GameObject[] go_Digits;
	public GameObject[] hs_Digits;
	private Vector2[] number;
	private Vector2 nullNumber;
	public static int[] digits;
	private float alpha;
	private Color color;
	private bool setReset;
	public static bool reset;
	public static bool exit;

	void Awake() {
		// Texture offsets for digits 0 to 9: 0 to 7 fill the top row, 8 and 9 start the bottom
		// row.
		number = new Vector2[10];
		number[0] = new Vector2(0.0f, 0.5f);
		number[1] = new Vector2(0.125f, 0.5f);
		number[2] = new Vector2(0.25f, 0.5f);
		number[3] = new Vector2(0.375f, 0.5f);
		number[4] = new Vector2(0.5f, 0.5f);
		number[5] = new Vector2(0.625f, 0.5f);
		number[6] = new Vector2(0.75f, 0.5f);
		number[7] = new Vector2(0.875f, 0.5f);
		number[8] = new Vector2(0.0f, 0.0f);
		number[9] = new Vector2(0.125f, 0.0f);

		// The cell shown in place of a leading zero.
		nullNumber = new Vector2(0.75f, 0.0f);

		alpha = 0.0f;
		color = new Color(1, 1, 1, alpha);
		setReset = false;
		reset = false;
		exit = false;
	}

	void Start () {
		// Start allocates this, so any digit board needs at least ten slots.
		digits = new int[10];

		for(int i = 0; i < digits.Length; i++) {
			go_Digits[i].renderer.material.mainTextureScale = new Vector2(0.125f, 0.5f);
			hs_Digits[i].renderer.material.mainTextureScale = new Vector2(0.125f, 0.5f);
		}

		// The highScore setter ignores values outside 0 to 99999, so an out-of-range stored value
		// leaves the previous one in place.
		Statistics.highScore = PlayerPrefs.GetInt("HighScore");
		UpdateScore(Statistics.highScore, hs_Digits);
		UpdateScore(0, go_Digits);

		// On a first launch the best board is drawn fully transparent and is left out of the
		// fade-in below.
		if(!Statistics.playedAlready) {
			for(int i = 0; i < digits.Length; i++) {
				hs_Digits[i].renderer.material.color = color;
			}
		}
	}
	
	void Update () {
		if(PlayerController.isPlaying) {
			if(!PlayerController.start) {
				// Before a round starts, the digits fade in over about one second, since alpha
				// gains Time.deltaTime each frame.
				if(reset || exit) {
					Reset();
				}

				if(alpha < 1.0f) {
					alpha += Time.deltaTime;
					color = new Color(1, 1, 1, alpha);

					for(int i = 0; i < digits.Length; i++) {
						go_Digits[i].renderer.material.color = color;

						if(Statistics.playedAlready) {
							hs_Digits[i].renderer.material.color = color;
						}
					}
				}
				else {
					alpha = 1.0f;
				}
			}
			else {
				if(!PlayerController.gameOver) {
					if(!Pause.isPaused) {
						UpdateScore(PlayerController.score, go_Digits);
					}
				}
				else {
					// Marks that a round ended, so that leaving play later still calls Reset.
					if(!setReset) {
						setReset = true;
					}

					if(reset) {
						if(alpha > 0.0f) {
							alpha -= GameTime.deltaTime;
							color = new Color(1, 1, 1, alpha);

							// Only the current score fades: the best board may not have been shown
							// this round.
							for(int i = 0; i < digits.Length; i++) {
								go_Digits[i].renderer.material.color = color;
							}
						}
						else {
							Reset();
						}
					}

					if(exit) {
						if(alpha > 0.0f) {
							alpha -= GameTime.deltaTime;
							color = new Color(1, 1, 1, alpha);

							for(int i = 0; i < digits.Length; i++) {
								go_Digits[i].renderer.material.color = color;
								hs_Digits[i].renderer.material.color = color;
							}
						}
						else {
							Reset();
						}
					}
				}
			}
		}
		else {
			// Play stopped after a game over without a reset or exit fade finishing, so the boards
			// are cleared here.
			if(setReset) {
				Reset();
			}
		}

		if(Pause.exit) {
			Reset();
		}
	}

	/// <summary>
	/// Both boards become transparent, because UpdateScore applies the current color, which is now
	/// zero alpha.
	/// </summary>
	void Reset() {
		alpha = 0.0f;
		color = new Color(1, 1, 1, alpha);

		for(int i = 0; i < digits.Length; i++) {
			go_Digits[i].renderer.material.color = color;
			hs_Digits[i].renderer.material.color = color;
		}

		setReset = false;
		reset = false;
		exit = false;

		Statistics.highScore = PlayerPrefs.GetInt("HighScore");
		UpdateScore(Statistics.highScore, hs_Digits);
		UpdateScore(0, go_Digits);
	}

	/// <summary>
	/// Scans from the most significant slot (index 9) down. Leading zeros keep their slot and show
	/// the null cell, and the first nonzero digit moves to the leftmost slot's x, so the number is
	/// left-aligned. For 42, slot 1 (digit 4) moves to digitsX[9] and slot 0 (digit 2) moves to
	/// digitsX[8]. Each target index is at least i, so its x was read earlier in this pass.
	/// </summary>
	void UpdateScore(int value, GameObject[] board) {
		int j = 1;
		bool firstDigitShown = false;
		float[] digitsX = new float[digits.Length];

		digits = GetDigits(value);

		for(int i = digits.Length - 1; i >= 0; i--) {
			digitsX[i] = board[i].transform.localPosition.x;
			board[i].renderer.material.color = color;

			if(!firstDigitShown) {
				if(digits[i] == 0) {
					if(i != 0) {
						board[i].renderer.material.SetTextureOffset("_MainTex", nullNumber);
					}
					else {
						board[i].renderer.material.SetTextureOffset("_MainTex", number[digits[i]]);
						board[i].transform.localPosition = new Vector3(digitsX[(digits.Length - j)], board[i].transform.localPosition.y, board[i].transform.localPosition.z);
					}
				}
				else {
					board[i].renderer.material.SetTextureOffset("_MainTex", number[digits[i]]);
					board[i].transform.localPosition = new Vector3(digitsX[(digits.Length - j)], board[i].transform.localPosition.y, board[i].transform.localPosition.z);
					j ++;
					firstDigitShown = true;
				}
			}
			else {
				board[i].renderer.material.SetTextureOffset("_MainTex", number[digits[i]]);
				board[i].transform.localPosition = new Vector3(digitsX[(digits.Length - j)], board[i].transform.localPosition.y, board[i].transform.localPosition.z);
				j ++;
			}
		}
	}

	int[] GetDigits(int number) {
		// No modulo here; an int divided by 1000000000 is at most 2, so this stays a single digit.
		digits[9] = number / 1000000000;
		digits[8] = (number / 100000000) % 10;
		digits[7] = (number / 10000000) % 10;
		digits[6] = (number / 1000000) % 10;
		digits[5] = (number / 100000) % 10;
		digits[4] = (number / 10000) % 10;
		digits[3] = (number / 1000) % 10;
		digits[2] = (number / 100) % 10;
		digits[1] = (number % 100) / 10;
		digits[0] = number % 10;

		return digits;
	}
}
