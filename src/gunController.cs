using UnityEngine;

public class gunController : MonoBehaviour {

	//variables accesibles desde fuera
	public float velocity;
	public Vector3 direction;
	public gameController.colour myColour;

	//variables locales
	private SpriteRenderer mySprite;

	// Use this for initialization
	void Start () {
		// The direction is normalized once here, so velocity alone sets the speed in units per
		// second.
		direction.Normalize ();
		transform.Rotate (direction);
		mySprite = GetComponent<SpriteRenderer> ();

		// White has no case, so its sprite keeps the colour set on the prefab.
		switch (myColour) {
		case gameController.colour.blue:
			mySprite.color = Color.blue;
			break;
		case gameController.colour.green:
			mySprite.color = Color.green;
			break;
		case gameController.colour.red:
			mySprite.color = Color.red;
			break;
		case gameController.colour.yellow:
			mySprite.color = Color.yellow;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (direction*velocity*Time.deltaTime);

		//para un perfecto sorting layer a base de la posicion en el mundo en Y
		mySprite.sortingOrder = Mathf.RoundToInt((-100)*transform.position.y);
	}
}
