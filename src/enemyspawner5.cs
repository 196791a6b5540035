/*
 * Drives one stage's enemy waves. An opening wave spawns in Start, and Update starts the next
 * numbered coroutine each time no object tagged "enemy" remains. firstwave, countgo and go keep
 * this in step: the opening wave must finish spawning first, a counted wave blocks further
 * counting until its coroutine ends, and each coroutine is started once. Several waves spawn one
 * enemy, wait 10 or 15 s, then spawn another, and countgo stays held across that wait. The ninth
 * wave sets bgsound.bosswarn, spawns two prefabs and ends the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class enemyspawner5 : MonoBehaviour {
    /// <summary>
    /// Static and shared by every enemyspawner5. It is reset in Start and raised to 1 by the
    /// opening wave.
    /// </summary>
    public static int num = 0;
    /// <summary>
    /// Indices 2, 7, 8 and 9 are read, so at least 10 entries are needed.
    /// </summary>
    public GameObject[] enemy1;
    GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Waves counted after the opening one. Update maps 1 to 9 onto spawn1 through spawn9.
    /// </summary>
    int count;
    /// <summary>
    /// go triggers a single StartCoroutine call. countgo blocks counting until the running wave has
    /// spawned everything.
    /// </summary>
    bool go, countgo;
    private bool firstwave = true;
    private void Start () {
        count = 0;
         countgo=false;
         num = 0;
         // num is static and outlives scene loads, so it is reset before the opening wave
         // increments it.
         StartCoroutine (spawn ());


    }
	/// <summary>
	/// Opening wave: two pooled "red enemy" objects at x = -3 and 3, one second after Start.
	/// </summary>
	IEnumerator spawn()
    {
        yield return new WaitForSecondsRealtime(1f);
        num++;
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(-3 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(3 , transform.position.y), transform.rotation);
        // Set only after both spawns, so Update cannot count a wave before anything exists.
        firstwave = false;
        StopCoroutine("spawn");
    }
    /// <summary>
    /// Spawns enemy1[2] on the left, then a second one on the right 10 s later. If the first is
    /// destroyed sooner, the field is empty but countgo is still true, so count waits for the
    /// second enemy.
    /// </summary>
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[2], new Vector2(-3 , transform.position.y), transform.rotation);
        // WaitForSecondsRealtime ignores Time.timeScale, so this gap is 10 real seconds.
        yield return new WaitForSecondsRealtime(10f);
        Instantiate(enemy1[2], new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("purple enemy", new Vector2(3 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    /// <summary>
    /// Two pooled blue objects at the sides with a purple one in the centre.
    /// </summary>
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("purple enemy", new Vector2(0, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("brownenemy", new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    /// <summary>
    /// Spawns enemy1[7] on the left and, 10 s later, a pooled blue object on the right. The next
    /// wave can only be counted after both have appeared and been cleared.
    /// </summary>
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[7], new Vector2(-3 , transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(10f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3 , transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    /// <summary>
    /// Spawns a pooled brown object, then a red one 15 s later, with countgo held across the wait.
    /// </summary>
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("brownenemy", new Vector2(3 , transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(15);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(0 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("purple enemy", new Vector2(0 , transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    /// <summary>
    /// Boss wave: sets the static bgsound.bosswarn flag and spawns enemy1[8], then after 3.5 s
    /// spawns enemy1[9] at the spawner's full position.
    /// </summary>
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        bgsound.bosswarn = true;
        Instantiate(enemy1[8], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[9], transform.position, transform.rotation);
        // countgo is left true here, so Update keeps count at 9 and no wave follows.
        go = false;
        StopCoroutine("spawn9");
    }

    // Update is called once per frame
    private void Update () {
        // Polled each frame. An empty array means no object tagged "enemy" remains.
        enemies = GameObject.FindGameObjectsWithTag ("enemy");                      
        // Example: after spawn7's three blue objects are destroyed, count goes from 7 to 8 and
        // spawn8 starts. During its one-second delay countgo stays true, so the still-empty field
        // cannot push count to 9.
        if (enemies.Length==0 && !countgo && !firstwave) {  
                    count++;
             countgo = true;                      
        
             go = true;
        }
        // Only the branch for the current count can match, and clearing go keeps it from
        // restarting on later frames.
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
