using UnityEngine;



/// <summary>
/// Moves an object downward each frame and hands it back to the enemy pool under "Stars" once it
/// leaves the bounds.
/// </summary>
public class offscreendestroy : MonoBehaviour {
    // script that does checks on objects position
    
    Vector2 max; // position of objects in view
    Vector2 min;

    public float force = 1f;
    float x;


    /// <summary>
    /// Only objects tagged star get a sideways drift of up to 0.05 units a frame; others keep x at
    /// 0 and fall straight down.
    /// </summary>
    void Awake()
    {
        if (gameObject.tag == "star")
        {
            // stars drift randomly left or right
            x = Random.Range(-0.05f, 0.05f);
        }

    }
    void Start () {
		
	}
	

	void Update () {
       // moves only while the game is not paused, so objects stop when timeScale is 0 
        if (Time.timeScale>0.1f) {
            // The drift is not multiplied by deltaTime, so sideways speed depends on frame rate
            // while the fall does not.
            transform.Translate(x, Time.deltaTime * -force, 0);
        }
        // checks if the object has left the view and returns it to the pool if so
        min= Camera.main.ViewportToWorldPoint(new Vector2(0,0));
        // The upper bound uses viewport 2,2, so objects may travel past the right and top edges by
        // a full screen before return.
        max = Camera.main.ViewportToWorldPoint(new Vector2(2,2));
        if (transform.position.y<min.y || transform.position.y > max.y || transform.position.x>max.x || transform.position.x < min.x) {
            enemyPool.Instance.addBackToPool("Stars", gameObject);
        }
    }
      }
