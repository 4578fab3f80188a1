/*
 * Moves the object along a cosine wave. Start shifts it by offset in x and by 1 in y. Each frame,
 * x grows by 0.1·frecuency, y becomes cos(new x)·amplitude and z becomes 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ondulationMovement : MonoBehaviour {

	public float frecuency;
	public float offset;
	public float amplitude;
	private RectTransform whereIs;

	// Use this for initialization
	void Start () {
		transform.position = transform.position + new Vector3(offset, 1f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		waving ();
	}

	private void waving() {
		transform.position = new Vector3 (transform.position.x+0.1f*frecuency, Mathf.Cos(transform.position.x + 0.1f*frecuency)*amplitude, 0);
	}
}
