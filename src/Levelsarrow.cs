/*
 * Slides the spaceships object along x in steps of 5 to page through level choices: Start jumps it
 * to the furthest unlocked level, Update keeps pos matching its position, and a click on a left or
 * right arrow moves it one step.
 */
using UnityEngine;

public class Levelsarrow : MonoBehaviour
{
    private Renderer ren;

    public GameObject spaceships;

    public bool right;

    public bool left;

    private string shipname;

    private Vector3 pos;

    private void Start()
    {
        ren = GetComponent<Renderer>();
        // Each threshold overwrites the last, so x ends at -5 × (min(level, 10) − 1): a saved
        // level of 4 gives -15, while 0 or 1 leaves it unmoved. pos starts as zero, so y and z
        // become 0 once any branch runs.
        if (PlayerPrefs.GetInt("level") >= 2)
        {
            pos.x = -5f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 3)
        {
            pos.x = -10f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 4)
        {
            pos.x = -15f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 5)
        {
            pos.x = -20f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 6)
        {
            pos.x = -25f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 7)
        {
            pos.x = -30f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 8)
        {
            pos.x = -35f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 9)
        {
            pos.x = -40f;
            spaceships.transform.position = pos;
        }
        if (PlayerPrefs.GetInt("level") >= 10)
        {
            pos.x = -45f;
            spaceships.transform.position = pos;
        }
    }

    private void Update()
    {
        pos = spaceships.transform.position;
    }

    private void OnMouseDown()
    {
        ren.material.color = Color.red;
    }

    private void OnMouseUp()
    {
        ren.material.color = Color.white;
        if (left)
        {
            // Left steps stop at x = 0: from -5 one click reaches 0, and later clicks leave it
            // there.
            if (pos.x <= -5f)
            {
                pos.x += 5f;
            }
            spaceships.transform.position = pos;
        }
        if (right)
        {
            // Right steps stop at -45: from -40 a click gives -45, after which this check fails.
            if (pos.x >= -40f)
            {
                pos.x += -5f;
            }
            spaceships.transform.position = pos;
        }
    }
}
