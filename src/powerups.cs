/*
 * Spawns pickups and asteroids on a timer kept by this component. Update advances runningTime by
 * the frame delta, then SpawnAllObjects checks each schedule in turn. One shield appears at a
 * random second, one special power-up appears at 60 s, a bullet power-up appears every 20 s and an
 * asteroid every 4 s.
 */
using UnityEngine;

public class powerups : MonoBehaviour {

	public GameObject bulletpower;
    public GameObject sheildpower;
    public GameObject asteroids;
    public GameObject incbulletpowerup;
    /// <summary>
    /// Seconds since Start in scaled time. Only Timer increases it, so any outside call to Timer
    /// also moves every schedule forward.
    /// </summary>
    float runningTime;
    float nextPowerUpSpawn;
    float nextAsteroidSpawn;
    float randomNumberSheild;
    bool hasSheildSpawned;
    bool hasSpecialPowerSpawned;
    public float Timer()
    {
        runningTime += Time.deltaTime;
        return runningTime;

    }
	// Use this for initialization
	void Start () {
        runningTime = 0; 
        nextPowerUpSpawn = runningTime + 20;
        nextAsteroidSpawn = runningTime + 4;
        // The integer overload excludes its maximum, so the shield spawns at a whole second from
        // 11 to 29.
        randomNumberSheild = Random.Range(11,30);
    }
	
	// Update is called once per frame
	void Update () {
       
        Timer();
        SpawnAllObjects();
        
    }
    public void SpawnSheild()
    {
        if( randomNumberSheild  <= runningTime && !hasSheildSpawned)
        {
            hasSheildSpawned = true;

            Instantiate(sheildpower, new Vector3(Random.Range(4, -4), transform.position.y, 0), Quaternion.identity);
        }
    }
    public void SpawnSpecialAbility()
    {
        if(runningTime>= 60 && !hasSpecialPowerSpawned)
        {
            hasSpecialPowerSpawned = true;
            Instantiate(incbulletpowerup, new Vector3(Random.Range(4, -4), transform.position.y, 0), Quaternion.identity);
        }
    }
    public void SpawnPowerUps()
    {
        // Each call adds only one step, so after a long frame the missed spawns arrive one per
        // frame until nextPowerUpSpawn passes runningTime again.
        if (runningTime >= nextPowerUpSpawn)
        {
            // One every 20 s: 20, 40, 60, 80 s.
            nextPowerUpSpawn = nextPowerUpSpawn + 20;
            Instantiate(bulletpower, new Vector3(Random.Range(4, -4), transform.position.y, 0), Quaternion.identity);
        }
    }
    public void SpawnAsteroids()
    {
        if(runningTime >= nextAsteroidSpawn)
        {
            // Asteroids repeat the same way, one every 4 s.
            nextAsteroidSpawn = nextAsteroidSpawn + 4;
            // Asteroids spawn at a fixed height of 11, unlike the pickups, which use this object's
            // y.
            Instantiate(asteroids, new Vector3(Random.Range(4, -4), 11, 0), Quaternion.identity);
        }
    }
    public void SpawnAllObjects()
    {
        SpawnSheild();
        SpawnSpecialAbility();
        SpawnPowerUps();
        SpawnAsteroids();
    }
}
