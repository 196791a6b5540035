using UnityEngine;


/// <summary>
/// Side guns stay only while "assist" is saved as nonzero; they are checked each frame.
/// </summary>
public class sideguns : MonoBehaviour {

	// Update is called once per frame
	void Update ()
    {
		if(PlayerPrefs.GetInt("assist")==0)
        {
            Destroy(gameObject);
        }
	}
}
