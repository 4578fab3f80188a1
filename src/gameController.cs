/*
 * Sets up a four-player round. It spawns four player prefabs at fixed x positions, fills a static
 * cycle of four colours, picks the music's mixer group by colour and starts the first enemy wave.
 * moveIndex and unusedColour share the cursor indexColour, so colours are handed out in turn and
 * the one under the cursor is the spare. On a player death, changeColours has that player free its
 * colour, stores it as whitePlayer, has the other three get a colour, then sets the music to the
 * spare colour. The score is shown in the UI and copied into Info.current each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class gameController : MonoBehaviour {

	//colores que deben estar disponibles para todo el programa
	public enum colour {white, blue, green, red, yellow};

	//mirar los colores que ya han sido usados
	public static colour[] listColour;
	/// <summary>
	/// Both moveIndex and unusedColour index listColour with this value directly, so it must stay
	/// within 0 to 3.
	/// </summary>
	public int indexColour;

	//objetos que vamos a instanciar
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject enemyManager;
	private GameObject newPlayer1;
	private GameObject newPlayer2;
	private GameObject newPlayer3;
	private GameObject newPlayer4;
	public GameObject whitePlayer;

	//musical controller
	public AudioSource music;
	public AudioMixer audioMixer;
	public AudioMixerGroup audioLow;
	public AudioMixerGroup audioHigh;
	public AudioMixerGroup audioBand;
	public AudioMixerGroup audioFull;

	public int level;

	//score managament
	public Text scoreTextObject;
	public int score;
	public int enemyDeadPoints = 50;
	public int playerDeadPoints = -1000;

	void Start () {
		music = GetComponent<AudioSource>();
		//instanciamos los jugadores
		newPlayer1 = Instantiate(p1, new Vector3(-2f, 0f ,0f), Quaternion.identity);
		newPlayer1.name = "Player1";
		newPlayer2 = Instantiate(p2, new Vector3(-1f, 0f, 0f), Quaternion.identity);
		newPlayer2.name = "Player2";
		newPlayer3 = Instantiate(p3, new Vector3(1f, 0f, 0f), Quaternion.identity);
		newPlayer3.name = "Player3";
		newPlayer4 = Instantiate(p4, new Vector3(2f, 0f, 0f), Quaternion.identity);
		newPlayer4.name = "Player4";

		//establcemos los colores y los jugadores a estos
		Info.current.SetColor();
		// listColour is static, so each Start rebuilds it, and every instance shares it.
		listColour = new colour[4];
		listColour[0] = colour.blue;
		listColour[1] = colour.green;
		listColour[2] = colour.red;
		listColour[3] = colour.yellow;

		// Only the first unselected colour in the order yellow, green, red, blue sets the filter.
		// If all four are selected, the music keeps its current mixer group.
		if (!Info.current.yellowSelect) {
			playFilter (colour.yellow);
		} else if (!Info.current.greenSelect) {
			playFilter (colour.green);
		} else if (!Info.current.redSelect) {
			playFilter (colour.red);
		} else if (!Info.current.blueSelect) {
			playFilter (colour.blue);
		}
		initiateNewWave();
	}

	public void initiateNewWave() {
		enemyManager.GetComponent<EnemyManager>().startNewWave();
	}

	void Update () {
		// Copied every frame, so Info.current holds the latest score.
		Info.current.score = score;
	}

	//Se llama para marcar como usado un color
	public colour moveIndex() {
		// Returns the colour under the cursor and then moves the cursor, wrapping after 3. With
		// indexColour at 3 it returns yellow and resets to 0, which is blue.
		int usedIndex = indexColour;
		indexColour++;
		if(indexColour >= 4) {
			indexColour = 0;
		}
		return listColour[usedIndex];
	}

	//Se llama para conocer el color que queda sin usar
	public colour unusedColour() {
		return listColour[indexColour];
	}

	//se llama desde muerte de jugadores
	public void changeColours(string player) {
		switch(player) {
			case "Player1":
				newPlayer1.GetComponent<playerController>().freeColour();
				whitePlayer = newPlayer1;
				newPlayer2.GetComponent<playerController>().getColour();
				newPlayer3.GetComponent<playerController>().getColour();
				newPlayer4.GetComponent<playerController>().getColour();
				break;
			case "Player2":
				newPlayer2.GetComponent<playerController>().freeColour();
				whitePlayer = newPlayer2;
				newPlayer1.GetComponent<playerController>().getColour();
				newPlayer3.GetComponent<playerController>().getColour();
				newPlayer4.GetComponent<playerController>().getColour();
				break;
			case "Player3":
				newPlayer3.GetComponent<playerController>().freeColour();
				whitePlayer = newPlayer3;
				newPlayer1.GetComponent<playerController>().getColour();
				newPlayer2.GetComponent<playerController>().getColour();
				newPlayer4.GetComponent<playerController>().getColour();
				break;
			case "Player4":
				newPlayer4.GetComponent<playerController>().freeColour();
				whitePlayer = newPlayer4;
				newPlayer1.GetComponent<playerController>().getColour();
				newPlayer2.GetComponent<playerController>().getColour();
				newPlayer3.GetComponent<playerController>().getColour();
				break;
		}
		// A name other than Player1 to Player4 skips the switch, but the music still changes.
		playFilter (unusedColour ());
	}

	private void playFilter(colour colorin) {
		switch(colorin) {
			case colour.red:
				// white has no case here, so it leaves the mixer group as it is.
				music.outputAudioMixerGroup = audioLow;
				break;
			case colour.yellow:
				music.outputAudioMixerGroup = audioHigh;
				break;
			case colour.green:
				music.outputAudioMixerGroup = audioBand;
				break;
			case colour.blue:
				music.outputAudioMixerGroup = audioFull;
				break;
		}
	}

	public void updateScoreEnemyDie() {
		score += enemyDeadPoints;
		updateScoreTextUi ();
	}

	public void updateScorePlayerDie() {
		score += playerDeadPoints;
		// Stops at zero. A score of 300 plus -1000 becomes 0, not -700.
		if (score < 0) {
			score = 0;
		}
		updateScoreTextUi ();
	}

	private void updateScoreTextUi() {
		scoreTextObject.text = "Score: " + score;
	}
}
