/*
 * Runs a fixed series of enemy waves for one stage. Start launches an opening coroutine, then
 * Update waits until no object tagged "enemy" is left and starts the next numbered coroutine.
 * Three flags coordinate this: firstwave holds Update back until the opening wave has finished
 * spawning, countgo stops the wave count from advancing while a wave coroutine is still waiting or
 * spawning, and go makes sure each wave's coroutine starts only once. Waves either instantiate
 * enemy1 prefabs by index or take tagged objects from enemyPool, all at the spawner's height. The
 * ninth wave sets bgsound.bosswarn before it spawns its two prefabs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class enemyspawner3 : MonoBehaviour {
    /// <summary>
    /// Static, so one value is shared by every enemyspawner3 and survives scene reloads. Start
    /// resets it to 0 and the opening wave raises it to 1.
    /// </summary>
    public static int num = 0;
    /// <summary>
    /// Prefabs are read by fixed index up to 12, so the array needs at least 13 entries.
    /// </summary>
    public GameObject[] enemy1;
    GameObject[] enemies;
    public float spawnTime;
    /// <summary>
    /// Number of waves counted after the opening one. Update uses it to pick spawn1 through spawn9.
    /// </summary>
    int count;
    /// <summary>
    /// go is a one-shot trigger for starting the coroutine that matches count. countgo stays true
    /// from the frame a wave is counted until that wave's coroutine has finished spawning.
    /// </summary>
    bool go, countgo;
    private bool firstwave = true;
    private void Start () {
        count = 0;
         countgo=false;
         num = 0;
         StartCoroutine (spawwn ());

    }
	/// <summary>
	/// Opening wave: after one second it alternates enemy1[0] and enemy1[1] at x = 0, 0.6 s apart,
	/// for 16 enemies. The last one appears 1 + 15 × 0.6 = 10 s after Start.
	/// </summary>
	IEnumerator spawwn()
    {
        // WaitForSecondsRealtime counts unscaled time, so these delays keep running whatever
        // Time.timeScale is.
        yield return new WaitForSecondsRealtime(1f);
        num++;
        for (int i = 0; i < 8; i++)
        {
            Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            Instantiate(enemy1[1], new Vector2(0, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
        }
        // Cleared only after the last spawn, so destroying early enemies before the loop ends
        // cannot start the next wave.
        firstwave = false;
        StopCoroutine("spawn");
    }
    /// <summary>
    /// Same 16-enemy pattern using enemy1[2] and enemy1[3]. countgo is released only after the
    /// loop, so an empty field mid-loop does not add to count.
    /// </summary>
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        for (int i = 0; i < 8; i++)
        {
            Instantiate(enemy1[2], new Vector2(0, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            Instantiate(enemy1[3], new Vector2(0, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
        }
        countgo = false;
        StopCoroutine("spawn1");
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[4], new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    /// <summary>
    /// Two pooled "cluster_bomb_0" objects, mirrored at x = 3 and -3.
    /// </summary>
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(-3, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[7], new Vector2(-3.6f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3.6f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn4");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("orangeenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(0, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(3.6f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("blueenemy", new Vector2(-3.6f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[9], new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[10], new Vector2(3.6f, transform.position.y), transform.rotation);
        Instantiate(enemy1[10], new Vector2(-3.6f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("orangeenemy", new Vector2(0, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn8");
    }
    /// <summary>
    /// Boss wave: sets the static bgsound.bosswarn flag and spawns enemy1[11]. It then waits 3.5 s
    /// and spawns enemy1[12] at the spawner's full position instead of x = 0.
    /// </summary>
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        bgsound.bosswarn = true;
        Instantiate(enemy1[11], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[12], transform.position, transform.rotation);
        // Once the field empties again, count rises to 10. No branch matches 10, so no further
        // wave starts.
        countgo = false;
        StopCoroutine("spawn9");
    }

    // Update is called once per frame
    private void Update () {
        // Runs every frame. FindGameObjectsWithTag returns an empty array when nothing carries the
        // tag, so a Length of 0 means the field is clear.
        enemies = GameObject.FindGameObjectsWithTag ("enemy");                      
        // Example: the opening wave is destroyed while firstwave and countgo are false, so count
        // goes from 0 to 1 and go is set, and spawn1 starts in the same frame. During spawn1's
        // one-second delay the field is still empty, but countgo is true, so count stays at 1.
        if (enemies.Length==0 && !countgo && !firstwave) {  
                    count++;
             countgo = true;                      
        
             go = true;
        }
        // Only the branch equal to count can match. Clearing go stops later frames from starting
        // the same coroutine again.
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
