/*
 * Runs a fixed series of enemy waves for one stage. Start launches an opening wave, then Update
 * checks the scene each frame for objects tagged "enemy" and advances a wave counter whenever none
 * remain. The counter picks one of nine coroutines. Each waits one real-time second, spawns its
 * wave from the enemy1 prefabs or from named enemyPool entries, then clears countgo so the next
 * empty field can advance the counter again. The ninth wave sets bgsound.bosswarn, spawns two
 * objects and leaves countgo set, so the counter stops at 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class enemyspawner6 : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed directly by the wave coroutines. Index 11 is the highest used, so the array
    /// needs at least 12 entries or the later waves throw IndexOutOfRangeException.
    /// </summary>
    public GameObject[] enemy1;
    /// <summary>
    /// Refilled every frame in Update; only its Length is read.
    /// </summary>
    private GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Wave counter: 0 during the opening wave, then 1 to 9, each value matched to one spawnN
    /// coroutine in Update.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// One-shot trigger, set with the count increment and cleared as soon as the matching coroutine
    /// starts, so each count value starts its coroutine once.
    /// </summary>
    private bool go = false;
    /// <summary>
    /// Blocks further increments while a wave is pending; set in Update and cleared by each wave
    /// coroutine after its last spawn.
    /// </summary>
    private bool countgo = false;
    /// <summary>
    /// Keeps Update from counting the empty field as a cleared wave before the opening wave has
    /// finished spawning.
    /// </summary>
    private bool firstwave = true;


    /// <summary>
    /// Static, so every instance shares it; reset in Start and incremented once when the opening
    /// wave begins.
    /// </summary>
    public static int num = 0;
    // Use this for initialization
    void Start()
    {
        count = 0;
        countgo = false;

        num = 0;
        StartCoroutine(spawn());
    }
    IEnumerator spawn()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so this delay runs even while the game is
        // paused or slowed.
        yield return new WaitForSecondsRealtime(1.0f);
        num++;
        // The loop runs once, placing one pair at x = -3 and x = 3 on the spawner's row; a Vector2
        // position gives z = 0.
        for (int i = 0; i < 1; i++)
        {
            Instantiate(enemy1[0], (new Vector2(-3, transform.position.y)), transform.rotation);
            Instantiate(enemy1[0], (new Vector2(3, transform.position.y)), transform.rotation);
        }
        // Update can start counting waves only after this line.
        firstwave = false;
        StopCoroutine("spawn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // Pooled objects are fetched by string key, so these keys must match the tags the pool was
        // set up with.
        enemyPool.Instance.spawnFromPool("cluster_bomb_blue", new Vector2(-3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[3], (new Vector2(3, transform.position.y)), transform.rotation);
        Instantiate(enemy1[3], (new Vector2(-3, transform.position.y)), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[4], (new Vector2(3, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        enemyPool.Instance.spawnFromPool("greenenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[8], (new Vector2(-3, transform.position.y)), transform.rotation);
        Instantiate(enemy1[8], (new Vector2(3, transform.position.y)), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[6], (new Vector2(3, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[9], (new Vector2(0, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_blue", new Vector2(-3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1.0f);

        enemyPool.Instance.spawnFromPool("greenenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // The flag is set just before the first object appears. After 3.5 s the second object is
        // placed at the spawner's own position rather than at a fixed x.
        bgsound.bosswarn = true;
        Instantiate(enemy1[10], (new Vector2(0, transform.position.y)), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[11], transform.position, transform.rotation);
        // countgo is not cleared here, so Update never raises count past 9.
        go = false;
        StopCoroutine("spawn9");
    }




    // Update is called once per frame
    void Update()
    {
        // Only objects carrying the "enemy" tag hold back the next wave, whether they were
        // instantiated or pooled.
        enemies = GameObject.FindGameObjectsWithTag("enemy");

        // Example: once the opening wave is cleared, count goes from 0 to 1, countgo latches and
        // go fires. spawn1 clears countgo after its spawns, and the next empty frame moves count
        // to 2.
        if (enemies.Length == 0 && countgo == false && firstwave == false)
        {
            count++;
            countgo = true;
            go = true;
        }
        // Only the branch equal to count runs. Clearing go at once stops later frames from
        // restarting the same coroutine while count is unchanged.
        if (count == 1 && go)
        {
            StartCoroutine("spawn1");
            go = false;
        }
        if (count == 2 && go)
        {
            StartCoroutine("spawn2");
            go = false;
        }
        if (count == 3 && go)
        {
            StartCoroutine("spawn3");
            go = false;
        }
        if (count == 4 && go)
        {
            StartCoroutine("spawn4");
            go = false;
        }
        if (count == 5 && go)
        {
            StartCoroutine("spawn5");
            go = false;
        }
        if (count == 6 && go)
        {
            StartCoroutine("spawn6");
            go = false;
        }
        if (count == 7 && go)
        {
            StartCoroutine("spawn7");
            go = false;
        }
        if (count == 8 && go)
        {
            StartCoroutine("spawn8");
            go = false;
        }
        if (count == 9 && go)
        {
            StartCoroutine("spawn9");
            go = false;
        }
    }
}
