/*
 * Each frame, shows in a UI Text either the collected star count or the saved "mtcount" value,
 * depending on the up and down flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class health : MonoBehaviour {

    public bool up;
    public bool down;
    Text text;
    public static int star;
	// Use this for initialization
	void Start ()
    {
        text = GetComponent<Text>();
        // Static and raised on each star pickup, so it is reset whenever this component starts.
        star = 0;
	}
    void maxattackcount()
    {
        text.text = PlayerPrefs.GetInt("mtcount").ToString();
    }
    void starscount()
    {
        text.text = star.ToString("F0");
    }

	// Update is called once per frame
	void Update ()
    {
        if(up == true)
        {
            starscount();
        }
        if (down == true)
        {
            maxattackcount();
        }
	}
}
