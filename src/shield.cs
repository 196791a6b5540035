using UnityEngine;

/// <summary>
/// Shield that follows the Player-tagged object and expires after 15 s with the upgrade, otherwise
/// 10 s.
/// </summary>
public class shield : MonoBehaviour {

    float dist;
    Vector3 v3Offset;
    Plane plane;
    Vector3 pos;

    GameObject player;
	// Use this for initialization
	void Start () 
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Stays where it is while no Player-tagged object exists, for example between lives.
        if (player != null)
            transform.position = player.transform.position;
        if (PlayerPrefs.GetInt("shieldtime") == 1)
            Destroy(gameObject, 15);
        else
            Destroy(gameObject, 10);
	}


    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "enemy1")
        {
            
        }
    }

}
