/*
 * Drives one stage's enemy waves as a counter-based sequence. Start begins an opening stream of
 * enemies, and Update looks each frame for objects tagged "enemy". When none are left, and both
 * the opening wave and any pending wave have finished, Update increments count and starts the
 * matching spawnN coroutine once. Each of these coroutines spawns from the enemy1 prefab array or
 * named enemyPool entries, sometimes with long pauses between spawns, and clears countgo only at
 * the end. Wave 9 sets bgsound.bosswarn, spawns two objects and never clears countgo, ending the
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class enemyspawner7 : MonoBehaviour
{
    /// <summary>
    /// Index 12 is the highest used (in spawn9), so at least 13 prefabs must be assigned.
    /// </summary>
    public GameObject[] enemy1;
    private GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// 0 while the opening wave runs, then 1 to 9; Update maps each value to one coroutine.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Pulse that lets exactly one coroutine start per increment of count.
    /// </summary>
    private bool go = false;
    /// <summary>
    /// While true, an empty field does not advance count; the running wave coroutine resets it when
    /// done.
    /// </summary>
    private bool countgo = false;
    /// <summary>
    /// Cleared only after the whole opening stream has spawned, so kills during that stream cannot
    /// skip ahead.
    /// </summary>
    private bool firstwave = true;


    /// <summary>
    /// Static counter shared by every instance; zeroed in Start and incremented as the opening wave
    /// begins.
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
        // Five passes alternate enemy1[0] and enemy1[1] at x = 0, 0.6 s apart: ten spawns over 6 s
        // after the first 1 s wait, so firstwave clears about 7 s after Start.
        for (int i = 0; i < 5; i++)
        {
            Instantiate(enemy1[0], (new Vector2(0, transform.position.y)), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            Instantiate(enemy1[1], (new Vector2(0, transform.position.y)), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
        }
        firstwave = false;
        StopCoroutine("spawn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[4], (new Vector2(-3, transform.position.y)), transform.rotation);
        // countgo stays true through this 10 s pause. Destroying the first enemy early therefore
        // does not advance the wave until the second one has spawned.
        yield return new WaitForSecondsRealtime(10.0f);
        Instantiate(enemy1[4], (new Vector2(3, transform.position.y)), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // The pool is looked up by string key; the key must exist in enemyPool.
        enemyPool.Instance.spawnFromPool("pinkenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[3], (new Vector2(0, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(10.0f);
        Instantiate(enemy1[7], (new Vector2(3, transform.position.y)), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3, transform.position.y), transform.rotation);
        // The centre enemy arrives 5 s after the side pair. Clearing both sides in that time still
        // waits for it, because countgo is still set.
        yield return new WaitForSecondsRealtime(5.0f);
        Instantiate(enemy1[8], (new Vector2(0, transform.position.y)), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[6], (new Vector2(0, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        Instantiate(enemy1[10], (new Vector2(-3, transform.position.y)), transform.rotation);
        Instantiate(enemy1[10], (new Vector2(3, transform.position.y)), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1.0f);

        enemyPool.Instance.spawnFromPool("pinkenemy", new Vector2(0, transform.position.y), transform.rotation);
        // Two passes repeat the opening pattern, adding four more spawns 0.6 s apart, so this wave
        // takes 2.4 s beyond its start delay before it releases countgo.
        for (int i = 0; i < 2; i++)
        {
            Instantiate(enemy1[0], (new Vector2(0, transform.position.y)), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            Instantiate(enemy1[1], (new Vector2(0, transform.position.y)), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
        }
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // The flag is raised before the first object; the second follows 3.5 s later at the
        // spawner's own position.
        bgsound.bosswarn= true;
        Instantiate(enemy1[11], (new Vector2(0, transform.position.y)), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[12], transform.position, transform.rotation);
        // countgo remains true from Update, so count stays at 9 and no later wave begins.
        go = false;
        StopCoroutine("spawn9");
    }




    // Update is called once per frame
    void Update()
    {
        // WaitForSecondsRealtime in the coroutines ignores Time.timeScale, but this scan runs only
        // while Update runs.
        enemies = GameObject.FindGameObjectsWithTag("enemy");

        // All three conditions must hold in the same frame; the latch makes each cleared field
        // count once.
        if (enemies.Length == 0 && countgo == false && firstwave == false)
        {
            count++;
            countgo = true;
            go = true;
        }
        // Example: count becomes 1, go is true, spawn1 starts and go drops to false, so the next
        // frames skip every branch until count changes.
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
