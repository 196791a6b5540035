/*
 * Runs one enemy. It takes damage from player projectiles by tag and shows the remaining fraction
 * on a bar. It fires bullets from timed coroutines and moves down the screen with a stop-and-go
 * pause. When it dies or leaves the screen it spawns effects and score, then goes back to the
 * enemy pool or is destroyed. Each physics step first repeats the start-up setup if the enemy came
 * back from the pool, then checks the screen edge, then death, then moves. Bosses (enemey4) die
 * through a separate branch with explosions, bonus stars and the victory panel.
 */
using UnityEngine;
using System.Collections;
using Sirenix.OdinInspector;
using UnityEngine.SceneManagement;

public class Destroyer : MonoBehaviour {


    public GameObject bulet;
    /// <summary>
    /// Difficulty-scaled starting health, set once in Start; count is reset to it on death and
    /// before the enemy goes back to the pool.
    /// </summary>
    float healthStore;
    GameObject spriteStore;
    /// <summary>
    /// Set when the enemy goes back to the pool; the first FixedUpdate after it is reused runs
    /// respawnFunction, which clears it.
    /// </summary>
    public bool respawned;
    GameObject barStore;
    /// <summary>
    /// Start-time values of movego and movement, restored on death so a pooled enemy begins its
    /// next life the same way.
    /// </summary>
    bool moveGoDefault;
    bool movementDefault;
    float time;
    bool hasStopped;
    GameObject player;
    GameObject canvas;
    public bool groupEnemy;
    /// <summary>
    /// Health at a full bar: the bar fraction is count / curntcount.
    /// </summary>
    float curntcount;
    /// <summary>
    /// Last bar fraction; the boss also uses it to place its 10% damage explosions.
    /// </summary>
    float calccount;
    public float count;
    public GameObject colorsprite;
    Vector2 min;
    public GameObject instpoint;
    public GameObject dieexplosion;
    public GameObject starsobject;
    public bool enemey1;
    public bool enemey2;
    public bool enemey3;
    public bool enemey4;
    Vector2 ypos;
    Renderer ren;
    public bool movego;
    public bool silvergroup;
    public bool golden;
    public GameObject bar;
    public float iniwait;
    public float afterwait;
    public bool movement;
    public GameObject victor;
    [SerializeField] float movementSpeed;
    /// <summary>
    /// Static, so every Destroyer shares it: any enemy resets it to false when it starts or
    /// respawns, and any enemy sets it to true on a bullet1 hit.
    /// </summary>
    public static bool go = false;
    public GamePlayUIManger gamePlayUIManger;
    Vector3 explosionPosition;
    Vector3 bonusStarPosition;
    int explosionCounter;
    int bonusStarCounter;
    float multiplier;
    /// <summary>
    /// Bar fraction at the last boss damage explosion; it starts at 2, above any fraction, so the
    /// first 10% step can fire.
    /// </summary>
    float healthPercentagePreviousValue = 2f;
	public Material enemyColour;
	void Awake () {
        player = GameObject.FindWithTag("Player");
        canvas = GameObject.FindWithTag("Canvas");
	}
    /// <summary>
    /// Sets up health, the colour material and movement defaults, then starts coroutines by enemy
    /// kind. respawnFunction repeats the part from time = 0 onward for reused enemies, so the
    /// difficulty scaling happens once per object.
    /// </summary>
    void Start()
    {
        multiplier = 1;
        // An unknown or missing difficulty counts as easy. Example: count 20 on "hard" becomes 40.
        switch (PlayerPrefs.GetString("difficulty"))
        {
            case "easy":
                multiplier = 1;
                break;
            case "medium":
                multiplier = 1.5f;
                break;
            case "hard":
                multiplier = 2f;
                break;
        }
        count *= multiplier;
        healthStore = count;
        spriteStore = colorsprite;
		// Renderer.material gives this renderer its own copy, so the red flash in colorchange
		// tints only this enemy.
		enemyColour = colorsprite.GetComponent<Renderer> ().material;
        barStore = bar;
        time = 0;
        moveGoDefault = movego;
        movementDefault = movement;
        curntcount = count;
        go = false;
        ren = GetComponent<Renderer>();
        if (enemey1 == true)
        {
            StartCoroutine("bulitgo");
        }
        ypos = transform.position;
        if (movement == true)
        {
            if (enemey1 == true && golden == false && !enemyPool.Instance.isKeyPresent(trimGameobjectName()))
            {
                // Removed after 4.42 s; a pooled one goes back to its pool when it leaves the screen.
                Destroy(gameObject, 4.42f);
            }
            if (enemey2 == true)
            {
                StartCoroutine("enemy2bulit");
            }
        }

        if (enemey4 == true)
        {
            StartCoroutine("bossanime");
            gameObject.transform.parent = null;
            gamePlayUIManger = GameObject.FindWithTag("Canvas").GetComponent<GamePlayUIManger>();
        }
    }

    /// <summary>
    /// Repeats the per-life part of Start for a pooled enemy. It refills the bar (healthStore /
    /// healthStore is 1), clears the timers and pause state, and restarts the coroutines that die()
    /// stopped. The caller must already have reset count to healthStore, because curntcount copies
    /// count here.
    /// </summary>
    public void respawnFunction()
    {
        respawned = false;
        curntcount = count;
        time = 0;
        hasStopped = false;
        Healthbar(healthStore / healthStore);
        go = false;
        ren = GetComponent<Renderer>();
        if (enemey1 == true)
        {
            StartCoroutine("bulitgo");
        }
        ypos = transform.position;
        if (movement == true)
        {
            if (enemey1 == true && golden == false && !enemyPool.Instance.isKeyPresent(trimGameobjectName()))
            {
                Destroy(gameObject, 4.42f);
            }
            if (enemey2 == true)
            {
                StartCoroutine("enemy2bulit");
            }
        }


        if (enemey4 == true)
        {
            StartCoroutine("bossanime");
            gameObject.transform.parent = null;
            gamePlayUIManger = GameObject.FindWithTag("Canvas").GetComponent<GamePlayUIManger>();
        }
    }

    /// <summary>
    /// Adds the step length to time and returns the total, so each call moves the clock forward;
    /// FixedUpdate calls it at most once per step.
    /// </summary>
    public float enemyTimer()
    {
        time += Time.deltaTime;
        return time;
    }
    /// <summary>
    /// The respawn reset runs before the screen-edge and death checks, so those checks see the
    /// restored health and state.
    /// </summary>
    void FixedUpdate () {
        if (respawned)
            respawnFunction();

        offscreen ();
        die ();

        // Normal speed applies only while restart.pausego is true: movementSpeed + 0.01 world
        // units per step along the enemy's own down direction.
        if (Time.timeScale == 1&& movego == true && restart.pausego == true) {
	
			transform.Translate(-transform.up*(movementSpeed+0.01f), Space.World);
        }
        // At a time scale of exactly 0.2 the enemy creeps a fixed 0.02 units per step, whatever
        // movementSpeed and pausego are.
        if (Time.timeScale == 0.2f&& movego == true) {
			transform.Translate(-transform.up*(0.02f), Space.World);

        }

        


        // Stop-and-go: after iniwait - 1 seconds, movego flips and the clock restarts; once
        // stopped, it flips back after afterwait seconds and stays on. Example: iniwait 3 and
        // afterwait 1.5 give about 2 s of moving, 1.5 s standing still, then moving again.
        if (!hasStopped ) {
            if (enemyTimer() > iniwait - 1) {
                movego = !movego;
                hasStopped = !hasStopped;
                time = 0;
            }
        }
        else if (hasStopped == true && movego == false && enemyTimer() > afterwait)
        movego = !movego;
    }

    IEnumerator movepause() {

        yield return new WaitForSecondsRealtime(iniwait);
        movego = false;
       

        yield return new WaitForSecondsRealtime(afterwait);
        movego = true;
    }


    /// <summary>
    /// Turns on the boss Animator 1.8 real seconds after it starts, whatever the time scale.
    /// </summary>
    IEnumerator bossanime() {
        yield return new WaitForSecondsRealtime(1.8f);
        gameObject.GetComponent<Animator>().enabled = true;
    }




    /// <summary>
    /// Below the bottom edge of the main camera's view, the enemy leaves without giving score: it
    /// goes back to its pool with health reset, or is destroyed if no pool has its name.
    /// </summary>
    void offscreen(){
        Vector2 max = Camera.main.ViewportToWorldPoint(new Vector2(1,1));
        Vector2 min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        if (transform.position.y < min.y) {
            if (enemyPool.Instance.isKeyPresent(trimGameobjectName())) {
                count = healthStore;
                respawned = true;
                enemyPool.Instance.addBackToPool(trimGameobjectName(), gameObject);
            } else {
                Destroy(gameObject);
            }
        }
	}
    /// <summary>
    /// Drops the last seven characters, the "(Clone)" that Unity adds to instantiated objects:
    /// "enemy1(Clone)" gives the pool key "enemy1". A name shorter than seven characters makes
    /// Substring throw.
    /// </summary>
    string trimGameobjectName()
    {
        return gameObject.name.Substring(0, gameObject.name.Length - 7);
    }
    /// <summary>
    /// Fires five shots 1.8 real seconds apart, taken from the "enemybullet 2" pool when it exists
    /// and otherwise instantiated from bulet at instpoint.
    /// </summary>
    IEnumerator enemy2bulit() {
        
        // The int overload of Random.Range excludes its maximum, so this always waits 1 second.
        yield return new WaitForSecondsRealtime(Random.Range(1, 2));

        for (int i = 0; i < 5; i++)
        {
            if (!enemyPool.Instance.isKeyPresent("enemybullet 2"))
            {
                Instantiate(bulet, instpoint.transform.position, Quaternion.Euler(0, 0, -180));
            }
            else
            {
                enemyPool.Instance.spawnFromPool("enemybullet 2", transform.position, Quaternion.Euler(0, 0, -180));
            }
           
            yield return new WaitForSecondsRealtime(1.8f);
        }
    }
    
    /// <summary>
    /// Repeating fire loop: it waits 2.3 to 2.7 real seconds, fires, then starts a new copy of
    /// itself. It keeps running until die() calls StopAllCoroutines or the object is deactivated.
    /// </summary>
    IEnumerator bulitgo(){
        yield return new WaitForSecondsRealtime(Random.Range(2.3f, 2.7f));
        if (enemyPool.Instance.isKeyPresent("enemybullet") == false && enemey1 == true)
        {
            // Integer angles from -190 to -171 spread each shot about ten degrees either side of
            // -180.
            Instantiate(bulet, instpoint.transform.position, Quaternion.Euler(0, 0, Random.Range(-190, -170)));
        }
        else if(enemey1 == true)
        {
            // Pooled bullets appear at the enemy's own position, not at instpoint.
            enemyPool.Instance.spawnFromPool("enemybullet", transform.position, Quaternion.Euler(0, 0, Random.Range(-190, -170)));
        }
        if (enemey2 == true)
        {
        }
        // Three-way spread: instpoint's own rotation plus -175 and -185 degrees, always newly
        // instantiated.
        if (enemey3 == true)
        {
            Instantiate(bulet, instpoint.transform.position , instpoint.transform.rotation);
            Instantiate(bulet, instpoint.transform.position , Quaternion.Euler(0, 0, -175));
            Instantiate(bulet, instpoint.transform.position , Quaternion.Euler(0, 0, -185));
        }
       
        StartCoroutine(bulitgo());
    }


    IEnumerator boss1()
    {
        yield return new WaitForSecondsRealtime(0.15f);
        if (enemey4 == true)
        {
            if (count < 100f)
            {
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 130));
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 145));
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 160));
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 175));
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 190));
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 205));
                Instantiate(bulet, transform.position, Quaternion.Euler(0, 0, 220));
                yield return new WaitForSecondsRealtime(1f);
            }
            if (count > 100f)
            {
                Instantiate(bulet, Random.insideUnitSphere * 2f + transform.position,Quaternion.Euler(0.0f, 0.0f, Random.Range(130f, 220f)));
            }
        }
        StartCoroutine(boss1());

    }

   /// <summary>
   /// Flashes the material red for 0.03 real seconds; each hit starts another flash.
   /// </summary>
   IEnumerator colorchange(){
		enemyColour.color = Color.red;
		yield return new WaitForSecondsRealtime(0.03f);
		enemyColour.color = Color.white;
	}
    /// <summary>
    /// Sets the bar's x scale to the given fraction and keeps its y: 1 is full, 0.5 is half.
    /// </summary>
    void Healthbar (float health)
    {
        bar.transform.localScale = new Vector2(health, bar.transform.localScale.y);
    }



    /// <summary>
    /// Each damaging tag takes a fixed amount from count and redraws the bar from count /
    /// curntcount. Example: with 40 at full health, one bullet3 hit leaves 38.75 and a bar of
    /// 0.96875. Bullets and rockets are deactivated on contact; maxattack and laser are not. die()
    /// handles death on the next physics step.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        
        if (col.gameObject.tag == "maxattack")
        {
            StartCoroutine("colorchange");
            count = count - 50f;

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "bullet1")
        {
            col.gameObject.SetActive(false);
            // Of all the tags, only bullet1 sets the shared static go flag.
            go = true;
            StartCoroutine("colorchange");

            count = count - 0.75f;

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "bullet2")
        {
            col.gameObject.SetActive(false);
            StartCoroutine("colorchange");

            count = count - 1f;

            calccount = count / curntcount;

            Healthbar(calccount);

        }
        else if (col.gameObject.tag == "bullet3")
        {
            col.gameObject.SetActive(false);
            StartCoroutine("colorchange");

            count = count - 1.25f;

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "bullet4")
        {
            col.gameObject.SetActive(false);
            StartCoroutine("colorchange");

            count = count - 1.5f;

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "bullet5")
        {
            col.gameObject.SetActive(false);
            StartCoroutine("colorchange");

            count = count - 1.75f;

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "rocket")
        {
            col.gameObject.SetActive(false);
            StartCoroutine("colorchange");

            count = count - 4f;

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "laser")
        {
            // A laser's first contact deals 6; OnTriggerStay2D then takes 0.4 each physics step
            // while it still overlaps.
            count = count - 6f;
            StartCoroutine("colorchange");

            calccount = count / curntcount;

            Healthbar(calccount);
        }
        else if (col.gameObject.tag == "shield" && enemey4 == false)
        {
            // The shield removes a non-boss enemy at once, with an explosion but no stars or
            // score.
            enemyPool.Instance.spawnFromPool("dieexplosion", transform.position, Quaternion.identity);
           if(enemyPool.Instance.isKeyPresent(trimGameobjectName()))
            {
                count = healthStore;
                respawned = true;
                enemyPool.Instance.addBackToPool(trimGameobjectName(), gameObject);
            }
           else
            {
                Destroy(gameObject);
            }
        }

    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "laser")
        {
            count = count - 0.4f;
            StartCoroutine("colorchange");

            calccount = count / curntcount;

            Healthbar(calccount);
        }
    }
    

    /// <summary>
    /// Non-boss death: an explosion, pooled stars (two for group enemies, three otherwise), +70
    /// score and one more kill. The enemy is then reset to its start state and goes back to its
    /// pool or is destroyed.
    /// </summary>
    void die()
    {
        if (count <= 0 && enemey4 == false)
        {
            // "goldenenemy" uses its own dieexplosion prefab instead of the pooled explosion.
            if (trimGameobjectName() != "goldenenemy")
            {
                enemyPool.Instance.spawnFromPool("dieexplosion", transform.position, Quaternion.identity);
            } else {
                Instantiate(dieexplosion, transform.position, Quaternion.identity);
            }
            if(groupEnemy == true)
            {
                enemyPool.Instance.spawnFromPool("Stars", transform.position, Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(0.5f,0,0), Quaternion.identity);
            }
            else
            {
                enemyPool.Instance.spawnFromPool("Stars", transform.position, Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(0.5f, 0, 0), Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(-0.5f, 0.2f, 0), Quaternion.identity);
            }
            playerenter.enemy++;
            playerenter.score += 70;
            count = healthStore;
			enemyColour.color = Color.white;
            movego = moveGoDefault;
            movement = movementDefault;
            // Stops bulitgo and the other loops; respawnFunction starts them again when the enemy
            // is reused.
            StopAllCoroutines();

            if (enemyPool.Instance.isKeyPresent(trimGameobjectName()))
            {
                respawned = true;
                enemyPool.Instance.addBackToPool(trimGameobjectName(), gameObject);
            }
            else
            {
                Destroy(gameObject);
            }

        }
        if (enemey4)
        {
            
            // Boss damage explosion at each 10% health step; storing calccount stops the same
            // fraction from firing again.
            if (shouldExplosionSpawn())
            {
                enemyPool.Instance.spawnFromPool("dieexplosion", transform.position, Quaternion.identity);
                
                healthPercentagePreviousValue = calccount;
            }
            // Boss death needs count at or below zero and the SpriteRenderer still enabled; the
            // object is deactivated at the end, so FixedUpdate stops running.
            if (count <= 0 && gameObject.GetComponent<SpriteRenderer>().enabled == true)
            {
                // From the boss at (x,y), each pass spawns at x, x+1 and x-1, then moves 1 unit up:
                // two rows of three. The boss itself stays where it is.
                explosionPosition = gameObject.transform.position;
                
                for ( explosionCounter = 0; explosionCounter < 2; explosionCounter++)
                {
                    enemyPool.Instance.spawnFromPool("dieexplosion", explosionPosition, Quaternion.identity);
                    explosionPosition = new Vector3(transform.position.x + 1f, explosionPosition.y); 
                    
                    enemyPool.Instance.spawnFromPool("dieexplosion", explosionPosition, Quaternion.identity);
                    explosionPosition = new Vector3(transform.position.x - 1f, explosionPosition.y);
                    enemyPool.Instance.spawnFromPool("dieexplosion", explosionPosition, Quaternion.identity);

                    explosionPosition = new Vector3(transform.position.x, explosionPosition.y + 1);
                }

                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(1f, 2f, 0), Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(0f, 1f, 0), Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(-1f, 0, 0), Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(-2f, -1, 0), Quaternion.identity);
                enemyPool.Instance.spawnFromPool("Stars", transform.position + new Vector3(2f, -2f, 0), Quaternion.identity);

                // In the scene named "chalenge", the bonus stars and the victory panel appear only
                // for a boss whose starting health was 850.
                if (SceneManager.GetActiveScene().name != "chalenge" || curntcount == 850)
                {
                    SpawnBonusStars();
                    gamePlayUIManger.StartCoroutineforVictoryPanel();
                }
                playerenter.enemy++;
                playerenter.score += 200;
                gameObject.SetActive(false);
            }

            
            
        }
    }

    /// <summary>
    /// True when calccount has not dropped below the fraction saved at the last boss explosion.
    /// </summary>
    private bool IsExplosionSpawned()
    {
        if(healthPercentagePreviousValue > calccount)
        {
            return false;
        }
        return true;
    }

    private bool isHealthBetweenRange()
    {
        if (calccount > 0 && calccount < 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Cuts the fraction down to whole percent and tests for a multiple of ten: 0.905 gives 90 and
    /// passes, 0.895 gives 89 and fails. Any fraction from 0.90 up to just under 0.91 passes.
    /// </summary>
    private bool isHealthDivisibleByTen()
    {
        if ((int)(calccount * 100) % 10 == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// All three tests must pass: health inside (0, 1), in a 10% band, and lower than at the last
    /// explosion. Since only the last value is saved, a further hit inside the same band, such as
    /// 0.905 and then 0.902, passes as well.
    /// </summary>
    private bool shouldExplosionSpawn()
    {
        if (!IsExplosionSpawned() && isHealthDivisibleByTen() && isHealthBetweenRange())
        {
            return true;
        }
        return false;
    }

    private void ShowVictoryMenu()
    {
        Instantiate(victor, new Vector3(0f,0f,0f), Quaternion.identity);
        Singleton<BackButton>.instance.isPauseEnabled = true;
        PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
        restart.pausego = false;
    }
	
	void SpawnBonusStars()
	{
        for (bonusStarCounter = 0; bonusStarCounter <= 4; bonusStarCounter++)
        {
            // A row of five, 2 units apart around the boss, one row higher each pass: a 5 by 5 grid.
            bonusStarPosition = new Vector3(transform.position.x, transform.position.y + bonusStarCounter);
            enemyPool.Instance.spawnFromPool("Stars", bonusStarPosition, Quaternion.identity);
            bonusStarPosition = new Vector3(transform.position.x + 2f, transform.position.y + bonusStarCounter);
            enemyPool.Instance.spawnFromPool("Stars", bonusStarPosition, Quaternion.identity);
            bonusStarPosition = new Vector3(transform.position.x + 4f, transform.position.y + bonusStarCounter );
            enemyPool.Instance.spawnFromPool("Stars", bonusStarPosition, Quaternion.identity);
            bonusStarPosition = new Vector3(transform.position.x - 2f, transform.position.y + bonusStarCounter);
            enemyPool.Instance.spawnFromPool("Stars", bonusStarPosition, Quaternion.identity);
            bonusStarPosition = new Vector3(transform.position.x - 4f, transform.position.y + bonusStarCounter );
            enemyPool.Instance.spawnFromPool("Stars", bonusStarPosition, Quaternion.identity);
        }
	}
    void DestroyBoss()
    {
        playerenter.enemy++;
        playerenter.score += 200;
        player.transform.position = new Vector3(transform.position.x + 20f, transform.position.y);
        canvas.SetActive(false);
    }
}
