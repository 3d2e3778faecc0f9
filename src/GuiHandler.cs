/*
 * Routes screens for the whole game. A static instance lets other screens forward load requests to
 * a main and a secondary ScreenHandler, and time scale is set back to 1 when pausing, resuming or
 * reloading the Fishing scene. The popup-closing methods close the secondary screen and re-enable
 * main input, reversing LoadCollectionScreen, which disables main input before opening
 * CollectionPanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuiHandler : MonoBehaviour
{
    public static GuiHandler instance;

    public ScreenHandler _MainScreenManager;        //To manage which screen is on and which is off
    public ScreenHandler _SecondaryScreenManager;

    [HideInInspector]
    public GamePlayScreen s_GamePlayCanvas;

    /// <summary>
    /// Assigns instance in the constructor, so it is set before any Awake runs; each new GuiHandler
    /// replaces it.
    /// </summary>
    public GuiHandler()
    {
        instance = this;
    }

    void Start()
    {
        // Opens the main menu at startup.
        _MainScreenManager.LoadScreen("MainMenuCanvas");
    }

    #region Functions that are getting called on  the GamePlay Screens
    public void LoadCollectionScreen()
    {
        _MainScreenManager.DisableInput();
        _SecondaryScreenManager.LoadScreen("CollectionPanel");
    }


    public void LoadFishCollectedScreen()
    {
        _MainScreenManager.LoadScreen("FishCaughtCanvas");
    }

    public void LoadObjectiveScreen()
    {
        _MainScreenManager.LoadScreen("ObjectivesForEnv1");
    }

    public void LoadObjectCollectedScreen()
    {
        _MainScreenManager.LoadScreen("Objectcaught");
    }

    public void LoadFishEscapedScreen()
    {
        _MainScreenManager.LoadScreen("FishEscaped");
    }

    public void StartGameEvent()
    {
        GameHandler.instance.StartGameEvent();
    }

    public void PauseGameEvent()
    {
        Time.timeScale = 1.0f;
        _MainScreenManager.LoadScreen("PauseCanvas");
    }

    public void ResumeGameEvent()
    {
        Time.timeScale = 1.0f;
        _MainScreenManager.LoadScreen("GamePlayCanvas");
    }
    #endregion

    #region Gameplay screen fucntions and PopUp button actions
    public void ReloadGame()
    {
        // Resets time scale before reloading, so the new scene starts at normal speed.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Fishing");
    }

    public void AddCollectionEvent()
    {
        _SecondaryScreenManager.CloseCurrentScreen();
        _MainScreenManager.EnableInput();
    }

    public void ResumeGameAfterRelease()
    {
        _SecondaryScreenManager.CloseCurrentScreen();
        _MainScreenManager.EnableInput();
    }

    public void ResuemGameAfterKeep()
    {
        _SecondaryScreenManager.CloseCurrentScreen();
        _MainScreenManager.EnableInput();
    }

    public void LoadLineSnappedPopUp()
    {

    }
    #endregion
}
