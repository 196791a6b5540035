using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The device back key and the flags that block it. In the menu it shows or hides the exit panel;
/// in a level it closes an open pause menu and resumes, or else pauses, through the pause button.
/// </summary>
public class BackButton : Singleton<BackButton>
{
    public bool disable;
    public bool disablePause;
    public bool victoryPanel;
    public bool isPauseEnabled;
    public GameObject GUF2Icon;
    public GameObject pauseMenu;
    public GameObject exitGamePanel;
    GameObject pauseMenuClone;
    GameObject exitGamePanelClone;
    string sceneName;

    void Update()
    {
        // The victory flags belong to the level that set them.
        if (sceneName != SceneManager.GetActiveScene().name)
        {
            sceneName = SceneManager.GetActiveScene().name;
            disablePause = false;
            victoryPanel = false;
        }
        if (!Input.GetKeyDown(KeyCode.Escape) || disable)
        {
            return;
        }
        if (sceneName == "menu")
        {
            if (isExitGamePanelHidden())
                exitGamePanelClone = Instantiate(exitGamePanel);
            else
                Destroy(exitGamePanelClone);
            return;
        }
        foreach (restart button in FindObjectsOfType<restart>())
        {
            if (button.pause && (isPauseEnabled || !disablePause))
            {
                button.press();
            }
        }
    }

    public void SpawnPauseMenu()
    {
        pauseMenuClone = Instantiate(pauseMenu);
    }

    public void DestroyPauseMenu()
    {
        Destroy(pauseMenuClone);
    }

    public bool isExitGamePanelHidden()
    {
        return exitGamePanelClone == null;
    }
}
