/*
 * Holds game-wide choices and statistics that outlive scene loads, reached through the static
 * current field. SetColor turns the p1Color to p4Color ints into colour values, the counters are
 * raised one at a time by the increase methods or directly, and timeSinceLevel follows the level
 * clock only while the game scene is active.
 */
using UnityEngine;

public class Info : MonoBehaviour {
    /// <summary>
    /// Set by the first Info to start; any later copy destroys itself, so this keeps pointing at
    /// the first one.
    /// </summary>
    public static Info current;
    public int p1Color;
    public int p2Color;
    public int p3Color;
    public int p4Color;
    public gameController.colour p1;
    public gameController.colour p2;
    public gameController.colour p3;
    public gameController.colour p4;
    public bool blueSelect;
    public bool yellowSelect;
    public bool greenSelect;
    public bool redSelect;
    public float deadEnemies;
    public float totalEnemies;
    public float totalShoots;
    public float totalWaves;
    public float timeSinceLevel;
    public float score;
    public float[] playerHP = new float[4];

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
		if(current != null)
        {
            Destroy(gameObject);
        }
        else
        {
            current = this;
        }
        // Only these four counters are cleared; score, playerHP and the colour fields keep
        // whatever values they already hold.
        deadEnemies = totalEnemies = totalShoots = totalWaves = 0;
	}

    public void increaseDeadEnemies()
    {
        deadEnemies++;
    }

    public void increaseTotalEnemies()
    {
        totalEnemies++;
    }

    public void increaseTotalShoots()
    {
        totalShoots++;
    }

    public void increaseTotalWaves()
    {
        totalWaves++;
    }

    void Update()
    {
        // Outside the scene named game, timeSinceLevel keeps its last value, so the time of the
        // finished level stays readable afterwards.
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "game")
        {
            timeSinceLevel = Time.timeSinceLevelLoad;
        }
    }

    /// <summary>
    /// Each player's int maps the same way: 1 blue, 2 green, 3 red, 4 yellow, and any other value,
    /// 0 included, gives white.
    /// </summary>
    public void SetColor()
    {
        switch (p1Color)
        {
            case 1:
                p1 = gameController.colour.blue;
                break;
            case 2:
                p1 = gameController.colour.green;
                break;
            case 3:
                p1 = gameController.colour.red;
                break;
            case 4:
                p1 = gameController.colour.yellow;
                break;
            default:
                p1 = gameController.colour.white;
                break;
        }

        switch (p2Color)
        {
            case 1:
                p2 = gameController.colour.blue;
                break;
            case 2:
                p2 = gameController.colour.green;
                break;
            case 3:
                p2 = gameController.colour.red;
                break;
            case 4:
                p2 = gameController.colour.yellow;
                break;
            default:
                p2 = gameController.colour.white;
                break;
        }

        switch (p3Color)
        {
            case 1:
                p3 = gameController.colour.blue;
                break;
            case 2:
                p3 = gameController.colour.green;
                break;
            case 3:
                p3 = gameController.colour.red;
                break;
            case 4:
                p3 = gameController.colour.yellow;
                break;
            default:
                p3 = gameController.colour.white;
                break;
        }

        switch (p4Color)
        {
            case 1:
                p4 = gameController.colour.blue;
                break;
            case 2:
                p4 = gameController.colour.green;
                break;
            case 3:
                p4 = gameController.colour.red;
                break;
            case 4:
                p4 = gameController.colour.yellow;
                break;
            default:
                p4 = gameController.colour.white;
                break;
        }

    }

}
