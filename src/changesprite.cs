/*
 * Falling obstacle with a sprite picked at random once in Start; it drops 0.04 units per frame at
 * normal time scale and is destroyed below the bottom of the view or on touching the player.
 */
using UnityEngine;


public class changesprite : MonoBehaviour {
    int spriteIndex;
    public Sprite[] sprite;
    SpriteRenderer sr;
    Vector3 ypos;
    public GameObject smoke;
    Vector3 min;
    int count;
    // Use this for initialization
    void Start () {
        ypos = transform.position;
        spriteIndex = Random.Range(0, sprite.Length);
        sr = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        min = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));
        sr.sprite = sprite[spriteIndex];
        if (Time.timeScale == 1)
        {
            ypos.y -= 0.04f;
        }
        transform.position = ypos;
        if (transform.position.y < min.y)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D (Collider2D col)
    {
        if(col.gameObject.tag == "bullet1" || col.gameObject.tag== "bullet2")
        {
            count++;
            Destroy(col.gameObject);
            // count starts at 0, so the fourth bullet1 or bullet2 hit spawns smoke and destroys
            // the obstacle.
            if(count > 3)
            {
                Instantiate(smoke, transform.position,Quaternion.identity);
                Destroy(gameObject);
            }
        }
        if(col.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
