/*
 * Runs a nine-step enemy wave sequence gated on the field having no object tagged "enemy" left.
 * Start launches an opening wave of three pooled "blueenemy" spawns. Update advances count by one
 * each time the field empties and starts the numbered coroutine that matches it. Each coroutine
 * spawns after a one-second realtime delay and then releases countgo. The last wave raises
 * bgsound.bosswarn, spawns two objects 3.5 seconds apart and writes the PlayerPrefs key
 * "chalenge".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyspawner10 : MonoBehaviour
{
    public GameObject[] enemy1;
    GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Index of the current wave after the opening one; Update maps values 1 to 9 to spawn1 through
    /// spawn9.
    /// </summary>
    int count = 0;
    bool go = false;
    /// <summary>
    /// Set when count advances and cleared by each wave coroutine after it spawns, so the empty
    /// field during a wave's one-second delay is not counted again.
    /// </summary>
    bool countgo = false;
    /// <summary>
    /// Static counter shared across instances and kept across scene loads; Start resets it and the
    /// opening wave increments it.
    /// </summary>
    public static int num = 0;
    /// <summary>
    /// Blocks Update from counting until the opening wave's three enemies exist.
    /// </summary>
    bool firstwave = true;
    void Start()
    {
        count = 0;
        countgo = false;
        num = 0;
        StartCoroutine(spawn());
        
    }
    /// <summary>
    /// Opening wave: three "blueenemy" objects from enemyPool at x = -3, 0 and 3, at the spawner's
    /// height.
    /// </summary>
    IEnumerator spawn()
    {
        yield return new WaitForSecondsRealtime(1f);
        num++;
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3f, transform.position.y), transform.rotation);
        firstwave = false;
        StopCoroutine("spawn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[1], new Vector2(-3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[1], new Vector2(3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[4], new Vector2(-3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[3], new Vector2(3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("lightblueenemy", new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[6], new Vector2(3f, transform.position.y), transform.rotation);
        // Three copies of enemy1[6] at x = 3, 0 and -3.
        Instantiate(enemy1[6], new Vector2(0f, transform.position.y), transform.rotation);
        Instantiate(enemy1[6], new Vector2(-3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[2], new Vector2(-3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[2], new Vector2(3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("lightblueenemy", new Vector2(3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[7], new Vector2(-3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[8], new Vector2(3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[8], new Vector2(3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[8], new Vector2(-3f, transform.position.y), transform.rotation);
        // Mixes instantiated enemy1[8] copies at x = ±3 with one pooled "lightblueenemy" at x = 0.
        enemyPool.Instance.spawnFromPool("lightblueenemy", new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        // Raises bgsound.bosswarn, then spawns enemy1[9] at x = 0 and, 3.5 realtime seconds later,
        // enemy1[10] at the spawner. enemy1 therefore needs at least 11 entries.
        bgsound.bosswarn = true;
        Instantiate(enemy1[9], new Vector2(0f, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[10], transform.position, transform.rotation);
        // countgo is not cleared here, so once count reaches 9 Update never advances it again.
        go = false;
        StopCoroutine("spawn9");
        // Writes 1 under "chalenge" in PlayerPrefs after both final spawns, whether or not they
        // are defeated.
        PlayerPrefs.SetInt("chalenge", 1);
    }
    
    void Update()
    {

        // Rescanned each frame; an empty result, together with countgo clear and the opening wave
        // done, advances count by exactly one.
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        if (enemies.Length == 0 && countgo == false && !firstwave)
        {
            count++;
            countgo = true;
            go = true;

        }
        // Each matching branch clears go right after starting its coroutine, so one cleared field
        // starts one wave.
        if (count == 1 && go == true)
        {
            StartCoroutine("spawn1");
            go = false;
        }
        if (count == 2 && go == true)
        {
            StartCoroutine("spawn2");
            go = false;
        }
        if (count == 3 && go == true)
        {
            StartCoroutine("spawn3");
            go = false;
        }
        if (count == 4 && go == true)
        {
            StartCoroutine("spawn4");
            go = false;
        }
        if (count == 5 && go == true)
        {
            StartCoroutine("spawn5");
            go = false;
        }
        if (count == 6 && go == true)
        {
            StartCoroutine("spawn6");
            go = false;
        }
        if (count == 7 && go == true)
        {
            StartCoroutine("spawn7");
            go = false;
        }
        if (count == 8 && go == true)
        {
            StartCoroutine("spawn8");
            go = false;
        }
        if (count == 9 && go == true)
        {
            StartCoroutine("spawn9");
            go = false;
        }
    }
}
