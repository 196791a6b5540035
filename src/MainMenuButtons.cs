/*
 * Runs a one-time migration of saved progress when the main menu starts, then connects menu
 * buttons to scene loads, store pages and a panel toggle. Unless the "after_update" flag is set,
 * Start grants ships and sets a medal count from the saved level, then sets the flag so later
 * launches skip this. It also gives the player a default name and enables the challenge button
 * from the saved challenge flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuButtons : MonoBehaviour
{
	public GameObject moreGamesPanel;
	public Button ChallengeBtn;
	void Start ()
	{
		// The flag is written only at the end of this block, so the migration runs once per
		// install. For example, a saved level of 6 gets the first ship, not the second, and 11
		// medals.
		if (PlayerPrefs.GetInt("after_update",0)==0)
		{
			if (PlayerPrefs.GetInt("level")>=4)
			{
				PlayerPrefs.SetInt("shipBought1",1);
			}
			if (PlayerPrefs.GetInt("level")>=7)
			{
				PlayerPrefs.SetInt("shipBought2",1);
			}
			// With no saved level, these checks read 1 and set 0 medals. Levels above 10 match no
			// branch and leave medals unchanged.
			if (PlayerPrefs.GetInt("level",1) ==1)
			{
				PlayerPrefsManager.SetPlayerMedals(0);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==2)
			{
				PlayerPrefsManager.SetPlayerMedals(1);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==3)
			{
				PlayerPrefsManager.SetPlayerMedals(2);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==4)
			{
				PlayerPrefsManager.SetPlayerMedals(5);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==5)
			{
				PlayerPrefsManager.SetPlayerMedals(8);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==6)
			{
				PlayerPrefsManager.SetPlayerMedals(11);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==7)
			{
				PlayerPrefsManager.SetPlayerMedals(14);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==8)
			{
				PlayerPrefsManager.SetPlayerMedals(18);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==9)
			{
				PlayerPrefsManager.SetPlayerMedals(21);
			}
			
			if (PlayerPrefs.GetInt("level",1) ==10)
			{
				PlayerPrefsManager.SetPlayerMedals(27);
			}
			
		
			
			if (PlayerPrefs.GetInt("chalenge",0)==1)
			{
				PlayerPrefs.SetInt("chalenge",1);
			}
			
			PlayerPrefs.SetInt("after_update",1);
		}
		
		if (!PlayerPrefs.HasKey("playername"))
		{
			
			PlayerPrefs.SetString("playername", "Player");
		}

		if (PlayerPrefs.GetInt("chalenge")==1)
		{
			ChallengeBtn.interactable = true;
		}
		else
		{
			ChallengeBtn.interactable = false;
		}
	}
	public void ChangeSceneToArmory() {

		Application.LoadLevel("armory");	
	}

	public void ChangeSceneToLevelSelect () {
		// Records the menu as the previous scene, the same name SetAnalytics compares against.
		PlayerPrefsManager.SetlastSceneName("Home");
		Application.LoadLevel("levelselect");
	}

	public void ChangeSceneToUpgrade () {

		Application.LoadLevel("upgrade");
	}

	public void ChallengeScene()
	{
		if (PlayerPrefs.GetInt("chalenge")==1)
		{
			SceneManager.LoadScene("chalenge");
		}
	}

	public void RateButton() {
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.me.galaxy.under.fire");
		Debug.Log(Application.productName);
	}

	public void MoreGamesPanelButton () {
		moreGamesPanel.SetActive(true);
	}

	public void BubbleShooter () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.renretec.vege");
	}

	public void MagicPotionSmash () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.renretec.magicpotionsmash");
	}
	
	public void ChallengeButton()
	{
		if (PlayerPrefs.GetInt("chalenge")==1)
		{
			SceneManager.LoadScene("chalenge");
		}
	}

	public void MoreGamesBackButton () {
		moreGamesPanel.SetActive(false);
	}

	private void SetAnalytics () {

		// Sends the level-start event when the previous scene is the menu, otherwise the
		// next-level event.
		if (PlayerPrefsManager.GetlastSceneName() == "Home") { 
			AnalyticsManager.LevelStart();
		}
		else {
			AnalyticsManager.NextLevel();
		}
	}
}
