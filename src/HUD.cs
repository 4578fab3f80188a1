/*
 * Shows one player's health and colour: Start finds the object named Player plus the player
 * number, for example Player2 when player is 2, along with the slider, its fill image and the
 * portrait; each frame the slider takes the player's health and both images are tinted to the
 * player's colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour {

    public int player;

    private playerController playerControl;
    private Slider slide;
    private Image fill;
    private Image portrait;

	// Use this for initialization
	void Start () {

        playerControl = GameObject.Find("Player" + player.ToString()).GetComponent<playerController>();
        slide = transform.Find("Slider").GetComponent<Slider>();
        fill = transform.Find("Slider").Find("Fill Area").Find("Fill").GetComponent<Image>();
        portrait = transform.Find("Portrait").GetComponent<Image>();
		
	}
	
	// Update is called once per frame
	void Update () {
        slide.value = playerControl.health;

        // A colour outside these five cases leaves the previous tint in place.
        switch (playerControl.myColour)
        {
            case gameController.colour.white:
                portrait.color = Color.white;
                fill.color = Color.white;  
                break;
            case gameController.colour.blue:
                portrait.color = Color.blue;
                fill.color = Color.blue;  
                break;
            case gameController.colour.green:
                portrait.color = Color.green;
                fill.color = Color.green;  
                break;
            case gameController.colour.red:
                portrait.color = Color.red;
                fill.color = Color.red;  
                break;
            case gameController.colour.yellow:
                portrait.color = Color.yellow;
                fill.color = Color.yellow;  
                break;
        }
	}
}
