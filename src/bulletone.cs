/*
 * Moves an enemy bullet along its up axis each physics step and returns it to enemyPool when it
 * leaves the camera view or hits the player, falling back to Destroy when the pool has no entry
 * for its name.
 */
using UnityEngine;

public class bulletone : MonoBehaviour {
  
    Vector2 max;
    Vector2 min;
    public bool sunbullet;

    [SerializeField]
    private float bulletSpeed = 0.04f;

    // Use this for initialization
    void Start () {
		
	}
	
	/// <summary>
	/// Speed is per fixed step, so it does not depend on frame rate: 0.1 for sun bullets, otherwise
	/// bulletSpeed.
	/// </summary>
	void FixedUpdate () {
        if(Time.timeScale == 1)
        {
        if (sunbullet)
        {
                transform.Translate(transform.up * 0.1f, Space.World);
        }
        else
        {
                transform.Translate(transform.up * bulletSpeed, Space.World);
        }}

        min = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
        if (transform.position.y < min.y || transform.position.y > max.y || transform.position.x > max.x || transform.position.x < min.x)
        {
                if (enemyPool.Instance.isKeyPresent(trimGameobjectName()))
                {
                    enemyPool.Instance.addBackToPool(trimGameobjectName(), gameObject);
                }
                else
                {
                    Destroy(gameObject);
                }
            }
    }





    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "sheild")
        {
        }
        if (col.gameObject.tag == "player")
        {
            if (enemyPool.Instance.isKeyPresent(trimGameobjectName()))
            {
                enemyPool.Instance.addBackToPool(trimGameobjectName(), gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }
        if (col.gameObject.tag == "maxattack")
        {
            gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Unity names instantiated clones by appending "(Clone)", seven characters, so "orb(Clone)"
    /// becomes the pool key "orb".
    /// </summary>
    private string trimGameobjectName()
    {
        return gameObject.name.Substring(0, gameObject.name.Length - 7);
    }

}
