/*
 * Turns a level icon white and hides its lock object once the saved "level" progress reaches that
 * icon. It also shows a rating prompt when two PlayerPrefs values match.
 */
using UnityEngine;

public class levelicon : MonoBehaviour {
    /// <summary>
    /// Indices 1 to 10 are read, so the array needs at least 11 entries. An icon flagged at index 1
    /// turns white with no progress check.
    /// </summary>
    public bool[] level;
    /// <summary>
    /// Level k hides levels[k-2], so entries 0 to 8 are used.
    /// </summary>
    public GameObject[] levels;
    Renderer ren;
    int index;
    public GameObject rate;
    // Use this for initialization
    void Start () {
        ren = GetComponent<Renderer>();
        // PlayerPrefs.GetInt returns 0 for a missing key, so the prompt appears when "rate
        // counter" is 2 and "rate" is absent or 0.
        if (PlayerPrefs.GetInt("rate counter") ==2 && PlayerPrefs.GetInt("rate") == 0)
                {
                    rate.SetActive(true);
                }
    }

    // Update is called once per frame
    void Update () {
        // Re-checked every frame, so an icon unlocks as soon as the saved level rises, with no
        // reload.
        if (level[1] == true)
        {
            // Renderer.material gives this renderer its own material copy, so only this icon is
            // recolored.
            ren.material.color = Color.white;
        }
        if (level[2] == true)
        {
            // Example: with a saved level of 4, an icon flagged at index 4 turns white and hides
            // levels[2], while an icon flagged at index 5 keeps its current look.
            if (PlayerPrefs.GetInt("level") >= 2)
            {
                ren.material.color = Color.white;
                levels[0].SetActive(false);
            }
        }
        if (level[3] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 3)
            {
                ren.material.color = Color.white;
                levels[1].SetActive(false);
            }
        }
        if (level[4] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 4)
            {
                ren.material.color = Color.white;
                levels[2].SetActive(false);
            }
        }
        if (level[5] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 5)
            {
                ren.material.color = Color.white;
                levels[3].SetActive(false);
            }

        }
        if (level[6] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 6)
            {
                ren.material.color = Color.white;
                levels[4].SetActive(false);
            }
        }
        if (level[7] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 7)
            {
                ren.material.color = Color.white;
                levels[5].SetActive(false);
            }
        }
        if (level[8] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 8)
            {
                ren.material.color = Color.white;
                levels[6].SetActive(false);
            }
        }
        if (level[9] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 9)
            {
                ren.material.color = Color.white;
                levels[7].SetActive(false);
            }
        }
        if (level[10] == true)
        {
            if (PlayerPrefs.GetInt("level") >= 10)
            {
                ren.material.color = Color.white;
                levels[8].SetActive(false);
            }
        }
    }
}
