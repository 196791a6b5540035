/*
 * Drives a boss enemy: two self-restarting coroutines alternate an aimed stream from the turret
 * with a seven-bullet fan, while trigger hits add weighted damage to count until die, polled every
 * frame, spawns an explosion and six star objects and removes the boss. The coroutines coordinate
 * only through StartCoroutine and StopCoroutine by name, so those strings must match the method
 * names. All waits use real time, so the firing rhythm ignores Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bossone : MonoBehaviour {
	/// <summary>
	/// Accumulated weighted damage rather than a hit count; reaching 300 kills the boss.
	/// </summary>
	float count;
	public GameObject bulet;
	public GameObject turet;
	public GameObject dieexplosion;
	public GameObject starsobject;
    // Use this for initialization
    void Start () {
        StartCoroutine("boss");
        StartCoroutine("boss1");
        count = 0;

    }
	
	// Update is called once per frame
	void Update () {
        die();
	}

    /// <summary>
    /// Fires one bullet from the turret every 0.23 s by starting a fresh copy of itself after each
    /// shot, so the stream runs until boss1 stops it by name.
    /// </summary>
    IEnumerator boss()
    {
        yield return new WaitForSecondsRealtime(0.23f);
        Instantiate(bulet, turet.transform.position, turet.transform.rotation);
        StartCoroutine("boss");
    }


    IEnumerator boss2()
    {
       
        yield return new WaitForSecondsRealtime(0.2f);
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 130));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 135));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 140));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 145));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 150));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 155));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 160));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -130));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -135));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -140));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -145));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -150));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -155));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, -160));

    }
    /// <summary>
    /// One attack cycle: 3 s of turret stream, a 0.6 s pause, a fan from 130 to 220 degrees in
    /// 15-degree steps, another 0.6 s, then the stream resumes and 1 s later the cycle restarts,
    /// giving a 5.2 s period between stops.
    /// </summary>
    IEnumerator boss1()
    {
        yield return new WaitForSecondsRealtime(3f);
        // Stopping by string halts the running boss coroutine that was started by that name, which
        // is what interrupts the self-restarting stream.
        StopCoroutine("boss");
        yield return new WaitForSecondsRealtime(0.6f);
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 130));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 145));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 160));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 175));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 190));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 205));
        Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 220));
        yield return new WaitForSecondsRealtime(0.6f);
        StartCoroutine("boss");
        yield return new WaitForSecondsRealtime(1);
        StartCoroutine("boss1");

    }

    /// <summary>
    /// Damage per hit: bullet1 1, bullet2 1.25, bullet3 1.5, bullet4 1.75, bullet5 2, rocket 4,
    /// laser 6. Every projectile but the laser is deactivated on contact, while the laser stays and
    /// adds 6 on each new trigger entry. For example, 300 bullet1 hits or 75 rocket hits reach the
    /// threshold.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "bullet1")
        {
            col.gameObject.SetActive(false);
            count++;
        }
        if (col.gameObject.tag == "bullet2")
        {
            col.gameObject.SetActive(false);
            count = count+1.25f;
        }
        if (col.gameObject.tag == "bullet3")
        {
            col.gameObject.SetActive(false);
            count = count + 1.5f;
        }
        if (col.gameObject.tag == "bullet4")
        {
            col.gameObject.SetActive(false);
            count = count + 1.75f;
        }
        if (col.gameObject.tag == "bullet5")
        {
            col.gameObject.SetActive(false);
            count = count + 2;
        }
       

        if (col.gameObject.tag == "rocket")
        {
            col.gameObject.SetActive(false);
            count = count + 4;
        }
        if (col.gameObject.tag == "laser")
        {
            count = count + 6;
        }
        // Shield objects touching the boss are destroyed outright rather than deactivated.
        if (col.gameObject.tag == "shield")
        {
            Destroy(col.gameObject);
        }
    }

    void die()
    {
       
        // Checked every frame from Update; Destroy removes the boss at the end of this frame, so
        // the explosion and stars spawn once.
        if (count >=300)
        {
            // Resets the static enemyspawn.num to zero before the boss is removed.
            enemyspawn.num = 0;
            Instantiate(dieexplosion, transform.position, Quaternion.identity);
            Instantiate(starsobject, transform.position, Quaternion.identity);
            Instantiate(starsobject, transform.position, Quaternion.identity);
            Instantiate(starsobject, transform.position, Quaternion.identity);
            Instantiate(starsobject, transform.position, Quaternion.identity);
            Instantiate(starsobject, transform.position, Quaternion.identity);
            Instantiate(starsobject, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        Debug.Log("boss died");

    }
}
