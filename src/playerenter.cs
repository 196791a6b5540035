/*
 * Spawns the chosen player ship, tracks two lives and drives the extra-life offer and game-over
 * flow. Start creates a hidden copy of the extra-life menu under the Canvas, resets the static
 * scores and starts initplayer. Update polls for Player-tagged objects; when none exist it spends
 * a respawn, and GameOverEvent then checks whether all lives are gone. The goplayer flag gates
 * both checks: initplayer sets it after spawning, while a respawn, the extra-life offer and game
 * over clear it, so each death is handled once. The extra-life offer is tracked by adCount and
 * appears at most once per run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class playerenter : MonoBehaviour
{    
      /// <summary>
      /// Refilled every frame by Update and read again by GameOverEvent in that same frame.
      /// </summary>
      GameObject[] players;
    /// <summary>
    /// Remaining respawns: it starts at 1, drops to 0 after the first death, and ExtraLife adds one
    /// back.
    /// </summary>
    int pcount;
    /// <summary>
    /// True only after initplayer has spawned a ship, so a death is not handled again while the
    /// next ship is still on its spawn delay.
    /// </summary>
    bool goplayer;
    public GameObject gameover;
    public GameObject playerinit;
    public GameObject player;
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;
    public GameObject player5;
    public GameObject extraLifeMenu;
    private GameObject extraLifeMenuClone;
    /// <summary>
    /// These statics are shared across all instances and reset to zero in Start.
    /// </summary>
    public static float points;
	public static float score;
	public static float enemy;
    private Transform canvas;
    /// <summary>
    /// Stays 1 until the extra-life menu has been shown, then becomes 0 so the offer is not
    /// repeated.
    /// </summary>
    private int adCount=1;
    [SerializeField]
    private GamePlayUIManger gamePlayUIManger;

    // Use this for initialization
    void Start()
    {
        canvas = GameObject.FindWithTag("Canvas").transform;
        gamePlayUIManger = GameObject.FindWithTag("Canvas").GetComponent<GamePlayUIManger>();
        // Created once under the Canvas and kept inactive until GameOverEvent shows it.
        extraLifeMenuClone = Instantiate(extraLifeMenu,canvas);
        extraLifeMenuClone.gameObject.SetActive(false);
        pcount = 1;
        gamePlayUIManger.ShowPlayerFirstLifeIcon();
        gamePlayUIManger.ShowPlayerSecondLifeIcon();
        points = 0;
		score = 0;
		enemy = 0;
        StartCoroutine ("initplayer");
    }
        IEnumerator initplayer()
    {
		if (PlayerPrefs.GetString("playername") != null)
		{
			// The stored name selects the ship prefab, and any unknown name falls back to the
			// default player. Each branch waits 0.3 s, spawns the playerinit prefab at y -6 under
			// this object's x, waits 0.2 s, then spawns the ship at the same point.
			switch (PlayerPrefs.GetString("playername"))
            {
                case "Player":		
                    // This branch alone waits in scaled time, so a reduced Time.timeScale
                    // lengthens its delays; the other branches wait in real time.
                    yield return new WaitForSeconds(0.3f);
                    Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);		
                    yield return new WaitForSeconds(0.2f);
                    Instantiate(player,new Vector2(transform.position.x,-6), Quaternion.identity);					
                    // Set only after the ship exists, so Update reacts to a death only from this
                    // point on.
                    goplayer=true;
                break;
                case "Player 1":
                    yield return new WaitForSecondsRealtime(0.3f);
                    Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                    yield return new WaitForSecondsRealtime(0.2f);
                    Instantiate(player1,new Vector2(transform.position.x,-6), Quaternion.identity);
                    goplayer=true;
                break;
                case "Player 2":
                    yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                    yield return new WaitForSecondsRealtime(0.2f);
                    Instantiate(player2,new Vector2(transform.position.x,-6), Quaternion.identity);
                    goplayer=true;
                break;
                case "Player 3":
                    yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                    yield return new WaitForSecondsRealtime(0.2f);
                    Instantiate(player3,new Vector2(transform.position.x,-6), Quaternion.identity);
                    goplayer=true;
                break;
            case "Player 4":
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(player4,new Vector2(transform.position.x,-6), Quaternion.identity);
                goplayer=true;
				break;
                case "Player 5":
                    yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                    yield return new WaitForSecondsRealtime(0.2f);
                    Instantiate(player5,new Vector2(transform.position.x,-6), Quaternion.identity);
                    goplayer=true;
                break;
            default:
                yield return new WaitForSecondsRealtime(0.3f);
                    Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                    yield return new WaitForSecondsRealtime(0.2f);
                    Instantiate(player,new Vector2(transform.position.x,-6), Quaternion.identity);
                    goplayer=true;
                    break;
            }
        }
        else
        {
            yield return new WaitForSecondsRealtime(0.3f);
                    Instantiate(playerinit,new Vector2(transform.position.x,-6), Quaternion.identity);
                    yield return new WaitForSecondsRealtime(0.2f);
                    Instantiate(player,new Vector2(transform.position.x,-6), Quaternion.identity);
                    goplayer=true;
        }
        StopCoroutine ("initplayer");
    }
	
	// Update is called once per frame
	void Update ()
    {	
			 players=GameObject.FindGameObjectsWithTag("Player");
		    // Trace: on the first death pcount goes from 1 to 0, the second life icon is hidden
		    // and a new ship spawns. On the second death pcount is already 0, so this block is
		    // skipped and GameOverEvent takes over.
		    if(players.Length<=0&&pcount>=1&&goplayer==true)
        {
              pcount=pcount-1;
            gamePlayUIManger.HidePlayerSecondLifeIcon();
              StartCoroutine("initplayer");
             // Cleared so the empty-player check does not restart the coroutine every frame during
             // the 0.5 s spawn delay.
             goplayer=false;
           }
            GameOverEvent();
    }
    IEnumerator dead()
    {
        // The failure is reported first; after a 3 s real-time wait the Canvas is hidden and the
        // game is frozen with timeScale 0.
        AnalyticsManager.LevelFail();
        yield return new WaitForSecondsRealtime(3);
        GameObject.FindWithTag("Canvas").SetActive(false);
        Time.timeScale=0;
        StopCoroutine(dead());
    }
    void GameOverEvent()
    {
        // Reached when no ship remains, no respawns are left and a ship had been spawned.
        if(players.Length<=0&&pcount==0&&goplayer==true)
        {
            // The offer appears only on the first game over and only if a video is available;
            // otherwise the game-over menu opens straight away.
            if(adCount == 1 && Singleton<ads>.instance.IsVideoAdAvailable())
            {
                // Nearly stops the game while the menu is open; NoButtonPressedExtraLifeAd sets it
                // back to 1.
                Time.timeScale = 0.01f;
                Singleton<BackButton>.instance.disable = true;
                extraLifeMenuClone.gameObject.SetActive(true);
                gamePlayUIManger.ShowPlayerFirstLifeIcon();
                gamePlayUIManger.ShowPlayerSecondLifeIcon();
                adCount = 0;
                // Clearing goplayer stops this block from running again while the menu is open;
                // initplayer sets it again if ExtraLife spawns a ship.
                goplayer = false;
            }
        else
            {
                gamePlayUIManger.HidePlayerFirstLifeIcon();
                gamePlayUIManger.HidePlayerSecondLifeIcon();
                ShowGameOverMenu();
            }
        }
    }
   

    /// <summary>
    /// pcount goes from 0 to 1 as a new ship spawns, so the player gets this ship plus one more
    /// respawn. The next game over then skips the offer, because adCount is 0.
    /// </summary>
    public void ExtraLife()
    {
        pcount++;
        StartCoroutine("initplayer");
    }

    void ShowGameOverMenu()
    {
        // The game-over prefab is placed at the world origin.
        Instantiate(gameover,new Vector2(0,0), transform.rotation);
        Singleton<BackButton>.instance.disable = true;
        Singleton<BackButton>.instance.isPauseEnabled = true;
        PlayerPrefs.SetInt("rate counter",0);
        StartCoroutine(dead());
        // Clears the static restart.pausego, which restart.press and maxattack check before
        // pausing or firing.
        restart.pausego=false;
        goplayer=false;
    }

    public void YesButtonPressedExtraLifeAd()
    {
        // Hands the request to the ads singleton; no life is granted here.
        Singleton<ads>.instance.ExtraLifeAd();
    }

    public void NoButtonPressedExtraLifeAd()
    {
        // Restores normal speed after the 0.01 slow-down set when the offer opened.
        Time.timeScale = 1;
        gamePlayUIManger.HidePlayerFirstLifeIcon();
        gamePlayUIManger.HidePlayerSecondLifeIcon();
        ShowGameOverMenu();
    }
}
