/*
 * Controls the player ship: it loops a shot sound, switches between three bullet emitters as
 * bullet pickups arrive, and turns trigger contacts into damage, pickups and death. Damage is
 * scaled by the difficulty stored in PlayerPrefs. Each hit tints the sprite red and shows the
 * remaining health as a percentage for two seconds. The static count and playerhealth are reset in
 * Awake and Start because static values outlive a scene. Hit damage is skipped while sheildpower
 * is true, which a three-second coroutine sets at startup and Update sets every frame while
 * restart.pausego is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class dragobject : MonoBehaviour
{
    public float buletspeed;
    float dist;
    Vector3 v3Offset;
    Ray ray;
    Vector3 v3Pos;
    Plane plane;
    Vector3 pos;
    Vector2 max;
    Vector2 min;
    public GameObject dieexplosion;
    public bool sheildpower;
    public GameObject sheild;
    public int incbulit;
    /// <summary>
    /// Bullet level: 1 to 3 choose which of bulit[0..2] is active. The value 4 is transient; Update
    /// turns it into a laser burst and sets count back to 3.
    /// </summary>
    public static int count = 1;
    int rocketcount;
    bool laseractive;
    public static float playerhealth;
    public AudioClip laser;
    public AudioClip coinCollectionSound;
    public AudioSource src;
    Vector2 inpos;
    bool dragmove;
    bool laserstop;
    public AudioClip powerUpSound;
    GameObject pooledobject;
    public List<GameObject> poolobjects;
    public const int enemyCollideDamage = 30;
    public const int enemyBulletDamage = 10;
    /// <summary>
    /// Entries 0 to 2 are the emitters that Startnow toggles. Entry 2 is also spawned as the rocket
    /// and entry 3 as the laser, so at least four entries are needed.
    /// </summary>
    public GameObject[] bulit;
    int j;
    private float healthPercentage;
    private TextMesh playerHealthPercentageText;
    private SpriteRenderer shipView;
    private Color initialShipColor;

    void Awake()
    {
        shipView = GetComponent<SpriteRenderer>();
        // Captured before any tween runs, so each damage flash returns to the original color even
        // when a hit lands mid-flash.
        initialShipColor = shipView.color;
        count = 1;

        StartCoroutine("startcollisionoff");
    }

    float speed = 0.05f;
    float playerBulletVolume = 0.5f;
    float starCollectionVolume = 1f;
    float powerUpsCollectionVolume = 1f;

    float damageMultiplyer;

    public int pooledamount = 20;
    public bool willgrow = true;

    void Start()
    {
        // Stays 1, as on easy, when the "difficulty" key is missing or holds any other string.
        damageMultiplyer = 1;
        switch (PlayerPrefs.GetString("difficulty"))
        {
            case ("easy"):
                damageMultiplyer = 1;
                break;
            case ("medium"):
                damageMultiplyer = 1.25f;
                break;
            case ("hard"):
                damageMultiplyer = 1.5f;
                break;
        }

        Startnow();

        playerhealth = maxHealth;

        playerHealthPercentageText = GetComponentInChildren<TextMesh>();
        HidePlayerHealthText();

        pos = transform.position;
        count = 1;

        src = gameObject.GetComponent<AudioSource>();
        dragmove = false;

        StartCoroutine("bulletsound");

    }

    public void Startnow()
    {
        // Counts other than 1 to 3 leave the emitters as they were, which is how level 4 keeps the
        // level 3 emitter active.
        if (count == 1)
        {
            bulit[0].gameObject.SetActive(true);
            bulit[1].gameObject.SetActive(false);
            bulit[2].gameObject.SetActive(false);
        }
        if (count == 2)
        {
            bulit[0].gameObject.SetActive(false);
            bulit[1].gameObject.SetActive(true);
            bulit[2].gameObject.SetActive(false);
        }
        if (count == 3)
        {
            bulit[0].gameObject.SetActive(false);
            bulit[1].gameObject.SetActive(false);
            bulit[2].gameObject.SetActive(true);
        }
    }

    IEnumerator startcollisionoff()
    {
        sheildpower = true;
        // Realtime, so the protection ends after three real seconds even while the game is paused.
        yield return new WaitForSecondsRealtime(3f);
        sheildpower = false;
        StopCoroutine("startcollisionoff");
    }

    void OnMouseUp()
    {
    }



    void OnMouseDown1()
    {
        // Builds a plane through the ship facing the camera. OnMouseDrag1 raycasts against this
        // plane and uses v3Offset, so this method must run first.
        plane.SetNormalAndPosition(Camera.main.transform.forward, transform.position);
        var mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        float _outDistance;
        plane.Raycast(mouseRay, out _outDistance);
        v3Offset = transform.position - mouseRay.GetPoint(_outDistance);
    }

    //drag the player with mouse

    void OnMouseDrag1()
    {
        Time.timeScale = 1;
        var mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        float _outDistance;
        plane.Raycast(mouseRay, out _outDistance);
        Vector3 _rayPoint = mouseRay.GetPoint(_outDistance);
        _rayPoint.y = _rayPoint.y + 0.4f;
        // The hit point is lifted 0.4 units, scaled by 1.1 about the origin, and then offset. For
        // example, a hit at (2, 1) with zero offset puts the ship at (2.2, 1.54).
        transform.position = (_rayPoint * 1.1f) + v3Offset;
        pos = transform.position;

    }

    //bullet with rocket power

    IEnumerator rocketgo()
    {
        yield return new WaitForSecondsRealtime(.5f);
        rocketcount++;
        Instantiate(bulit[2], transform.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(-20f, 20f)));
        // rocketcount is not reset in this class. The limit of 20 therefore spans all pickups, and
        // once it is reached each later pickup fires one rocket.
        if (rocketcount < 20)
        {
            StartCoroutine("rocketgo");
        }
        else
        {
            StopCoroutine("rocketgo");
        }
    }

    //laser beam

    IEnumerator lasergo()
    {
        yield return new WaitForSecondsRealtime(.1f);
        Instantiate(bulit[3], transform.position, Quaternion.Euler(0, 0, 0));
        yield return new WaitForSecondsRealtime(5.9f);
        laseractive = false;
        StopCoroutine("lasergo");
    }

    //sound effects

    IEnumerator bulletsound()
    {
        // Plays every 0.14 real seconds, including during pause; that is why Update mutes the
        // source instead of stopping the sound.
        yield return new WaitForSecondsRealtime(.14f);
        src.PlayOneShot(laser, playerBulletVolume);
        StartCoroutine("bulletsound");
    }

    void Update()
    {
        if (Time.timeScale <= .01)
        {
            src.mute = true;
        }
        else
        {
            src.mute = false;
        }
        inpos = Input.mousePosition;

        //initiate laser
        if (count == 4)
        {
            // A bullet pickup at level 3 makes count 4. This fires the laser once and drops count
            // back to 3, so the next pickup repeats it.
            StartCoroutine("lasergo");
            laseractive = true;
            count = 3;
        }
        if (!restart.pausego)
        {
            // Applied every frame while pausego is false, which overrides the reset in
            // startcollisionoff and blocks hit damage.
            sheildpower = true;
        }
    }

    //repositioning the player within screen range

    void repositioning()
    {
        min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        Vector2 pos = transform.position;
        pos.x = Mathf.Clamp(pos.x, -4f, 4f);
        transform.position = pos;
    }


    void move()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Touch touchnew = Input.GetTouch(0);
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector2 newdelta = Input.GetTouch(0).deltaPosition;
                float _outDistance;
                plane.Raycast(ray, out _outDistance);
                v3Pos = ray.GetPoint(_outDistance);
                v3Pos.y = v3Pos.y + 1.6f;
                // Screen.height / 14 is integer division. On a 1920-pixel screen, vertical
                // movement happens only for touches between 137 and about 1371 pixels from the
                // bottom.
                if (touchnew.position.y > Screen.height / 14)
                {
                    if (touchnew.position.y < Screen.height / 1.4)
                    {
                        // Mathf.Lerp clamps t at 1, so at 50 frames per second or slower
                        // (deltaTime of 0.02 or more) the ship jumps straight to the target.
                        pos.y = Mathf.Lerp(pos.y, newdelta.y + v3Pos.y, Time.deltaTime * 50);
                    }
                }
                pos.x = Mathf.Lerp(pos.x, newdelta.x + v3Pos.x, Time.deltaTime * 50);
                transform.position = pos;
            }
        }

        if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            dragmove = false;
        }
    }

    void moveplayer()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Touch touchpad = Input.GetTouch(0);
                Vector2 newdelta = Input.GetTouch(0).deltaPosition;
                Vector2 pos = transform.position;
                pos.x = Mathf.Clamp(pos.x, -4f, 4f);
                pos.y = Mathf.Clamp(pos.y, -7f, 7.5f);
                transform.position = pos;
                transform.Translate(newdelta.x * speed, newdelta.y * speed, 0f);
            }
        }
    }

    //player health reducing with collision and bullet hit

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "enemy")
        {
            if (!sheildpower)
            {
                playerhealth -= enemyCollideDamage * damageMultiplyer;
                ShowPlayerDamage();
                CalculateHealthPercentage();
                ShowHealthPercentage();
            }
        }

        if (col.gameObject.tag == "enemybullet1" || col.gameObject.tag == "enemy1" || col.gameObject.tag == "boss1")
        {
            if (!sheildpower)
            {
                playerhealth -= enemyBulletDamage * damageMultiplyer;
                ShowPlayerDamage();
                CalculateHealthPercentage();
                ShowHealthPercentage();
                // The outer test excludes the "enemy" tag here, so only enemybullet1 and enemy1
                // objects are deactivated; a boss1 contact deals damage but the boss stays.
                if (col.gameObject.tag == "enemybullet1" || col.gameObject.tag == "enemy1" || col.gameObject.tag == "enemy")
                {
                    if (!sheildpower)
                    {
                        col.gameObject.SetActive(false);
                    }
                }
            }
        }

        if (col.gameObject.tag == "star")
        {
            playerenter.points++;
            health.star++;
            PlayCoinCollectionSound();
            // Stars are pooled, so they go back to the pool rather than being destroyed.
            enemyPool.Instance.addBackToPool("Stars", col.gameObject);
        }
        if (col.gameObject.tag == "bulletpower")
        {
            count++;
            Startnow();
            PlayPowerUpCollectionSound();
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == "sheildpower")
        {
            Instantiate(sheild, transform.position, Quaternion.identity);
            PlayPowerUpCollectionSound();
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == "incbulletpowerup")
        {
            StartCoroutine("rocketgo");
            PlayPowerUpCollectionSound();
            Destroy(col.gameObject);
        }

        // Checked after every trigger, pickups included. Destroying the parent removes the whole
        // player hierarchy.
        if (playerhealth <= 0)
        {
            Instantiate(dieexplosion, transform.position, Quaternion.identity);
            Destroy(gameObject.transform.parent.gameObject);
        }
    }




    // SHEILD for player

    void sheilld()
    {
        if (sheildpower)
        {
            print("collider off");
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }
        else
        {
            gameObject.GetComponent<Collider2D>().enabled = true;
        }
    }

    public void PlayCoinCollectionSound()
    {
        src.PlayOneShot(coinCollectionSound, starCollectionVolume);
    }


    public void PlayPowerUpCollectionSound()
    {
        src.PlayOneShot(powerUpSound, powerUpsCollectionVolume);
    }

    void CalculateHealthPercentage ()
    {
        // Float result. Example: one medium-difficulty bullet (10 × 1.25) leaves 37.5 health, and
        // 37.5 × 100 / 50 = 75.
        healthPercentage = playerhealth * 100 / maxHealth;
    }

    private int maxHealth = 50;
    private float healthTextTime = 2f;
    private IEnumerator hideHealthText;

    void ShowHealthPercentage()
    {
        SetPlayerHealthText();
        ShowPlayerHealthText();
        // Each hit restarts the hide timer, so the text shows for two seconds after the last hit.
        if (hideHealthText != null)
            StopCoroutine(hideHealthText);
        hideHealthText = WaitBeforeHidingText(healthTextTime);
        StartCoroutine(hideHealthText);
    }

    void SetPlayerHealthText() {
        playerHealthPercentageText.text = healthPercentage.ToString() + "%";
    }

    void ShowPlayerHealthText() {
        playerHealthPercentageText.gameObject.SetActive(true);       
    }

    IEnumerator WaitBeforeHidingText(float time)
    {
        // Realtime, so the text still hides while the game is paused.
        yield return new WaitForSecondsRealtime(time);
        HidePlayerHealthText();
    }

    void HidePlayerHealthText() {
        playerHealthPercentageText.gameObject.SetActive(false);
    }

    void ShowPlayerDamage() {
        // Fades to red over 0.1 seconds, then back to the saved color over 0.15 seconds, in
        // sequence.
        Sequence s = DOTween.Sequence();
        s.Append(shipView.DOColor(Color.red, 0.1f));
        s.Append(shipView.DOColor(initialShipColor, 0.15f));
    }
}
