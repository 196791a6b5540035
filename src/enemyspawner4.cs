/*
 * Runs a stage of enemy waves with the same scheme as the other spawners. An opening coroutine
 * starts in Start, and Update advances count each time no object tagged "enemy" remains, starting
 * the coroutine with that number. firstwave, countgo and go work as a handshake: Update ignores
 * the empty field until the opening wave has spawned, a counted wave blocks further counting until
 * its coroutine has spawned, and each coroutine is started once. The ninth wave sets
 * bgsound.bosswarn and spawns two prefabs, and it is the last wave this spawner runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class enemyspawner4 : MonoBehaviour {
    /// <summary>
    /// Static and shared by every enemyspawner4. Start resets it to 0 and the opening wave sets it
    /// to 1.
    /// </summary>
    public static int num = 0;
    /// <summary>
    /// Indices up to 10 are read, so the array needs at least 11 prefabs.
    /// </summary>
    public GameObject[] enemy1;
    GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Count of waves after the opening one. It selects spawn1 through spawn9 in Update.
    /// </summary>
    int count;
    /// <summary>
    /// go starts one coroutine per counted wave. countgo holds the count steady while that wave is
    /// still pending.
    /// </summary>
    bool go, countgo;
    private bool firstwave = true;
    private void Start () {
        count = 0;
         countgo=false;
         num = 0;
         // num is static and outlives scene loads, so it is zeroed here before the opening wave
         // raises it.
         StartCoroutine (spawn ());


    }
	/// <summary>
	/// Opening wave: one second after Start, a pair of enemy1[0] appears at x = -3 and x = 3. The
	/// loop body runs exactly once.
	/// </summary>
	IEnumerator spawn()
    {
        yield return new WaitForSecondsRealtime(1f);
        num++;



        for (int a = 0; a < 1; a++)
        {
            Instantiate(enemy1[0], new Vector2(-3, transform.position.y), transform.rotation);
            Instantiate(enemy1[0], new Vector2(3, transform.position.y), transform.rotation);
        }


        // From here on, Update may react to an empty field.
        firstwave = false;
        StopCoroutine("spawn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[1], new Vector2(0 , transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn1");
    }
    /// <summary>
    /// Three pooled "silver enemy" objects in a row at x = 3, 0 and -3.
    /// </summary>
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
               enemyPool.Instance.spawnFromPool("silver enemy", new Vector2(3 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("silver enemy", new Vector2(0 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("silver enemy", new Vector2(-3 , transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[4], new Vector2(0f , transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    /// <summary>
    /// Two different prefabs, enemy1[5] on the right and enemy1[6] on the left.
    /// </summary>
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[5], new Vector2(3, transform.position.y), transform.rotation);
        Instantiate(enemy1[6], new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[7], new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[3], new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    /// <summary>
    /// Mixes pooled objects: silver at the sides and red in the middle.
    /// </summary>
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("silver enemy", new Vector2(3 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(0 , transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("silver enemy", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    /// <summary>
    /// Boss wave: raises the static bgsound.bosswarn flag and spawns enemy1[9] at x = 0. After 3.5
    /// s it spawns enemy1[10] at the spawner's own position.
    /// </summary>
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        bgsound.bosswarn = true;
        Instantiate(enemy1[9], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[10], transform.position, transform.rotation);
        // Only go is cleared, and countgo remains true from when wave 9 was counted, so Update
        // cannot raise count past 9.
        go = false;
        StopCoroutine("spawn9");
    }

    // Update is called once per frame
    private void Update () {
        // Polled every frame. An empty result means nothing tagged "enemy" exists.
        enemies = GameObject.FindGameObjectsWithTag ("enemy");                      
        // Example: the spawn2 trio is destroyed after countgo was released, so count becomes 3 and
        // spawn3 starts. Its one-second wait leaves the field empty, but countgo blocks a jump to
        // 4.
        if (enemies.Length==0 && !countgo && !firstwave) {  
                    count++;
             countgo = true;                      
        
             go = true;
        }
        // Clearing go ensures the matching coroutine is started only once per wave.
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
