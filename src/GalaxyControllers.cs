/*
 * Runs the end-of-level flow and the level-select screen, linked through values kept in
 * PlayerPrefs and PlayerPrefsManager. On a win, GamePlayUIManger flies the player off screen and
 * may show a rating prompt on some wins. It then freezes time, adds score, spawns the victory
 * panel and raises the stored difficulty for the current level. LevelSelect reads the medal count
 * to choose the starting level, unlocks levels against medalsRequired and enables one difficulty
 * button per stored tier. It also writes the chosen difficulty and loads the scene named "level"
 * plus the index. IAPPurchase passes purchases to SOLMERENInApp.instance and loads the menu and
 * shop scenes.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayUIManger : MonoBehaviour
{
    public GameObject victoryPanel;
    public GameObject starsObject;

    /// <summary>
    /// Stays null until MoveOutOfScreen looks up the object tagged "Player" after its delay;
    /// nothing else assigns it.
    /// </summary>
    GameObject player;
    Transform playerTransform;
    public GameObject firstLifeIcon;
    public GameObject secondLifeIcon;
    /// <summary>
    /// Needs at least three entries: ShowVictoryPanel opens index 0 together with index 2,
    /// ShowRateUsPanel swaps index 0 for index 1, and the hide and link handlers close index 0 or
    /// 1.
    /// </summary>
    public List<GameObject> rateUsPanels;





    /// <summary>
    /// Entry point of the victory sequence. It sets the BackButton flags first so pausing is
    /// blocked during the wait and fly-out, then starts MoveOutOfScreen, which ends by calling
    /// ShowVictoryPanel.
    /// </summary>
    public void StartCoroutineforVictoryPanel()
    {
        BackButton.instance.disablePause = true;
        BackButton.instance.victoryPanel = true;
        StartCoroutine(MoveOutOfScreen());

    }

    /// <summary>
    /// Second step of the rating prompt: it replaces the first panel with the one whose handlers
    /// are GoToLinkGUF2 and HideRateUsPanel.
    /// </summary>
    public void ShowRateUsPanel()
    {
        rateUsPanels[0].SetActive(false);
        rateUsPanels[1].SetActive(true);

    }

    /// <summary>
    /// Dismisses the first prompt panel and then runs the same finishing steps as
    /// ShowVictoryPanel's no-prompt branch. All four copies must change together or the outcome of
    /// a win will depend on which button closed the prompt.
    /// </summary>
    public void HideHavingFunPanel()
    {
        rateUsPanels[0].SetActive(false);
        BackButton.instance.disable = true;
        StartCoroutine(SetTimeScale());
        OnBossDeath();
        Instantiate(victoryPanel, new Vector3(0, 0, 0), Quaternion.identity);
        UpdateLevelDifficulty();
        BackButton.instance.isPauseEnabled = true;
        // A counter under "rate counter" that goes up once per finished win. GetInt returns 0 when
        // the key is absent, so the first win stores 1.
        PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
        restart.pausego = false;


    }

    /// <summary>
    /// Setting HasRated to 1 makes ShowVictoryPanel skip the prompt branch on every later win. The
    /// store page opens before the finishing steps run, so the victory panel is already in place
    /// when the player returns.
    /// </summary>
    public void GoToLinkGUF2()
    {
        PlayerPrefs.SetInt("HasRated", 1);
        rateUsPanels[1].SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME&hl=en");
        StartCoroutine(SetTimeScale());
        OnBossDeath();
        Instantiate(victoryPanel, new Vector3(0, 0, 0), Quaternion.identity);
        UpdateLevelDifficulty();
        BackButton.instance.isPauseEnabled = true;
        PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
        restart.pausego = false;

    }

    /// <summary>
    /// Closes the rating panel without recording a rating, so HasRated stays 0 and the prompt can
    /// come back after more wins.
    /// </summary>
    public void HideRateUsPanel()
    {
        rateUsPanels[1].SetActive(false);
        BackButton.instance.disable = true;
        StartCoroutine(SetTimeScale());
        OnBossDeath();
        Instantiate(victoryPanel, new Vector3(0, 0, 0), Quaternion.identity);
        UpdateLevelDifficulty();
        BackButton.instance.isPauseEnabled = true;
        PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
        restart.pausego = false;


    }


    /// <summary>
    /// Called when the fly-out tween completes. The medal is awarded before the difficulty is
    /// raised, and that order matters. UpdateLevelDifficulty pushes the stored level value above
    /// the tier just played, so a later win on the same tier no longer matches and earns nothing.
    /// </summary>
    public void ShowVictoryPanel()
    {
        // Wins counted before the prompt appears. With "Victory" at 0 the first win stores 1, the
        // second stores 2, and the third finds 2 >= 2, shows the prompt and resets the count to 0,
        // so the prompt comes every third win.
        int showPanelCounter = 2;

        // Example: the stored value for level 3 is 2, meaning easy has been won. Winning on medium
        // gives 2 from GetCurrentDifficulty, which matches, so one medal is added. Winning on easy
        // again gives 1 and adds none. When level 1's stored value is exactly 1, the first branch
        // adds a medal without comparing tiers.
        int _currentDifficulty = GetCurrentDifficulty();
        if (PlayerPrefsManager.GetLevelDifficulty(1) == 1)
        {
            PlayerPrefsManager.SetPlayerMedals(PlayerPrefsManager.GetPlayerMedals() + 1);
        }
        else if (PlayerPrefsManager.GetLevelDifficulty(GetLevelNumber()) == _currentDifficulty)
        {
            PlayerPrefsManager.SetPlayerMedals(PlayerPrefsManager.GetPlayerMedals() + 1);
        }

        // Blocks the back button for the rest of the sequence, including while the prompt panels
        // are open.
        BackButton.instance.disable = true;

        // Once a rating is recorded, every win goes straight to the victory panel.
        if (PlayerPrefs.GetInt("HasRated") == 0)
        {

            if (PlayerPrefs.GetInt("Victory") >= showPanelCounter)
            {
                // The finishing steps are left to whichever prompt button the player presses:
                // HideHavingFunPanel, GoToLinkGUF2 or HideRateUsPanel.
                rateUsPanels[2].SetActive(true);
                rateUsPanels[0].SetActive(true);
                PlayerPrefs.SetInt("Victory", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Victory", PlayerPrefs.GetInt("Victory") + 1);
                // SetTimeScale runs synchronously up to its first yield, so time stops only from
                // the next frame. The rest of this block runs while time is still moving.
                StartCoroutine(SetTimeScale());
                OnBossDeath();
                Instantiate(victoryPanel, new Vector3(0, 0, 0), Quaternion.identity);

                UpdateLevelDifficulty();
                BackButton.instance.isPauseEnabled = true;

                PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
                restart.pausego = false;
            }
        }
        else
        {
            StartCoroutine(SetTimeScale());
            OnBossDeath();
            Instantiate(victoryPanel, new Vector3(0, 0, 0), Quaternion.identity);
            UpdateLevelDifficulty();
            BackButton.instance.isPauseEnabled = true;
            PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
            restart.pausego = false;
        }


    }

    /// <summary>
    /// Counts the kill and adds 300 to the static score in playerenter, then hides the gameplay
    /// canvas. FindWithTag only returns active objects, so an active object tagged "Canvas" must
    /// exist, or SetActive is called on null.
    /// </summary>
    void OnBossDeath()
    {
        playerenter.enemy++;
        playerenter.score = playerenter.score + 300;
        GameObject.FindWithTag("Canvas").SetActive(false);

    }

    /// <summary>
    /// The wait uses real time, so it still runs out when the time scale has been changed. Example:
    /// the player at x = -2 is tweened to (-2, 12) over 2 seconds, keeping its horizontal position
    /// and leaving upward.
    /// </summary>
    IEnumerator MoveOutOfScreen()
    {
        yield return new WaitForSecondsRealtime(7f);

        player = GameObject.FindWithTag("Player");
        playerTransform = player.transform;

        Vector3 destinationCoordinates = new Vector3(playerTransform.position.x, 12);
        playerTransform.DOMove(destinationCoordinates, 2f).OnComplete(ShowVictoryPanel);
        // The mute happens as soon as the tween is started, not when it finishes.
        player.GetComponent<AudioSource>().mute = true;
    }


    /// <summary>
    /// Yielding a zero-second realtime wait postpones the freeze by one frame, so the victory panel
    /// and other calls made in the same frame run before Time.timeScale drops to 0.
    /// </summary>
    IEnumerator SetTimeScale()
    {
        yield return new WaitForSecondsRealtime(0);
        Time.timeScale = 0;

    }

    /// <summary>
    /// The four life-icon methods only toggle the two assigned icon objects.
    /// </summary>
    public void HidePlayerFirstLifeIcon()
    {
        firstLifeIcon.SetActive(false);
    }

    public void ShowPlayerFirstLifeIcon()
    {
        firstLifeIcon.SetActive(true);
    }

    public void HidePlayerSecondLifeIcon()
    {
        secondLifeIcon.SetActive(false);
    }

    public void ShowPlayerSecondLifeIcon()
    {
        secondLifeIcon.SetActive(true);
    }
    /// <summary>
    /// Turns the selected difficulty into the number ShowVictoryPanel compares against the stored
    /// level value: easy 1, medium 2, hard 3. It returns 5 when the level's stored value is 4, and
    /// 4 never equals 5, so a level whose hard tier is cleared gives no more medals. Any other
    /// string, such as "null", returns 0.
    /// </summary>
    public int GetCurrentDifficulty()
    {
        int _currentDifficultyForMedalDecision = 0;
        // This checks level 1's stored value, whatever scene is active, and returns 0 whenever it
        // equals 1.
        if (PlayerPrefsManager.GetLevelDifficulty(1) == 1) // Level 1
        {
            _currentDifficultyForMedalDecision = 0;
        }
        else if (PlayerPrefsManager.GetLevelDifficulty(GetLevelNumber()) == 4)
        {
            switch (PlayerPrefsManager.GetDifficulty())
            {
                case "easy":

                    _currentDifficultyForMedalDecision = 5;
                    break;
                case "medium":

                    _currentDifficultyForMedalDecision = 5;
                    break;
                case "hard":

                    _currentDifficultyForMedalDecision = 5;
                    break;

            }
        }
        else
        {
            switch (PlayerPrefsManager.GetDifficulty())
            {
                case "easy":

                    _currentDifficultyForMedalDecision = 1;
                    break;
                case "medium":

                    _currentDifficultyForMedalDecision = 2;
                    break;
                case "hard":

                    _currentDifficultyForMedalDecision = 3;
                    break;
            }
        }

        return _currentDifficultyForMedalDecision;
    }

    /// <summary>
    /// Maps the active scene name to its level number; any name outside "level1" to "level10" gives
    /// 0.
    /// </summary>
    public int GetLevelNumber()
    {
        int _level = 0;
        switch (SceneManager.GetActiveScene().name)
        {
            case "level1":
                _level = 1;
                break;
            case "level2":
                _level = 2;
                break;
            case "level3":
                _level = 3;
                break;
            case "level4":
                _level = 4;
                break;
            case "level5":
                _level = 5;
                break;
            case "level6":
                _level = 6;
                break;
            case "level7":
                _level = 7;
                break;
            case "level8":
                _level = 8;
                break;
            case "level9":
                _level = 9;
                break;
            case "level10":
                _level = 10;
                break;
        }

        return _level;
    }

    /// <summary>
    /// The stored value becomes one more than the tier just played: easy 2, medium 3, hard 4. That
    /// number is what LevelSelect uses to decide which difficulty buttons to unlock. A win on a
    /// lower tier never lowers it.
    /// </summary>
    public void UpdateLevelDifficulty()
    {
        // Any difficulty other than "hard" or "medium" counts as tier 2, including "null" or an
        // empty string.
        int _tierPlayed = PlayerPrefsManager.GetDifficulty() == "hard" ? 4 : PlayerPrefsManager.GetDifficulty() == "medium" ? 3 : 2;
        // The comparison is strict, so replaying the highest cleared tier writes the same value
        // again. Example: stored 4, easy won, 4 > 2 returns early and the value stays 4.
        if (PlayerPrefsManager.GetLevelDifficulty(GetLevelNumber()) > _tierPlayed)
            return;
        // A scene outside "level1" to "level10", or a difficulty outside easy, medium and hard,
        // matches no branch and nothing is written.
        switch (SceneManager.GetActiveScene().name)
        {
            case "level1":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    Debug.Log(SceneManager.GetActiveScene().name);
                    PlayerPrefsManager.SetLevelDifficulty(1, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(1, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(1, 4);

                }
                break;
            case "level2":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(2, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(2, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(2, 4);

                }
                break;
            case "level3":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(3, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(3, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(3, 4);

                }
                break;
            case "level4":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(4, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(4, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(4, 4);

                }
                break;
            case "level5":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(5, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(5, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(5, 4);

                }
                break;
            case "level6":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(6, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(6, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(6, 4);

                }
                break;
            case "level7":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(7, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(7, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(7, 4);

                }
                break;
            case "level8":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(8, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(8, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(8, 4);

                }
                break;
            case "level9":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(9, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(9, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(9, 4);

                }
                break;
            case "level10":
                if (PlayerPrefsManager.GetDifficulty() == "easy")
                {
                    PlayerPrefsManager.SetLevelDifficulty(10, 2);
                }
                else if (PlayerPrefsManager.GetDifficulty() == "medium")
                {
                    PlayerPrefsManager.SetLevelDifficulty(10, 3);

                }
                else if (PlayerPrefsManager.GetDifficulty() == "hard")
                {
                    PlayerPrefsManager.SetLevelDifficulty(10, 4);

                }
                break;
        }
    }

}
//													IAP SCRIPTS
////////////////////////////////////////////////////////////////////////////////////////////
public class iAPManager : MonoBehaviour
{

    /// <summary>
    /// Read in Awake to decide whether this object stays or is destroyed.
    /// </summary>
    public iAPManager Instance { get; private set; }


    /// <summary>
    /// When Instance is unset, the object records itself and is kept across scene loads with
    /// DontDestroyOnLoad; otherwise its GameObject is destroyed.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}


public class IAPPurchase : MonoBehaviour
{
    public GameObject loadScreen;
    /// <summary>
    /// Cached from SOLMERENInApp.instance in Start and used for every purchase.
    /// </summary>
    SOLMERENInApp solmerenInApp;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        solmerenInApp = SOLMERENInApp.instance;
    }

    /// <summary>
    /// solmerenInApp is assigned in Start, so this relies on Start having run first.
    /// </summary>
    public void BuyProduct(string productID)
    {
        solmerenInApp.BuyFromStore(productID);

    }

    public void BackButton()
    {
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// The load screen is switched on before LoadScene, so it is already showing while the scene
    /// changes.
    /// </summary>
    public void  ShopButton()
    {
        loadScreen.SetActive(true);
        SceneManager.LoadScene("shop");
    }
}


public class LevelSelect : MonoBehaviour
{

    /// <summary>
    /// One-based level number; the arrays below are indexed with currentIndex - 1.
    /// </summary>
    public int currentIndex = 0;
    public GameObject[] levels;
    /// <summary>
    /// Read by CheckUnlockedLevels with indices 1 to 9, so it needs at least ten entries.
    /// levelLockText is indexed the same way.
    /// </summary>
    public int[] medalsRequired;
    public GameObject[] levelLockText;
    public GameObject[] selector;
    public Button _easyDifficultyButton;
    public Button _mediumDifficultyButton;
    public Button _hardDifficultyButton;


    public Text levelNumber;

    /// <summary>
    /// Copy of the stored value for the current level, which SetDifficultyButtons reads. It must be
    /// refreshed after CheckUnlockedLevels, which can turn a stored 0 into 1.
    /// </summary>
    public int _levelDifficulty;
    public Button playButton;
    public GameObject loadingScreen;


    /// <summary>
    /// Chooses the level shown first from the medal count: 1 medal → 2, 2–4 → 3, 5–7 → 4, 8–10 → 5,
    /// 11–13 → 6, 14–17 → 7, 18–20 → 8, 21–26 → 9, 27–30 → 10. Any other count, such as 0 or 31,
    /// falls to the else branch and shows level 1. Example: 12 medals gives 6.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefsManager.GetPlayerMedals() >= 1
            && PlayerPrefsManager.GetPlayerMedals() < 2)
        {
            currentIndex = 2;



        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 2
            && PlayerPrefsManager.GetPlayerMedals() <= 4)
        {

            currentIndex = 3;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 5
            && PlayerPrefsManager.GetPlayerMedals() < 8)
        {
            currentIndex = 4;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 8
            && PlayerPrefsManager.GetPlayerMedals() < 11)
        {
            currentIndex = 5;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 11
            && PlayerPrefsManager.GetPlayerMedals() < 14)
        {
            currentIndex = 6;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 14
            && PlayerPrefsManager.GetPlayerMedals() < 18)
        {
            currentIndex = 7;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 18
            && PlayerPrefsManager.GetPlayerMedals() < 21)
        {
            currentIndex = 8;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 21
            && PlayerPrefsManager.GetPlayerMedals() < 27)
        {
            currentIndex = 9;
        }
        else if (PlayerPrefsManager.GetPlayerMedals() >= 27
            && PlayerPrefsManager.GetPlayerMedals() < 31)
        {
            currentIndex = 10;
        }
        else
        {
            currentIndex = 1;
        }

        levelNumber.text = currentIndex.ToString();
        levels[currentIndex - 1].SetActive(true);
        // CheckUnlockedLevels runs before _levelDifficulty is read because it can write the first
        // stored value of 1 for a newly unlocked level.
        CheckUnlockedLevels();
        _levelDifficulty = PlayerPrefsManager.GetLevelDifficulty(currentIndex);
        // GetCurrentLevelDifficulty already writes the difficulty itself, so this preselects the
        // highest tier unlocked for the level.
        PlayerPrefsManager.SetDifficulty(GetCurrentLevelDifficulty());
        SetDifficultyButtons();

        // Highlights the selector for that tier; "null" falls to default and no selector is shown.
        switch (GetCurrentLevelDifficulty())
        {
            case "easy":
                SetDifficultyEasy();
                break;
            case "hard":
                SetDifficultyHard();
                break;
            case "medium":
                SetDifficultyMedium();
                break;
            default:
                ResetSelector();
                break;

        }
    }

    /// <summary>
    /// Sets the play button every frame from the stored difficulty alone, which replaces whatever
    /// EnablePlayButton or DisablePlayButton set earlier. A level that has never had a stored value
    /// resolves to "null" and cannot be started.
    /// </summary>
    void Update()
    {
        if (PlayerPrefsManager.GetDifficulty() == "null" || PlayerPrefsManager.GetDifficulty() == string.Empty)
        {
            playButton.interactable = false;
        }
        else
        {
            playButton.interactable = true;
        }
    }
    /// <summary>
    /// Only "left" and "right" move the index, within 1 to 10. Any other string, or a move past
    /// either end, leaves the level as it is but still refreshes the selector, label and buttons.
    /// </summary>
    public void ChangeLevel(string direction)
    {
        ResetSelector();
        if (direction == "left")
        {

            if (currentIndex > 1)
            {
                levels[currentIndex - 1].SetActive(false);
                currentIndex--;
                CheckUnlockedLevels();
                PlayerPrefsManager.SetCurrentLevel(currentIndex);
                PlayerPrefsManager.SetDifficulty(GetCurrentLevelDifficulty());

            }

        }

        else if (direction == "right")
        {
            if (currentIndex < 10)
            {
                levels[currentIndex - 1].SetActive(false);
                currentIndex++;
                CheckUnlockedLevels();
                PlayerPrefsManager.SetCurrentLevel(currentIndex);
                PlayerPrefsManager.SetDifficulty(GetCurrentLevelDifficulty());
            }

        }
        // GetCurrentLevelDifficulty is called again here, so after every change the difficulty is
        // reset to the highest tier unlocked for the level now shown, not the one picked before.
        switch (GetCurrentLevelDifficulty())
        {
            case "easy":
                SetDifficultyEasy();
                break;
            case "hard":
                SetDifficultyHard();
                break;
            case "medium":
                SetDifficultyMedium();
                break;
            default:
                ResetSelector();
                break;

        }
        levelNumber.text = currentIndex.ToString();
        // Read after CheckUnlockedLevels for the same reason as in Start. The SetDifficultyButtons
        // call inside CheckUnlockedLevels still sees the previous level's value, and the call
        // below corrects it.
        _levelDifficulty = PlayerPrefsManager.GetLevelDifficulty(currentIndex);
        levels[currentIndex - 1].SetActive(true);
        SetDifficultyButtons();
        Debug.Log(PlayerPrefsManager.GetDifficulty());

    }

    /// <summary>
    /// Level 1 is always playable. Levels 2 to 10 open when the medal count reaches
    /// medalsRequired[level - 1], and opening one hides its lock text and gives it a first stored
    /// value. An index outside 1 to 10 matches no case and changes nothing.
    /// </summary>
    public void CheckUnlockedLevels()
    {

        switch (currentIndex)
        {
            case 1:
                EnablePlayButton();
                break;

            case 2:
                // Example: with medalsRequired[1] set to 1 and one medal held, level 2 unlocks;
                // with zero medals, the play button is disabled.
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }


                break;
            case 3:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 4:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 5:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 6:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 7:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 8:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 9:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);

                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                    EnablePlayButton();
                }
                else
                {
                    DisablePlayButton();
                }
                break;
            case 10:
                if (PlayerPrefsManager.GetPlayerMedals() >= medalsRequired[currentIndex - 1])
                {
                    levelLockText[currentIndex - 1].SetActive(false);
                    EnablePlayButton();
                    SetLevelDifficultyForFirstTime();
                    SetDifficultyButtons();
                }
                else
                {
                    DisablePlayButton();
                }
                break;



        }
    }

    /// <summary>
    /// Hides every selector object; the SetDifficulty methods call it before showing the one they
    /// need.
    /// </summary>
    public void ResetSelector()
    {
        for (int i = 0; i < selector.Length; i++)
        {
            selector[i].SetActive(false);
        }

    }
    /// <summary>
    /// Writes 1, easy only, for a level that has no positive stored value yet. A value already
    /// above 0 is kept, so earlier progress is never reset.
    /// </summary>
    public void SetLevelDifficultyForFirstTime()
    {
        if (PlayerPrefsManager.GetLevelDifficulty(currentIndex) <= 0)
        {
            PlayerPrefsManager.SetLevelDifficulty(currentIndex, 1);

        }

    }

    public void DisablePlayButton()
    {
        playButton.interactable = false;

    }
    public void EnablePlayButton()
    {
        playButton.interactable = true;

    }
    /// <summary>
    /// The three SetDifficulty methods store the string the gameplay scene reads and highlight
    /// selector 0, 1 or 2, so selector needs at least three entries.
    /// </summary>
    public void SetDifficultyEasy()
    {
        PlayerPrefsManager.SetDifficulty("easy");
        ResetSelector();
        selector[0].SetActive(true);


    }
    public void SetDifficultyMedium()
    {
        PlayerPrefsManager.SetDifficulty("medium");
        ResetSelector();
        selector[1].SetActive(true);


    }
    public void SetDifficultyHard()
    {
        PlayerPrefsManager.SetDifficulty("hard");
        ResetSelector();

        selector[2].SetActive(true);

    }

    /// <summary>
    /// Turns on one button per stored tier: a stored value of 2 after an easy win opens medium, and
    /// 3 opens hard.
    /// </summary>
    void SetDifficultyButtons()
    {
        switch (_levelDifficulty)
        {
            case 0: //disable all buttons
                _easyDifficultyButton.interactable = false;
                _mediumDifficultyButton.interactable = false;
                _hardDifficultyButton.interactable = false;
                break;
            case 1:// activate easy button
                _easyDifficultyButton.interactable = true;
                _mediumDifficultyButton.interactable = false;
                _hardDifficultyButton.interactable = false;
                break;
            case 2:// activate easy and medium buttons
                _easyDifficultyButton.interactable = true;
                _mediumDifficultyButton.interactable = true;
                _hardDifficultyButton.interactable = false;
                break;
            case 3:// activate all buttons
                _easyDifficultyButton.interactable = true;
                _mediumDifficultyButton.interactable = true;
                _hardDifficultyButton.interactable = true;
                break;
            // Reached for 4, the value stored after a hard win, and also for any negative value.
            default:
                _easyDifficultyButton.interactable = true;
                _mediumDifficultyButton.interactable = true;
                _hardDifficultyButton.interactable = true;
                break;

        }
    }
    /// <summary>
    /// Maps the stored value to the highest unlocked tier, writes it as the current difficulty and
    /// returns what was stored. Example: stored 2 gives "medium". Calling it therefore overwrites
    /// any difficulty the player chose by hand.
    /// </summary>
    public string GetCurrentLevelDifficulty()
    {

        switch (PlayerPrefsManager.GetLevelDifficulty(currentIndex))
        {
            case 1:
                PlayerPrefsManager.SetDifficulty("easy");
                break;
            case 2:
                PlayerPrefsManager.SetDifficulty("medium");
                break;
            case 3:
                PlayerPrefsManager.SetDifficulty("hard");
                break;
            case 4:
                PlayerPrefsManager.SetDifficulty("hard");
                break;
            default:
                // The literal string "null" marks a level with no usable tier; Update treats it
                // like an empty string and disables play.
                PlayerPrefsManager.SetDifficulty("null");
                break;
        }
        return PlayerPrefsManager.GetDifficulty();
    }

    public void BackButton()
    {
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// Saves the level and logs the start with AnalyticsManager before loading.
    /// </summary>
    public void PlayButtonClicked()
    {
        PlayerPrefsManager.SetCurrentLevel(currentIndex);
        AnalyticsManager.LevelStart();
        loadingScreen.SetActive(true);
        // Example: currentIndex 3 loads "level3", which GetLevelNumber in the gameplay scene maps
        // back to 3.
        SceneManager.LoadScene("level" + currentIndex);

    }
}
