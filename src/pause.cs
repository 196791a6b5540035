/*
 * Handles one pause or game-over menu button: pressing tints it yellow, and releasing restores
 * white, clears the BackButton pause flag, then runs each action whose bool is set. Resume
 * restores time and removes the menu. The replay, menu and _menuForGameOver paths reset time, give
 * AdScript a level name and show an interstitial when the network is reachable, else load the
 * scene directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class pause : MonoBehaviour {

	public bool resume; 
	public bool replay; 
	public bool menu ;
	public bool _menuForGameOver ;
	public bool menuGameOver;
	bool isAdShown;
	public bool isGuf2;
	public GameObject menudestroy;

	Renderer ren; 
	void Start () {
		ren= GetComponent<Renderer>();
	}

	void OnMouseDown()
	{
	ren.material.color = Color.yellow;

	}

	void OnMouseUp()
	{
		ren.material.color = Color.white;
		// Cleared before any branch, so every release, even the store link, ends the pause state.
		Singleton<BackButton>.instance.isPauseEnabled = false;
		if(isGuf2)
			{Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.spaceshooter.two");}
		if(resume)
			{Time.timeScale=  1;Destroy(menudestroy.gameObject);}
		
		if(menuGameOver){print("Gameover menu ");Time.timeScale=1; Destroy(menudestroy.gameObject);Application.LoadLevel("levelselect");}
		if(_menuForGameOver)
		{
			PlayerPrefsManager.SetPlayerPoints(playerenter.points);
		    Singleton<ads>.instance.adsType = 5;
		    Singleton<BackButton>.instance.disable=false;
		     Singleton<BackButton>.instance.isPauseEnabled = false;
		    Singleton<AdScript>.instance.levelName="menu";
		    // Time.timeScale is global and persists across scene loads, so it is reset before
		    // leaving.
		    Time.timeScale=1;
		    if(Application.internetReachability !=NetworkReachability.NotReachable)
				{
		    		Singleton<AdScript>.instance.showInterstitialAd();
		    	}
		    else
		    	Application.LoadLevel("levelselect");
		  	Application.LoadLevel("levelselect");
		}
		if(replay)
		{
			PlayerPrefsManager.SetPlayerPoints(playerenter.points);
		    Singleton<BackButton>.instance.disable=false;
		    Singleton<BackButton>.instance.isPauseEnabled = false;
		     Time.timeScale=1;
		     // Here levelName is the active scene, while the menu paths pass a fixed name.
		     Singleton<AdScript>.instance.levelName=SceneManager.GetActiveScene().name;
		    if(Application.internetReachability !=NetworkReachability.NotReachable)
				{
		    		Singleton<AdScript>.instance.showInterstitialAd();
		    	}
		    else
		    	Application.LoadLevel(SceneManager.GetActiveScene().name);
		     Application.LoadLevel(SceneManager.GetActiveScene().name);
		}

		if(menu)
		{
		    Singleton<BackButton>.instance.disable=false;
		    Singleton<BackButton>.instance.isPauseEnabled = false;
		    Time.timeScale=1;
		    Singleton<AdScript>.instance.levelName="menu";
		    if(Application.internetReachability !=NetworkReachability.NotReachable)
				{
		    		Singleton<AdScript>.instance.showInterstitialAd();
		    	}
		    else
		    	Application.LoadLevel("menu");
		     Application.LoadLevel("menu");
		}

	}
	IEnumerator WaitBeforeShowingAd ()
	{
		// Realtime wait keeps counting even when Time.timeScale is 0, where WaitForSeconds would
		// stall.
		yield return new WaitForSecondsRealtime(2f);
		isAdShown=true;
		Singleton<ads>.instance.ShowInterstitial();
		print("interstitial at start of pause ");
	}
	
}
