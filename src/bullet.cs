/*
 * Moves player, enemy, rocket and laser projectiles according to their flag fields, and returns
 * any that leave the camera view to the shared object pool. Movement is a fixed step per frame and
 * runs only at exactly normal time scale, so a timeScale of 0 freezes them. Lasers instead stick
 * to the object tagged Player and are destroyed after a lifetime chosen by the maxattack
 * preference.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
   
    public bool enemybulit;
    public bool playerbulit;
    public bool rocket;
    public bool laser;
    GameObject player;
    Plane plane;
    Quaternion facing;
    private Vector3 pos;
    private Vector3 ypos;
    private Vector2 max;
    private Vector2 min;
    private string playerName;
    // Use this for initialization
    void Start () {
        ypos = transform.position;
        playerName = PlayerPrefs.GetString("playername");
        facing = transform.rotation;

    }
	
	// Update is called once per frame
	void Update () {
        // Bounds are recomputed every frame from the viewport corners, so a moving camera is
        // followed.
        min = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
        player = GameObject.FindGameObjectWithTag("Player");
        if (transform.position.y < min.y || transform.position.y > max.y || transform.position.x > max.x || transform.position.x < min.x)      
        {
            UbhSingletonMonoBehavior<UbhObjectPool>.Instance.ReleaseGameObject(gameObject,false);
        }
        if (Time.timeScale == 1)
        {
            // Speeds are world units per frame along the bullet's own up axis: 0.4 player, 0.1
            // enemy, 0.25 rocket; the flags are independent, so two set flags add their steps.
            if (playerbulit)
            {

                transform.Translate(transform.up * 0.4f, Space.World);
            }

            if (enemybulit)
            {

                transform.Translate(transform.up * 0.1f, Space.World);
            }
            if (rocket)
            {
                transform.Translate(transform.up * 0.25f, Space.World);
            }
            if (laser)
            {
                if (dragobject.playerhealth <= 0)
                {
                    Destroy(gameObject);
                }
                // Needs an object tagged Player to exist, found by the lookup earlier in this
                // method.
                transform.position = player.transform.position;
                if(PlayerPrefs.GetInt("maxattack") == 1)
                {
                    Destroy(gameObject,7);
                }
                else
                {
                    Destroy(gameObject, 5);
                }
            }
        }
    }
    /// <summary>
    /// Drags the object toward the touch point, raised by 3 units, with a lerp factor of deltaTime
    /// times 50, about 0.83 at 60 frames per second; y only follows while the touch lies between
    /// one fourteenth and 1/1.4 of the screen height, e.g. 100 to 1000 pixels on a 1400-pixel
    /// screen.
    /// </summary>
    void move()
    {
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Touch touch = Input.GetTouch(0);
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                float enter;
                plane.Raycast(ray, out enter);
                Vector3 RayPoint = ray.GetPoint(enter);
                RayPoint.y += 3;
                if (touch.position.y > Screen.height / 14)
                {
                    if (touch.position.y < Screen.height / 1.4)
                    {

                        pos.y = Mathf.Lerp(pos.y, RayPoint.y, Time.deltaTime * 50.0f);
                    }
                }
                pos.x = Mathf.Lerp(pos.x, RayPoint.x, Time.deltaTime * 50.0f);

                transform.position = pos;

            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "sheild" && enemybulit)
        {
            // The int overload of Random.Range excludes its maximum, so the new heading is -20 to
            // 19 degrees.
            transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(-20, 20));
        }


        if (col.gameObject.tag == "player" && laser)
        {
            return;
        }
    }
}
