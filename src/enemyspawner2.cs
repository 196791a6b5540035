/*
 * Drives a ten-step enemy wave sequence that advances each time no object tagged "enemy" remains.
 * Start launches an opening wave of seven enemy1[0] spawns. Update then bumps count once per
 * cleared field and starts the matching numbered coroutine. Each coroutine spawns its enemies,
 * from enemyPool by name or from the enemy1 array, and then clears countgo so the next clear can
 * count. The final wave raises bgsound.bosswarn and spawns two objects 3.5 seconds apart. enemy1
 * must hold at least 13 entries, since enemy1[12] is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyspawner2 : MonoBehaviour
{
    public GameObject[] enemy1;
    GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Waves started after the opening one; Update starts spawnN when count equals N, for N from 1
    /// to 10.
    /// </summary>
    int count = 0;
    /// <summary>
    /// One-shot start trigger, cleared by whichever branch of Update fires.
    /// </summary>
    bool go = false;
    /// <summary>
    /// Held from the moment count advances until the wave finishes spawning. Without it, the empty
    /// field during a wave's delay would push count forward every frame.
    /// </summary>
    bool countgo = false;
    /// <summary>
    /// Static, so it is shared and kept across scene loads; Start zeroes it before the opening wave
    /// increments it.
    /// </summary>
    public static int num = 0;
    /// <summary>
    /// Update ignores an empty field until the opening wave has finished all seven spawns.
    /// </summary>
    bool firstwave = true;
    void Start()
    {
        count = 0;
        countgo = false;
        num = 0;
        StartCoroutine(spawwn());
       
    }
    /// <summary>
    /// Seven enemy1[0] spawns 0.9 realtime seconds apart, x stepping by -1.5 from 4.5: 4.5, 3, 1.5,
    /// 0, -1.5, -3 and -4.5.
    /// </summary>
    IEnumerator spawwn()
    {
        yield return new WaitForSecondsRealtime(1f);
        num++;
        float npos = 4.5f;
        for (int i = 0; i < 7; i++)
        {
            Instantiate(enemy1[0], new Vector2(npos, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.9f);
            npos -= 1.5f;
        }
        firstwave = false;
        StopCoroutine("spawwn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3.7f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3.7f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[2], new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        // Unlike the other waves, this one uses scaled time, so its 3 s delay and 0.6 s spacing
        // stretch or halt with Time.timeScale.
        yield return new WaitForSeconds(3f);
        
        // Eight enemy1[3] spawns, all at the spawner's own position.
        for (int i = 0; i < 8; i++)
        {
            Instantiate(enemy1[3], transform.position, transform.rotation);
            yield return new WaitForSeconds( 0.6f );

        }
        countgo = false;
        StopCoroutine("spawn3");
    }

    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[4], new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn4");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[5], new Vector2(-3.7f, transform.position.y), transform.rotation);
        Instantiate(enemy1[5], new Vector2(3.7f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[6], new Vector2(-3.7f, transform.position.y), transform.rotation);
        Instantiate(enemy1[7], new Vector2(3.4f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        // Alternates enemy1[0] and enemy1[3] at x = 0 every 0.6 s, 12 times: 24 spawns over about
        // 14.4 s after the one-second delay.
        for (int i = 0; i < 12; i++)
        {
            Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            Instantiate(enemy1[3], new Vector2(0, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);

        }
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3.7f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3.7f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn8");
    }
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[9], new Vector2(3.7f, transform.position.y), transform.rotation);
        Instantiate(enemy1[8], new Vector2(0f, transform.position.y), transform.rotation);
        Instantiate(enemy1[9], new Vector2(-3.7f, transform.position.y), transform.rotation);
   
        countgo = false;
        StopCoroutine("spawn9");
    }
    IEnumerator spawn10()
    {
        yield return new WaitForSecondsRealtime(1f);
        // Raises the static bgsound.bosswarn, spawns enemy1[10] at x = 0 and, 3.5 realtime seconds
        // later, enemy1[12] at the spawner.
        bgsound.bosswarn = true;
        Instantiate(enemy1[10], new Vector2(0f, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[12], transform.position, transform.rotation);
        // When the field next empties, count becomes 11. No branch matches 11 and countgo stays
        // set, so the sequence ends.
        countgo = false;
        StopCoroutine("spawn10");
    }
    void Update()
    {

        
        
        // Live tagged enemies are fetched each frame, so the check reflects kills and new spawns
        // immediately.
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        if (enemies.Length == 0 && countgo == false && !firstwave)
        {
            count++;
            countgo = true;
            go = true;

        }
        // Only the branch equal to count runs, and it clears go, so each increment starts exactly
        // one coroutine.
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
        if (count == 10 && go == true)
        {
            StartCoroutine("spawn10");
            go = false;
        }
    }
}
