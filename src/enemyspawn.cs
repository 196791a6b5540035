/*
 * Runs a scripted sequence of enemy waves, starting each wave only after the field has no object
 * tagged "enemy" left. Start launches the opening wave. Update then watches the enemy count and
 * uses three flags to step a counter by exactly one per cleared field, starting the matching
 * numbered coroutine once. Each wave coroutine waits one realtime second, spawns its enemies
 * either from enemyPool by name or by instantiating entries of enemy1, then clears countgo so the
 * next empty field can advance the counter. The final wave sets bgsound.bosswarn and spawns two
 * objects 3.5 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyspawn : MonoBehaviour
{
    public GameObject[] enemy1;
    public GameObject[] temp;
    public float spawnTime;
    /// <summary>
    /// Number of waves started after the opening one; Update starts the coroutine whose number
    /// equals it, from 1 to 13.
    /// </summary>
    int count = 0;
    /// <summary>
    /// One-shot trigger: set when count advances and cleared as soon as the matching coroutine is
    /// started, so no wave starts twice.
    /// </summary>
    bool go = false;
    /// <summary>
    /// Latch held while a wave is still spawning. During a wave's opening one-second delay the
    /// field is empty, and without this latch count would advance on every frame of that delay.
    /// </summary>
    bool countgo = false;
    /// <summary>
    /// Keeps Update from counting the field as cleared before and during the opening wave, when
    /// count is still 0.
    /// </summary>
    bool firstwave=true;
    /// <summary>
    /// Static, so it is shared by every instance and readable from other classes. It keeps its
    /// value across scene loads, which is why Start zeroes it before the opening wave increments
    /// it.
    /// </summary>
    public static int num = 0;
    void Start()
    {
        temp = null;
        count = 0;
        countgo = false;
        num = 0;
        StartCoroutine(spawwn());
       
    }
    /// <summary>
    /// Opening wave: six "one enemy" spawns 0.6 s apart, stepping x by -1.5 from 4.5, giving 4.5,
    /// 3, 1.5, 0, -1.5 and -3 at the spawner's height.
    /// </summary>
    IEnumerator spawwn()
    {
        yield return new WaitForSecondsRealtime(1f);
        temp = null;
        num++;
        float npos = 4.5f;
        for (int i = 0; i < 6; i++)
        {
            enemyPool.Instance.spawnFromPool("one enemy", new Vector2(npos, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            npos -= 1.5f;
        }
        // Only after the last spawn does Update begin counting cleared fields.
        firstwave = false;
        countgo = false;
        StopCoroutine("spawwn");
    }
    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        for (int i = 0; i < 5; i++)
        {

            // The x position is random between -4.5 and 4.5; each of the five spawns is one
            // realtime second apart.
            Instantiate(enemy1[1], new Vector2(Random.Range(4.5f,-4.5f), transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(1f);
        }
        countgo = false;
        StopCoroutine("spawn1");

    }
    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("silver enemy", transform.position, transform.rotation);
        // The three silver enemies stand at the spawner and 3 units to either side of it.
        enemyPool.Instance.spawnFromPool("silver enemy", transform.position + new Vector3(3, 0, 0), transform.rotation);
        enemyPool.Instance.spawnFromPool("silver enemy", transform.position - new Vector3(3, 0, 0), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("black big enemy", new Vector2(3.7f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("black big enemy", new Vector2(-3.7f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }

    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        for (int i = 0; i < 5; i++)
        {
            Instantiate(enemy1[2], new Vector2(Random.Range(4.5f, -4.5f), transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(1f);
        }
        countgo = false;
        StopCoroutine("spawn4");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("goldenenemy", transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }
    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        float npos = 4.5f;
        for (int i = 0; i < 6; i++)
        {
            enemyPool.Instance.spawnFromPool("one enemy", new Vector2(npos, transform.position.y), transform.rotation);
            yield return new WaitForSecondsRealtime(0.6f);
            npos -= 1.5f;
        }
        countgo = false;
        StopCoroutine("spawn6");
    }
    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[6], new Vector2(transform.position.x, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }
    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[7], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn8");
    }
    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("black big enemy", new Vector2(3.7f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("black big enemy", new Vector2(-3.7f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn9");
    }
    IEnumerator spawn10()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[8], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn10"); 
    }
    IEnumerator spawn11()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("goldenenemy", transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn11");
    }
    IEnumerator spawn12()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("silver enemy", transform.position, transform.rotation);
        enemyPool.Instance.spawnFromPool("silver enemy", transform.position + new Vector3(3, 0, 0), transform.rotation);
        enemyPool.Instance.spawnFromPool("silver enemy", transform.position - new Vector3(3, 0, 0), transform.rotation);
        countgo = false;
        StopCoroutine("spawn12");
    }
    IEnumerator spawn13()
    {
        yield return new WaitForSecondsRealtime(1f);
        // Raises the static bgsound.bosswarn flag, then spawns enemy1[10] at x = 0 and, 3.5
        // realtime seconds later, enemy1[9] at the spawner. enemy1 needs at least 11 entries.
        bgsound.bosswarn = true;
        Instantiate(enemy1[10], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime( 3.5f);
        Instantiate(enemy1[9], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn13");
    }
    void Update()
    {

        // Rescanned every frame, so temp always holds only the currently live tagged enemies.
        temp = GameObject.FindGameObjectsWithTag("enemy");
        // Example: once the opening wave is cleared, count goes from 0 to 1 and the spawn1 branch
        // below fires. After spawn13 ends and its enemies are cleared, count reaches 14. No branch
        // matches 14 and countgo stays set, so counting stops there.
        if (temp.Length == 0 && countgo == false&&!firstwave)
        {
            count++;
            countgo = true;
            go = true;

        }
        // Only one branch can match a given count, and each branch clears go, so a single
        // coroutine starts per increment.
        if (count == 1 && go == true)
        {
            StartCoroutine(spawn1());
            go = false;
        }
        if (count == 2 && go == true)
        {
            StartCoroutine(spawn2());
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
        if (count == 11 && go == true)
        {
            StartCoroutine("spawn11");
            go = false;
        }
        if (count == 12 && go == true)
        {
            StartCoroutine("spawn12");
            go = false;
        }
        if (count == 13 && go == true)
        {
            StartCoroutine("spawn13");
            go = false;
        }
    }
}
