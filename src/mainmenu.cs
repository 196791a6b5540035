/*
 * Handles taps on main-menu and level-select buttons. Each instance is set up in the Inspector by
 * its flags (play, armor, update, challenge, rate, more, or an entry of level), and OnMouseUp
 * tints the button back and acts on whichever flags are set. Menu buttons act only while the
 * exit-game panel is hidden; level buttons check the saved "level" unlock value and report the
 * start to AnalyticsManager. Scenes are loaded by name.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
    public bool play;

    public bool armor;

    public bool update;

    public bool challenge;

    public bool rate;

    public bool more;

    public GameObject load;

    public GameObject loadImage;

    public GameObject moreGamesPanel;

    public bool loock;

    public GameObject promotionButton;

    public bool[] level;

    private Renderer ren;

    private int index;

    private void Start()
    {
        // Resets the static score on playerenter each time a scene holding this button starts.
        playerenter.points = 0f;
        // An object with loock set removes itself once the "chalenge" pref equals 1.
        if (loock && PlayerPrefs.GetInt("chalenge") == 1)
        {
            Destroy(gameObject);
        }
        ren = GetComponent<Renderer>();
    }

    private void OnMouseDown()
    {
        ren.material.color = Color.yellow;
    }

    private void OnMouseUp()
    {
        ren.material.color = Color.white;
        // Taps are ignored while the more-games panel or exit dialog is open, for every menu
        // button except more, which checks only the exit panel.
        if (play && !moreGamesPanel.activeSelf && Singleton<BackButton>.instance.isExitGamePanelHidden())
        {
            // SetAnalytics reads this back, so the next level load reports LevelStart rather than
            // NextLevel.
            PlayerPrefsManager.SetlastSceneName("Home");
            Application.LoadLevel("levelselect");
        }
        if (armor && !moreGamesPanel.activeSelf && Singleton<BackButton>.instance.isExitGamePanelHidden())
        {
            Application.LoadLevel("armory");
        }
        if (update && !moreGamesPanel.activeSelf && Singleton<BackButton>.instance.isExitGamePanelHidden())
        {
            Application.LoadLevel("upgrade");
        }
        // Challenge opens only when the "chalenge" pref is exactly 1.
        if (challenge && !moreGamesPanel.activeSelf && Singleton<BackButton>.instance.isExitGamePanelHidden() && PlayerPrefs.GetInt("chalenge") == 1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("chalenge");
        }
        if (rate && !moreGamesPanel.activeSelf && Singleton<BackButton>.instance.isExitGamePanelHidden())
        {
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.app");
            Debug.Log(Application.productName);
        }
        if (more && Singleton<BackButton>.instance.isExitGamePanelHidden())
        {
            // The icon is found by hierarchy path and kept on BackButton before being hidden.
            Singleton<BackButton>.instance.GUF2Icon = GameObject.Find("Canvas/GUF2");
            Singleton<BackButton>.instance.GUF2Icon.SetActive(false);
            moreGamesPanel.SetActive(true);
        }
        // level[1] needs no unlock check; index 10 is read, so level must have at least 11 entries
        // even on buttons that use none, and index 0 is never read.
        if (level[1])
        {
            promotionButton.SetActive(false);
            loadImage.SetActive(true);
            PlayerPrefsManager.SetCurrentLevel(1);
            // Level 1 always reports LevelStart, unlike levels 2 to 10, which go through
            // SetAnalytics.
            AnalyticsManager.LevelStart();
            Application.LoadLevel("level1");
        }
        // Level n needs saved "level" of at least n; with "level" at 3, the buttons for 4 to 10 do
        // nothing.
        if (level[2] && PlayerPrefs.GetInt("level") >= 2)
        {
            promotionButton.SetActive(false);
            loadImage.SetActive(true);
            PlayerPrefsManager.SetCurrentLevel(2);
            SetAnalytics();
            Application.LoadLevel("level2");
        }
        if (level[3] && PlayerPrefs.GetInt("level") >= 3)
        {
            promotionButton.SetActive(false);
            loadImage.SetActive(true);
            PlayerPrefsManager.SetCurrentLevel(3);
            // Only level 3 also spawns the load prefab at the origin before loading.
            Instantiate(load, new Vector2(0f, 0f), Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel("level3");
        }
        if (level[4] && PlayerPrefs.GetInt("level") >= 4)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(4);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level4");
        }
        if (level[5] && PlayerPrefs.GetInt("level") >= 5)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(5);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level5");
        }
        if (level[6] && PlayerPrefs.GetInt("level") >= 6)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(6);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level6");
        }
        if (level[7] && PlayerPrefs.GetInt("level") >= 7)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(7);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level7");
        }
        if (level[8] && PlayerPrefs.GetInt("level") >= 8)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(8);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level8");
        }
        if (level[9] && PlayerPrefs.GetInt("level") >= 9)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(9);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level9");
        }
        if (level[10] && PlayerPrefs.GetInt("level") >= 10)
        {
            promotionButton.SetActive(false);
            PlayerPrefsManager.SetCurrentLevel(10);
            loadImage.SetActive(true);
            SetAnalytics();
            Application.LoadLevel("level10");
        }
    }

    private void SetAnalytics()
    {
        // Picks the event by the last scene recorded through PlayerPrefsManager: "Home" after the
        // play button, NextLevel for anything else.
        if (PlayerPrefsManager.GetlastSceneName() == "Home")
        {
            AnalyticsManager.LevelStart();
        }
        else
        {
            AnalyticsManager.NextLevel();
        }
    }
}
