/*
 * Shows end-of-game numbers read once from Info.current at Start, then waits. Once more than
 * timeToWipe seconds have passed, any key press destroys the object named "Info" and loads the
 * PressStart scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StatController : MonoBehaviour {

    private float thisTime;
    //in seconds
    public float timeToWipe;
    public Text wave;
    public Text score;
    public Text kills;
    public Text time;
    public Text[] plHP = new Text[4];

    void Start() {
        thisTime = 0;
        wave.text = Info.current.totalWaves.ToString();
        score.text = Info.current.score.ToString();
        kills.text = Info.current.deadEnemies.ToString();
        time.text = Info.current.timeSinceLevel.ToString("0.##");
        // The loop bound comes from playerHP, so plHP needs at least that many entries. Its
        // default size is 4.
        for(int i = 0; i < Info.current.playerHP.Length; i++) {
            plHP[i].text = Info.current.playerHP[i].ToString();
        }
    }

    // Update is called once per frame
    void Update() {
        thisTime += Time.deltaTime;
        // A key pressed before the delay is over does nothing and is not kept for later.
        if (thisTime > timeToWipe && Input.anyKeyDown) {
            GameObject it = GameObject.Find("Info");
            Destroy(it);
            SceneManager.LoadScene(sceneName: "PressStart");
        }
    }

}
