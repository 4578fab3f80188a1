/*
 * Runs a color-pick screen for up to four players. Each frame it reads each player's A, B, X and Y
 * buttons, and a player who presses the button for a free color claims it. A claim marks the color
 * taken, tints that player's panel, records a numeric color code both here and on Info.current,
 * plays the color's sound and counts one more player. Once three players have claimed colors,
 * picking stops and a timer runs; after timeToWipe seconds the "game" scene is loaded. Start must
 * run before any claim, because every claim uses the sound fields it fills.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectPlayerController : MonoBehaviour {
	/// <summary>
	/// Each flag is set when the first player claims that color and is never cleared here, so a
	/// color can belong to at most one player.
	/// </summary>
	public bool redTaken;
	public bool greenTaken;
	public bool blueTaken;
	public bool yellowTaken;
	
	/// <summary>
	/// Once set, a player's flag stops their buttons from being read again, so a choice can't be
	/// changed.
	/// </summary>
	public bool player1Set;
	public bool player2Set;
	public bool player3Set;
	public bool player4Set;
	/// <summary>
	/// Each panel needs children named "Image", "Image (2)" and "PlayerName", holding Image, Image
	/// and Text components. A claim tints all three, and a missing child makes the lookup throw a
	/// NullReferenceException.
	/// </summary>
	public Image player1;
	public Image player2;
	public Image player3;
	public Image player4;
	
	/// <summary>
	/// Color codes as the claims write them: 1 blue, 2 green, 3 red, 4 yellow. The value stays at
	/// its default of 0 until that player claims.
	/// </summary>
	public int p1Color;
	public int p2Color;
	public int p3Color;
	public int p4Color;
	
	/// <summary>
	/// Counts claims. Several players can claim in one frame, so the count can jump past 3, for
	/// example from 2 to 4, and that still ends picking.
	/// </summary>
	int playersSet;
	public float timeToWipe;
	/// <summary>
	/// Seconds elapsed since picking ended, summed from frame times.
	/// </summary>
	float thistime;
	
	/// <summary>
	/// The four color sources are taken by position from this object's AudioSource components.
	/// </summary>
	AudioSource[] sounds;
	AudioSource sred;
	AudioSource syellow;
	AudioSource sgreen;
	AudioSource sblue;
	// Start is called before the first frame update
	void Start()
	{
		// The object needs at least four AudioSource components, in the order yellow, blue, red,
		// green. With fewer, the indexing throws and the later sound fields stay unset.
		sounds = GetComponents<AudioSource>();
		syellow = sounds[0];
		sblue = sounds[1];
		sred = sounds[2];
		sgreen = sounds[3];
	}

	// Update is called once per frame
	void Update()
	{
		// Picking runs only while fewer than three players have claimed, so once three have
		// picked, the remaining player's buttons are no longer read.
		if(playersSet < 3)
		{
			if(!player1Set)
			{
				// The else-if chain means that if one player presses several free colors in the
				// same frame, A wins over B, B over X and X over Y.
				if(Input.GetButtonDown("Ap1") && !greenTaken)
				{
					greenTaken = true;
					player1.transform.Find("Image").GetComponent<Image>().color = Color.green;
					player1.transform.Find("Image (2)").GetComponent<Image>().color = Color.green;
					player1.transform.Find("PlayerName").GetComponent<Text>().color = Color.green;
					player1Set = true;
					// Records the choice on the shared Info.current as well as in this object's
					// own field.
					Info.current.p1Color = 2;
					p1Color = 2;
					Info.current.greenSelect = true;
					// Clearing mute lets the color's clip be heard even if its source had been
					// muted.
					sgreen.Play();
					sgreen.mute = false;
					playersSet++;
				}
				else if(Input.GetButtonDown("Bp1") && !redTaken)
				{
					redTaken = true;
					player1.transform.Find("Image").GetComponent<Image>().color = Color.red;
					player1.transform.Find("Image (2)").GetComponent<Image>().color = Color.red;
					player1.transform.Find("PlayerName").GetComponent<Text>().color = Color.red;
					player1Set = true;
					Info.current.p1Color = 3;
					p1Color = 3;
					Info.current.redSelect = true;
					sred.Play();
					sred.mute = false;
					playersSet++;
				}
				else if(Input.GetButtonDown("Xp1") && !blueTaken)
				{
					blueTaken = true;
					player1.transform.Find("Image").GetComponent<Image>().color = Color.blue;
					player1.transform.Find("Image (2)").GetComponent<Image>().color = Color.blue;
					player1.transform.Find("PlayerName").GetComponent<Text>().color = Color.blue;
					player1Set = true;
					Info.current.p1Color = 1;
					p1Color = 1;
					Info.current.blueSelect = true;
					sblue.Play();
					sblue.mute = false;
					playersSet++;
				}
				else if(Input.GetButtonDown("Yp1") && !yellowTaken)
				{
					yellowTaken = true;
					player1.transform.Find("Image").GetComponent<Image>().color = Color.yellow;
					player1.transform.Find("Image (2)").GetComponent<Image>().color = Color.yellow;
					player1.transform.Find("PlayerName").GetComponent<Text>().color = Color.yellow;
					player1Set = true;
					Info.current.p1Color = 4;
					p1Color = 4;
					Info.current.yellowSelect = true;
					syellow.Play();
					syellow.mute = false;
					playersSet++;
				}
			}
			// Players are checked in order 1 to 4 within a frame, and each claim sets its taken
			// flag at once. So if two players press the same free color together, the
			// lower-numbered player gets it.
			if(!player2Set)
			{
			if(Input.GetButtonDown("Ap2") && !greenTaken)
			{
				greenTaken = true;
				player2.transform.Find("Image").GetComponent<Image>().color = Color.green;
				player2.transform.Find("Image (2)").GetComponent<Image>().color = Color.green;
				player2.transform.Find("PlayerName").GetComponent<Text>().color = Color.green;
				player2Set = true;
					Info.current.p2Color = 2;
					p2Color = 2;
					Info.current.greenSelect = true;
					sgreen.Play();
					sgreen.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Bp2") && !redTaken)
			{
				redTaken = true;
				player2.transform.Find("Image").GetComponent<Image>().color = Color.red;
				player2.transform.Find("Image (2)").GetComponent<Image>().color = Color.red;
				player2.transform.Find("PlayerName").GetComponent<Text>().color = Color.red;
				player2Set = true;
					Info.current.p2Color = 3;
					p2Color = 3;
					Info.current.redSelect = true;
					sred.Play();
					sred.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Xp2") && !blueTaken)
			{
				blueTaken = true;
				player2.transform.Find("Image").GetComponent<Image>().color = Color.blue;
				player2.transform.Find("Image (2)").GetComponent<Image>().color = Color.blue;
				player2.transform.Find("PlayerName").GetComponent<Text>().color = Color.blue;
				player2Set = true;
					Info.current.p2Color = 1;
					p2Color = 1;
					Info.current.blueSelect = true;
					sblue.Play();
					sblue.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Yp2") && !yellowTaken)
			{
				yellowTaken = true;
				player2.transform.Find("Image").GetComponent<Image>().color = Color.yellow;
				player2.transform.Find("Image (2)").GetComponent<Image>().color = Color.yellow;
				player2.transform.Find("PlayerName").GetComponent<Text>().color = Color.yellow;
				player2Set = true;
					Info.current.p2Color = 4;
					p2Color = 4;
					Info.current.yellowSelect = true;
					syellow.Play();
					syellow.mute = false;
				playersSet++;
			}
			}
			// Same claim steps as player 1, but using the p3 buttons, the player3 panel and the
			// p3Color fields.
			if(!player3Set)
			{
			if(Input.GetButtonDown("Ap3") && !greenTaken)
			{
				greenTaken = true;
				player3.transform.Find("Image").GetComponent<Image>().color = Color.green;
				player3.transform.Find("Image (2)").GetComponent<Image>().color = Color.green;
				player3.transform.Find("PlayerName").GetComponent<Text>().color = Color.green;
				player3Set = true;
					Info.current.p3Color = 2;
					p3Color = 2;
					Info.current.greenSelect = true;
					sgreen.Play();
					sgreen.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Bp3") && !redTaken)
			{
				redTaken = true;
				player3.transform.Find("Image").GetComponent<Image>().color = Color.red;
				player3.transform.Find("Image (2)").GetComponent<Image>().color = Color.red;
				player3.transform.Find("PlayerName").GetComponent<Text>().color = Color.red;
				player3Set = true;
					Info.current.p3Color = 3;
					p3Color = 3;
					Info.current.redSelect = true;
					sred.Play();
					sred.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Xp3") && !blueTaken)
			{
				blueTaken = true;
				player3.transform.Find("Image").GetComponent<Image>().color = Color.blue;
				player3.transform.Find("Image (2)").GetComponent<Image>().color = Color.blue;
				player3.transform.Find("PlayerName").GetComponent<Text>().color = Color.blue;
				player3Set = true;
					Info.current.p3Color = 1;
					p3Color = 1;
					Info.current.blueSelect = true;
					sblue.Play();
					sblue.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Yp3") && !yellowTaken)
			{
				yellowTaken = true;
				player3.transform.Find("Image").GetComponent<Image>().color = Color.yellow;
				player3.transform.Find("Image (2)").GetComponent<Image>().color = Color.yellow;
				player3.transform.Find("PlayerName").GetComponent<Text>().color = Color.yellow;
				player3Set = true;
					Info.current.p3Color = 4;
					p3Color = 4;
					Info.current.yellowSelect = true;
					syellow.Play();
					syellow.mute = false;
				playersSet++;
			}
			}
			// Player 4 is checked last in each frame, so on a same-frame tie for a color, player 4
			// always loses.
			if(!player4Set)
			{
			if(Input.GetButtonDown("Ap4") && !greenTaken)
			{
				greenTaken = true;
				player4.transform.Find("Image").GetComponent<Image>().color = Color.green;
				player4.transform.Find("Image (2)").GetComponent<Image>().color = Color.green;
				player4.transform.Find("PlayerName").GetComponent<Text>().color = Color.green;
				player4Set = true;
					Info.current.p4Color = 2;
					p4Color = 2;
					Info.current.greenSelect = true;
					sgreen.Play();
					sgreen.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Bp4") && !redTaken)
			{
				redTaken = true;
				player4.transform.Find("Image").GetComponent<Image>().color = Color.red;
				player4.transform.Find("Image (2)").GetComponent<Image>().color = Color.red;
				player4.transform.Find("PlayerName").GetComponent<Text>().color = Color.red;
				player4Set = true;
					Info.current.p4Color = 3;
					p4Color = 3;
					Info.current.redSelect = true;
					sred.Play();
					sred.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Xp4") && !blueTaken)
			{
				blueTaken = true;
				player4.transform.Find("Image").GetComponent<Image>().color = Color.blue;
				player4.transform.Find("Image (2)").GetComponent<Image>().color = Color.blue;
				player4.transform.Find("PlayerName").GetComponent<Text>().color = Color.blue;
				player4Set = true;
					Info.current.p4Color = 1;
					p4Color = 1;
					Info.current.blueSelect = true;
					sblue.Play();
					sblue.mute = false;
				playersSet++;
			}
			else if(Input.GetButtonDown("Yp4") && !yellowTaken)
			{
				yellowTaken = true;
				player4.transform.Find("Image").GetComponent<Image>().color = Color.yellow;
				player4.transform.Find("Image (2)").GetComponent<Image>().color = Color.yellow;
				player4.transform.Find("PlayerName").GetComponent<Text>().color = Color.yellow;
				player4Set = true;
					Info.current.p4Color = 4;
					p4Color = 4;
					Info.current.yellowSelect = true;
					syellow.Play();
					syellow.mute = false;
				playersSet++;
			}
			}
		}
		else
		{
			// This branch runs every frame after picking ends, so the message is logged once per
			// frame.
			Debug.Log("bong!!!!");
			thistime += Time.deltaTime;
			// For example, with timeToWipe of 2 at 60 frames per second, about 121 frames pass
			// before the load. The comparison is strict, so exactly 2 seconds is not yet enough.
			if(thistime > timeToWipe)
				SceneManager.LoadScene("game");
		}
	}
}
