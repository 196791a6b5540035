/*
 * Returns this object to the shared object pool once it leaves the camera view, and reacts to
 * triggers: a maxattack contact deactivates it and a sheild contact gives it a random heading.
 */
using UnityEngine;

public class bulletdestroy : MonoBehaviour {
    Vector2 max;
    Vector2 min;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        min = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
        if (transform.position.y < min.y || transform.position.y > max.y || transform.position.x > max.x || transform.position.x < min.x)
        {
            UbhSingletonMonoBehavior<UbhObjectPool>.Instance.ReleaseGameObject(gameObject,false);
        }
    }





    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "maxattack")
        {
            gameObject.SetActive(false);
        }
 
        if (col.gameObject.tag == "sheild")
        {
            // Integer Random.Range yields -20 to 19 degrees.
            transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(-20, 20));

        }
    }

}
