/*
 * Spawns enemies in waves from a repeating timer at objects tagged Respawn. startNewWave gathers
 * those points, shortens the interval, speeds up the four enemy templates and restarts Spawn;
 * Spawn keeps placing random enemies until its counter reaches the wave's limit, then advances the
 * wave, clears the counters and calls the game controller's initiateNewWave. startNewWave must run
 * before the first Spawn, since it fills respawnPoints.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

    public GameObject enemy1Object;
    public GameObject enemy2Object;
    public GameObject enemy3Object;
    public GameObject enemy4Object;
    public GameObject gameController;

    private int TOTAL_ENEMY_TYPES = 4;

    private Transform[] respawnPoints;
    public float enemyFrequency = 2f;


    private int wave;
    private int totalEnemiesWave;
    private int totalEnemiesDead;
    // Use this for initialization
    void Start () {
        totalEnemiesWave = 0;
        // Speeds are reset here so each game's per-wave increases start again from 1.25.
        enemy1Object.GetComponent<Enemy>().resetSpeed();
        enemy2Object.GetComponent<Enemy>().resetSpeed();
        enemy3Object.GetComponent<Enemy>().resetSpeed();
        enemy4Object.GetComponent<Enemy>().resetSpeed();
        gameController = GameObject.FindWithTag("GameController");
    }
	
    void Update()
    {
        // Waves count from 0 internally, so the stats show wave 0 as 1.
        Info.current.totalWaves = wave+1;
    }
	   
    public void startNewWave()
    {
        Debug.Log("Starting wave... "+wave);
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Respawn");
        respawnPoints = getTransformsFrom(gameObjects);
        // Cancelling first stops an earlier timer from running alongside the new one.
        CancelInvoke("Spawn");

        // The interval shrinks by a factor of 1.25 each wave: 2 seconds becomes 1.6, then 1.28.
        enemyFrequency /= 1.25f;
        enemy1Object.GetComponent<Enemy>().increaseSpeed();
        enemy2Object.GetComponent<Enemy>().increaseSpeed();
        enemy3Object.GetComponent<Enemy>().increaseSpeed();
        enemy4Object.GetComponent<Enemy>().increaseSpeed();
        InvokeRepeating("Spawn", enemyFrequency, enemyFrequency);
    }

    void Spawn()
    {
        // The limit grows by five per wave: 20 at wave 0, 30 at wave 2. The call that reaches it
        // spawns nothing.
        if(totalEnemiesDead >= 20+wave*5)
        {
            wave++;
            totalEnemiesDead = 0;
            totalEnemiesWave = 0;
            gameController.GetComponent<gameController>().initiateNewWave();
            return;
        }

        totalEnemiesWave++;
        totalEnemiesDead++;
        GameObject enemyObject = getRandomEnemyObject();
        // Find a random index between zero and one less than the number of spawn points.
        int spawnPointIndex = Random.Range(0, respawnPoints.Length);

        // Create an instance of the enemy prefab at the randomly selected spawn point's position and rotation.
        Instantiate(enemyObject, respawnPoints[spawnPointIndex].position, respawnPoints[spawnPointIndex].rotation);
    }

    public void enemyDies()
    {
        totalEnemiesDead++;
    }

    private GameObject getRandomEnemyObject()
    {

        // The integer overload excludes the upper bound, so values 0 to 3 pick each of the four
        // templates with equal odds.
        int random = Random.Range(0, TOTAL_ENEMY_TYPES);
        if (random == 0)
        {
            return enemy1Object;
        }
        else
        {
            if (random == 1)
            {
                return enemy2Object;
            }
            else {
                if (random == 2)
                {
                    return enemy3Object;
                }
                else
                {
                    return enemy4Object;
                }
            }
        }

    }

    private Transform[] getTransformsFrom(GameObject[] gameObjects)
    {
        Transform[] transform = new Transform[gameObjects.Length];
        for(int i=0; i< gameObjects.Length; i++)
        {
            transform[i] = gameObjects[i].transform;
        }
        return transform;
    }
}
