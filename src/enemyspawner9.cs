/*
 * Runs a fixed sequence of ten enemy waves for one level. Start launches the opening wave; after
 * that Update polls every frame for objects tagged "enemy", and when none remain it advances count
 * and starts the coroutine for the next wave. The flags countgo and go gate this handshake:
 * countgo blocks further advances until a wave's coroutine has placed its enemies, and go makes
 * each count start its coroutine once. Waves mix Instantiate calls on the enemy1 prefab array with
 * objects taken from enemyPool by key.
 */
using UnityEngine;

public class enemyspawner9 : MonoBehaviour
{
    /// <summary>
    /// The waves read indices 0, 4 and 6 to 12, so the array needs at least 13 entries.
    /// </summary>
    public GameObject[] enemy1;

    private GameObject[] enemies;

    public float spawnTime;

    private int count;

    private bool go;

    private bool countgo;

    private bool firstwave = true;

    /// <summary>
    /// Static, so shared across instances; reset to 0 in Start and raised by one when the opening
    /// wave spawns.
    /// </summary>
    public static int num = 0;

    private void Start()
    {
        count = 0;
        countgo = false;
        num = 0;
        StartCoroutine(spawn());
    }

    private System.Collections.IEnumerator spawn()
    {
        // Realtime wait, so the one-second delay runs on unscaled time even when Time.timeScale is
        // 0.
        yield return new WaitForSecondsRealtime(1f);
        num++;
        Instantiate(enemy1[0], new Vector2(-3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[4], new Vector2(0f, transform.position.y), transform.rotation);
        Instantiate(enemy1[0], new Vector2(3f, transform.position.y), transform.rotation);
        // firstwave is cleared only after the opening enemies exist, so Update cannot see an empty
        // field and jump to wave 1 before they are up.
        yield return null;
        firstwave = false;
        StopCoroutine("spawn");
    }

    private System.Collections.IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        // These string keys name pools in enemyPool; x values of -3, 0 and 3 place the enemies in
        // a row at the spawner's height.
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(-3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_blue", new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_1", new Vector2(3f, transform.position.y), transform.rotation);
        // Releasing countgo only after spawning lets Update advance again once these enemies are
        // gone.
        countgo = false;
        StopCoroutine("spawn1");
    }

    private System.Collections.IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("redwhiteenemy", new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }

    private System.Collections.IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        enemyPool.Instance.spawnFromPool("redwhiteenemy", new Vector2(3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("redwhiteenemy", new Vector2(-3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }

    private System.Collections.IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[7], new Vector2(3f, transform.position.y), transform.rotation);
        Instantiate(enemy1[7], new Vector2(0f, transform.position.y), transform.rotation);
        Instantiate(enemy1[7], new Vector2(-3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn4");
    }

    private System.Collections.IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[6], new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector2(-3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_blue", new Vector2(3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }

    private System.Collections.IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[9], new Vector2(0f, transform.position.y), transform.rotation);
        // countgo stays true through this 12-second gap, so destroying enemy1[9] early does not
        // start wave 7 before the red enemies arrive.
        yield return new WaitForSecondsRealtime(12f);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(-3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }

    private System.Collections.IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[10], new Vector2(-3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("cluster_bomb_1", new Vector2(0f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }

    private System.Collections.IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[8], new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("redwhiteenemy", new Vector2(3f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("red enemy", new Vector2(0f, transform.position.y), transform.rotation);
        enemyPool.Instance.spawnFromPool("redwhiteenemy", new Vector2(-3f, transform.position.y), transform.rotation);
        countgo = false;
        StopCoroutine("spawn8");
    }

    private System.Collections.IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        // Sets the static bosswarn flag on bgsound before enemy1[11] appears and, 3.5 seconds
        // later, enemy1[12] at the spawner's own position.
        bgsound.bosswarn = true;
        Instantiate(enemy1[11], new Vector2(0f, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[12], transform.position, transform.rotation);
        // countgo is never released here, so count stays at 9 and no further wave starts.
        go = false;
        StopCoroutine("spawn9");
    }

    private void Update()
    {
        // Searched every frame; spawned enemies hold back the next wave only if they carry the
        // "enemy" tag.
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        // Example: after wave 3 is cleared, count goes from 3 to 4, countgo and go turn true, and
        // the branch for 4 starts spawn4 and clears go in the same frame.
        if (enemies.Length == 0 && !countgo && !firstwave)
        {
            count++;
            countgo = true;
            go = true;
        }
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
