/*
 * Each frame, pins this object to a screen spot chosen by its flags.
 */
using UnityEngine;

public class guiposition : MonoBehaviour {
    public bool pointbar;
    public bool pause;
    public bool score;
    Vector3 zpos;
	
	// Update is called once per frame
	void Update () 
    {
        if (pointbar==true)
        {
            // Uses viewport coordinates, so the point bar keeps the same relative spot at any
            // resolution; z is zeroed after the conversion.
            transform.position = Camera.main.ViewportToWorldPoint(new Vector2(.263f, 0.933f));
            zpos = transform.position;
            zpos.z = 0;
            transform.position = zpos;
        }

        if(score == true)
        {
        }

        if(pause == true)
        {
            zpos=transform.position;
            // Pixel-derived values go straight into the world position; for example, x = 45 on a
            // 1080-pixel-wide screen.
            zpos.x = Screen.width/24f;
            zpos.y = Screen.height/23f;
            zpos.z = 0;
            transform.position = zpos;
        }
        
    }

    void Updatse()
    {
       
    }
}
