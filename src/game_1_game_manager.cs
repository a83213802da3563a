/*
 * Runs the first mini game. StartGame builds three waypoint paths and starts a staged first wave,
 * a repeating difficulty raise, the timer and the player. It then checks each frame whether to
 * spawn another enemy. onEnemyDeath lowers the enemy count and adds score, and levelFinished
 * passes the score to the singleton and stops that loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class game_1_game_manager : MonoBehaviour
{

    private float enemySpeed = 3f;
    public float increaseCountAndSpeedAfter = 20f;
    public float increaseEnemySpeedBy = 3f;
    [SerializeField] private GameObject[] enemies;


    private int enemyCount;

    public int maxEnemyOnScreen = 3;
    public int score;
    private GameObject Singleton;

    public int increaseEnemyCountBy;

    /// vars for waypoints
    [SerializeField] private Transform[] waypoints1;
    [SerializeField] private Transform[] waypoints2;
    [SerializeField] private Transform[] waypoints3;

    /// <summary>
    /// Indexes 0, 1 and 2 hold waypoints1, waypoints2 and waypoints3, filled in StartGame.
    /// </summary>
    private List<Transform[]> waypoints;

    private game_1_timer timer;


    public bool gameStarted;
    [SerializeField] private game_1_player_controller player;

    
    private void Start() {
        
        //load singleton
         Singleton = GameObject.Find("singletonInstance");
        if(Singleton != null) {
            Debug.Log(Singleton.GetComponent<singleton_script>().getScore());
        }

    }

    /// <summary>
    /// Builds the waypoint list before the spawning check below starts, because spawnEnemy reads it.
    /// </summary>
    IEnumerator StartGame()
    {
        timer = GetComponent<game_1_timer>();

        // add waypoints to list
        waypoints = new List<Transform[]>();
        waypoints.Add(waypoints1);
        waypoints.Add(waypoints2);
        waypoints.Add(waypoints3);

        // start spwaning enemies
        StartCoroutine("spwanFirstWave");

        // increase enemy count
        StartCoroutine("IncreaseEnemyCount");


        timer.startTimer();

        gameStarted = true;

        player.start_player();

        // check enemy count
        while(gameStarted == true) {
            // With maxEnemyOnScreen at 3, this spawns only while fewer than 2 enemies are counted.
            // spawnEnemy raises enemyCount before its first yield, so the next frame's check
            // already sees the new count. First-wave enemies are counted too and can push the
            // count past the cap.
            if(enemyCount < maxEnemyOnScreen-1 ) {
            // start spawn
            StartCoroutine("spawnEnemy");
            }

            yield return null;
        }
    }

     
    IEnumerator spwanFirstWave() 
    {
        // Spawns three enemies two seconds apart on paths 1, 0 and 2 in that order; unlike
        // spawnEnemy, it does not set moveSpeed.
        GameObject enemy;

        enemy = Instantiate(enemies[Random.Range(0, enemies.Length)]);
        enemy.GetComponent<game_1_enemy_controller>().game_manager = gameObject;
        enemy.GetComponent<game_1_enemy_controller>().waypoints = waypoints[1];

        enemyCount +=1;

        yield return new WaitForSeconds(2);


        GameObject enemy2 = Instantiate(enemies[Random.Range(0, enemies.Length)]);
        enemy2.GetComponent<game_1_enemy_controller>().game_manager = gameObject;
        enemyCount +=1;
        enemy2.GetComponent<game_1_enemy_controller>().waypoints = waypoints[0];
        yield return new WaitForSeconds(2);


        GameObject enemy3 = Instantiate(enemies[Random.Range(0, enemies.Length)]);
        enemy3.GetComponent<game_1_enemy_controller>().game_manager = gameObject;
        enemy3.GetComponent<game_1_enemy_controller>().waypoints = waypoints[2];
        enemyCount +=1;

        yield return new WaitForSeconds(2);


    }




    /// <summary>
    /// Each kill adds 2 to the singleton at once and 1 to the local score, which levelFinished adds
    /// again: for example, 5 kills give 10 during play plus 5 at the end.
    /// </summary>
    public void onEnemyDeath() {
        enemyCount -=1;

        score++;
        singleton_script.instance.IncreaseScore(2);
    }



    /// <summary>
    /// The closing wait holds nothing back. The next spawn depends only on enemyCount being checked
    /// in StartGame.
    /// </summary>
    IEnumerator spawnEnemy()
    {
        GameObject enemy;
        game_1_enemy_controller script;

        // pick random waypoint
        int waypointIndex = Random.Range(0, waypoints.Count);

        // spawn enemy
        enemy = Instantiate(enemies[Random.Range(0, enemies.Length)]);

        script = enemy.GetComponent<game_1_enemy_controller>();
        script.game_manager = gameObject;
        script.waypoints = waypoints[waypointIndex];
        // The speed is copied when the enemy spawns, so later raises in IncreaseEnemyCount only
        // reach enemies spawned after them.
        script.moveSpeed = enemySpeed;

        enemyCount += 1;

        yield return new WaitForSeconds(1);

    }


     public void levelFinished()
    {

        // update score 
        if(Singleton != null) {
            Singleton.GetComponent<singleton_script>().IncreaseScore(score);
        }

        // The while loop in StartGame sees this on its next pass and ends.
        gameStarted = false;

        StartCoroutine(onFinished());
    }



    /// <summary>
    /// Every increaseCountAndSpeedAfter seconds, raises the cap and the speed, then starts a fresh
    /// copy of itself. With the declared 20 and 3, enemy speed is 3 at first, 6 after 20 seconds
    /// and 9 after 40.
    /// </summary>
    IEnumerator IncreaseEnemyCount()
    {

        yield return new WaitForSeconds(increaseCountAndSpeedAfter);

        Debug.Log("increased enemy count");
        maxEnemyOnScreen += increaseEnemyCountBy;
        enemySpeed += increaseEnemySpeedBy;

        StartCoroutine("IncreaseEnemyCount");

    }



}
