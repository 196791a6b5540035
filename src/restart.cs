/*
 * Handles the pause button and the max-attack button. press toggles pause through the BackButton
 * singleton, down and press swap the button sprite, and maxattack spends one stored charge. The
 * static pausego is set true in Start, and other scripts clear it to block pausing and max attack.
 */
using UnityEngine;
using UnityEngine.UI;


public class restart : MonoBehaviour
{

    public bool pause;
    public Sprite spritedown;
    public Sprite spriteup;
    public GameObject pausemenu;
    public GameObject maxatt;
    public static bool pausego;
    private Renderer ren;
	public static int maxcount;
    Image image;
    // Use this for initialization
    void Start()
    {
        ren = GetComponent<Renderer>();
		image = GetComponent<Image>();

        // Restores normal speed at scene start, since other scripts leave timeScale at 0 or 0.01.
        Time.timeScale = 1;

        pausego = true;
    }

    // Update is called once per frame
    void Update()
    {



    }

    void OnMouseDown()
    {





    }


    public void down()
    {
		image.sprite = spritedown;
    }

    public void press()
    {
		image.sprite = spriteup;


        // Pauses only from full speed; while timeScale is 0.01 during the extra-life offer, a
        // press goes to the else branch instead.
        if (pause == true && Time.timeScale == 1 && pausego == true)
        {
           
            Singleton<BackButton>.instance.isPauseEnabled = true;
            Time.timeScale = 0;
            Singleton<BackButton>.instance.SpawnPauseMenu();
        }
        else
        {
            if(Singleton<BackButton>.instance.isPauseEnabled)
            {
                Time.timeScale = 1;
                Singleton<BackButton>.instance.isPauseEnabled = false;
                Singleton<BackButton>.instance.DestroyPauseMenu();
            }
        }      
    }

    public void OnApplicationPause(bool isPause)
    {
        // Sending the app to the background pauses the game unless a pause is already recorded or
        // pausing is disabled.
        if(isPause == true && Singleton<BackButton>.instance.isPauseEnabled == false && Singleton<BackButton>.instance.disablePause == false)
        {
            press();
        }
    }

    public void maxattack()
    {
        if (PlayerPrefs.GetInt("mtcount") >= 1 && pausego == true)
        {
            if (Singleton<BackButton>.instance.isPauseEnabled == false)
            {
                Instantiate(maxatt, new Vector2(0, -9), transform.rotation);
                // Trace: a stored mtcount of 3 becomes 2 and is saved, and the static maxcount
                // keeps that new value.
                maxcount= PlayerPrefs.GetInt("mtcount") - 1;
                PlayerPrefs.SetInt("mtcount", maxcount);
                
            }
          
        }
    }
}
