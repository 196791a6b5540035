/*
 * Sequences the enemy waves of one stage. Start spawns an opening group. Update then polls for
 * objects tagged "enemy" and, each time the field is empty and no wave is pending, increments
 * count and starts the one matching spawnN coroutine. Waves mix prefabs from enemy1 with named
 * pool entries at x positions -3, 0 and 3 on the spawner's row, and each wave reopens counting by
 * clearing countgo after its final spawn. The ninth wave sets bgsound.bosswarn, spawns two objects
 * and does not clear countgo, so it is the last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class enemyspawner8 : MonoBehaviour
{
    /// <summary>
    /// Index 12 is the highest used, so the array needs at least 13 entries.
    /// </summary>
    public GameObject[] enemy1;
    private GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Stays 0 until the opening wave has fully spawned, then steps 1 to 9 as the field empties.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Set with each increment and cleared once the matching coroutine has been started.
    /// </summary>
    private bool go = false;
    /// <summary>
    /// Prevents a second increment while a wave coroutine is still running; each wave coroutine
    /// resets it at its end.
    /// </summary>
    private bool countgo = false;
    /// <summary>
    /// True until the opening coroutine finishes, keeping Update from counting the field as cleared
    /// too early.
    /// </summary>
    private bool firstwave = true;


    /// <summary>
    /// Static, so shared across instances; zeroed in Start and incremented once per opening wave.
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
        yield return new WaitForSecondsRealtime(1.0f);
        num++;
            // One enemy1[0] spawns first. After 3 s, six enemy1[1] follow at 0.6 s intervals, so
            // firstwave clears about 1 + 3 + 3.6 = 7.6 s after Start.
            Instantiate(enemy1[0], (new Vector2(0, transform.position.y)), transform.rotation);
        yield return new WaitForSecondsRealtime(3.0f);
        for (int i = 0; i < 6; i++)
        {
            Instantiate(enemy1[1], (new Vector2(0, transform.position.y)), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
        }
        // Killing enemies before this point leaves count at 0, because Update checks this flag.
        firstwave = false;
        StopCoroutine("spawn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[5], (new Vector2(-3, transform.position.y)), transform.rotation);
        Instantiate(enemy1[5], (new Vector2(3, transform.position.y)), transform.rotation);
        // Pool entries are selected by string key and placed with the spawner's rotation like the
        // prefabs.
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[6], (new Vector2(0, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[2], (new Vector2(3, transform.position.y)), transform.rotation);
        Instantiate(enemy1[2], (new Vector2(-3, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1.0f);

        // Uses the "enemy2" pool key, which must be configured in enemyPool.
        enemyPool.Instance.spawnFromPool("enemy2", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // Three different prefabs fill the left, centre and right positions in one frame.
        Instantiate(enemy1[8], (new Vector2(-3, transform.position.y)), transform.rotation);
        Instantiate(enemy1[4], (new Vector2(0, transform.position.y)), transform.rotation);
        Instantiate(enemy1[9], (new Vector2(3, transform.position.y)), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[10], (new Vector2(0, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        enemyPool.Instance.spawnFromPool("enemy2", new Vector2(-3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("enemy2", new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1.0f);

        Instantiate(enemy1[10], (new Vector2(3, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // The flag is set before the first object appears; 3.5 s later the second object is placed
        // at the spawner's own position.
        bgsound.bosswarn = true;
        Instantiate(enemy1[11], (new Vector2(0, transform.position.y)), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[12], transform.position, transform.rotation);
        // countgo is left true, so Update cannot advance count beyond 9.
        go = false;
        StopCoroutine("spawn9");
    }




    // Update is called once per frame
    void Update()
    {
        // Only objects tagged "enemy" count toward the field being occupied.
        enemies = GameObject.FindGameObjectsWithTag("enemy");

        // Example: with firstwave false and the field empty, count goes from 3 to 4, and spawn4
        // starts in the same frame.
        if (enemies.Length == 0 && countgo == false && firstwave == false)
        {
            count++;
            countgo = true;
            go = true;
        }
        // Each branch matches one count value, and go is cleared so the coroutine starts only once
        // for that value.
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
