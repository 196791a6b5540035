/*
 * Runs a fixed chain of enemy waves from this spawner. Start launches the opening wave. Update
 * starts each of the nine later waves only when no object tagged "boss1" remains and the previous
 * wave coroutine has finished. Each wave spawns enemy1[0] at x = 0 on the spawner's height, then
 * 3.5 seconds later spawns that wave's own prefab at the spawner. The flags firstwave, countgo and
 * go let count advance once per cleared wave and start each wave coroutine once.
 */
using System.Collections;
using UnityEngine;

public class challenge : MonoBehaviour {

    /// <summary>
    /// Index 0 is spawned in every wave, and index k+1 is the main spawn of wave k: index 1 for the
    /// opening wave, up to index 10 for spawn9. The array therefore needs at least 11 entries.
    /// </summary>
    public GameObject[] enemy1;

    GameObject[] bosses;

    public float spawnTime;

    /// <summary>
    /// Counts the waves started after the opening one; only the values 1 to 9 start a coroutine.
    /// </summary>
    int count;

    /// <summary>
    /// Raised together with count and cleared as soon as the matching coroutine starts, so a wave
    /// is never launched twice.
    /// </summary>
    bool go;

    /// <summary>
    /// Stays true from the moment count advances until the wave coroutine finishes. This keeps
    /// count from advancing during the 4.5 seconds of spawning, even while no boss exists.
    /// </summary>
    bool countgo;

    bool firstwave = true;

    public static int num = 0;
	// Use this for initialization
	void Start () {
        count = 0;
        countgo = false;
        num = 0;
        StartCoroutine("spawn");
    }

    IEnumerator spawn()
    {
        // Realtime waits keep counting while Time.timeScale is 0, so wave timing does not pause
        // with the game.
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[1], transform.position, transform.rotation);
        // Cleared only after both spawns, so Update cannot begin counting waves during the opening
        // wave.
        firstwave = false;
        StopCoroutine("spawn");
    }

    IEnumerator spawn1()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[2], transform.position, transform.rotation);
        // Reopens the gate in Update, so the next wave starts on the first frame with no
        // boss1-tagged object.
        countgo = false;
        StopCoroutine("spawn1");
    }

    IEnumerator spawn2()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0,transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[3], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn2");
    }

    IEnumerator spawn3()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[4], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn3");
    }

    IEnumerator spawn4()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[5], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn4");
    }
    IEnumerator spawn5()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[6], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn5");
    }

    IEnumerator spawn6()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[7], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn6");
    }

    IEnumerator spawn7()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[8], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn7");
    }

    IEnumerator spawn8()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[9], transform.position, transform.rotation);
        countgo = false;
        StopCoroutine("spawn8");
    }

    IEnumerator spawn9()
    {
        yield return new WaitForSecondsRealtime(1f);
        Instantiate(enemy1[0], new Vector2(0, transform.position.y), transform.rotation);
        yield return new WaitForSecondsRealtime(3.5f);
        Instantiate(enemy1[10], transform.position, transform.rotation);
        // Unlike the earlier waves, this clears go and leaves countgo true, so the condition in
        // Update never holds again and count stays at 9.
        go = false;
        StopCoroutine("spawn9");
    }

    // Update is called once per frame
    void Update ()
    {
        bosses = GameObject.FindGameObjectsWithTag("boss1");

        // Example: after the opening wave, the first frame without a boss1 object makes count 1
        // and starts spawn1. When spawn1 ends, the next such frame makes count 2.
        if (bosses.Length == 0 && countgo == false && firstwave == false)
        {
            count++;
            countgo = true;
            go = true;
        }
        
        if (count == 1 && go == true)
        {
            StartCoroutine("spawn1");
            go = false;
        }
        if(count == 2 && go == true)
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
