/*
 * Keeps an orthographic camera framed on four players: each frame it moves to their mean position
 * and sizes the view so the player farthest from that centre stays in frame. Player transforms are
 * looked up by name in Start, so Update relies on those four objects existing.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public Transform player1;
    public Transform player2;
    public Transform player3;
    public Transform player4;

    private Vector3 posA;
    private Vector3 posB;
    private Vector3 camPos;

    private float dist1, dist2, dist3, dist4, dist;

    private Camera cam;

    public float offset;

    // Use this for initialization
    void Start () {

        cam = GetComponent<Camera>();

        player1 = GameObject.Find("Player1").transform;
        player2 = GameObject.Find("Player2").transform;
        player3 = GameObject.Find("Player3").transform;
        player4 = GameObject.Find("Player4").transform;

    }
	
	// Update is called once per frame
	void Update () {
        // The midpoint of two midpoints equals the plain average of all four positions, so each
        // player carries the same weight.
        posA = Vector3.Lerp(player1.position, player2.position, 0.5f);
        posB = Vector3.Lerp(player3.position, player4.position, 0.5f);

        camPos = Vector3.Lerp(posA, posB, 0.5f);

        transform.position = new Vector3(camPos.x, camPos.y, -10f);

        // Distances are measured from the camera's x,y at z 0, so a player's own z still adds to
        // the distance.
        dist1 = Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), player1.position);
        dist2 = Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), player2.position);
        dist3 = Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), player3.position);
        dist4 = Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), player4.position);
        dist = dist1;
        if(dist2 > dist)
            dist = dist2;
        if(dist3 > dist)
            dist = dist3;
        if(dist4 > dist)
            dist = dist4;

        // Example: the farthest player at 3 with offset 1 gives size 4; at 2 with offset 1 the
        // result 3 is raised to the floor of 4.
        cam.orthographicSize = dist + offset;

        if (cam.orthographicSize < 4)
        {
            cam.orthographicSize = 4;
        }

	}
}
