/*
 * Moves this object along its up direction each frame and destroys it once it passes the top edge
 * of the main camera's view.
 */
using UnityEngine;

public class maxattack : MonoBehaviour
{
    private void Update()
    {
        // A boostpower pref of 1 gives 0.1 units per frame, otherwise 0.08.
        if (PlayerPrefs.GetInt("boostpower") == 1)
        {
            transform.Translate(transform.up * 0.1f, Space.World);
        }
        else
        {
            transform.Translate(transform.up * 0.08f, Space.World);
        }
        var point = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));

        if (transform.position.y > point.y)
        {
            Destroy(gameObject);
        }
    }
}
