/*
 * Spawns four prefabs over and over at one fixed point, each on its own countdown ticked every
 * frame. A timer counts down by frame time. Once it is zero or below, its prefab is instantiated
 * and the timer resets to 1, 2, 3 or 1 seconds. Inspector start values delay each first spawn, and
 * a start of zero spawns on the first frame.
 */
using UnityEngine;

public class ParticleSpawnerController : MonoBehaviour {
    public GameObject temp;
    public GameObject wave1;
    public GameObject wave2;
    public GameObject wave3;
    public GameObject wave4;
	public float time1;
    public float time2;
    public float time3;
    public float time4;



    // Update is called once per frame
    void Update() {
        cooldowns();
    }

    private void cooldowns() {
        // The reset ignores any overshoot. With time1 at 0.05 and 0.1 s frames, one frame leaves
        // -0.05 and the next one spawns, so each cycle runs a little past 1 s.
        if(time1 > 0) {
            time1 -= Time.deltaTime;
        } else {
            temp = Instantiate(wave1, new Vector3(-9.0f, 3.12f, 0), Quaternion.identity);
            time1 = 1f;
        }
        if (time2 > 0) {
            time2 -= Time.deltaTime;
        } else {
            temp = Instantiate(wave2, new Vector3(-9.0f, 3.12f, 0), Quaternion.identity);
            time2 = 2f;
        }
        if (time3 > 0) {
            time3 -= Time.deltaTime;
        } else {
            temp = Instantiate(wave3, new Vector3(-9.0f, 3.12f, 0), Quaternion.identity);
            time3 = 3f;
        }
        if (time4 > 0) {
            time4 -= Time.deltaTime;
        } else {
            temp = Instantiate(wave4, new Vector3(-9.0f, 3.12f, 0), Quaternion.identity);
            time4 = 1f;
        }
    }
}
