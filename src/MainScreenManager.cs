/*
 * Runs the main menu. On Start it records itself as instance, shows the stored coin count and,
 * depending on RestartGame, may go straight to the map screen. Clicks are routed by button name;
 * each flags every ItweenTransistion and opens its screen or scene after a delay. Escape asks
 * ExternalInterfaceHandler to quit. _BoatStarted and _AquariumButtonCLicked block further clicks
 * while the boat ride or aquarium load is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainScreenManager : UiManager
{
    #region public and private variables
    public Text _CoinsText;

    public GameObject Boat, GoFishingText;

    public static MainScreenManager instance;
    /// <summary>
    /// Set on PlayButton and cleared in GotoMap, so clicks are ignored during the 0.5 s boat ride.
    /// </summary>
    bool _BoatStarted = false;
    /// <summary>
    /// Not cleared in this class, so the menu stays locked once the aquarium is chosen and its
    /// scene loads.
    /// </summary>
    public bool _AquariumButtonCLicked;
    #endregion
    #region unity functions
    void Start()
    {
        instance = this;
        base.Init();
        _CoinsText.text = PlayerPrefs.GetInt("Coins").ToString();
        // With a value of 1, the saved environment is restored from CurrentEnvironMent, the
        // background texture indexed by it is set and the game starts. With 2, the current
        // environment is saved to that key, the map opens and the music stops. Any other value
        // leaves the menu as loaded.
        if (PlayerPrefs.GetInt("RestartGame") == 1)           //Restart number is set For Loading map location
        {
            //Current screen location as maplocation
            _ScreenHandler.LoadScreen("MapSelectionCanvas");
            //Current fishing location is restored
            FishingEnvironmentHandler.instance._eFishingEnvironment = (FishingEnvironmentHandler.eFishingEnvironment)PlayerPrefs.GetInt("CurrentEnvironMent");
            //Current background is set
            FishingEnvironmentHandler.instance.Bg.mainTexture = FishingEnvironmentHandler.instance._Textures[(int)FishingEnvironmentHandler.instance._eFishingEnvironment];
            //Gameplay function for right side choice with levels
            GuiHandler.instance.StartGameEvent();
        }
        else if (PlayerPrefs.GetInt("RestartGame") == 2)       //Restart number is set For Loading aquarium location
        {
            //Previous Fish Location
            PlayerPrefs.SetInt("CurrentEnvironMent", (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
            //Current screen as map location
            _ScreenHandler.LoadScreen("MapSelectionCanvas");
            //music off
            AudioHandler.Instace.GetComponent<AudioSource>().Stop();

        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
        }
    }
    #endregion

    #region button click events related functions
    /// <summary>
    /// Returns before base handling while the boat or aquarium flag is set.
    /// </summary>
    public override void OnClickedEvent(Transform mSelectedButton)
    {
        if (_BoatStarted || _AquariumButtonCLicked)
        {
            return;
        }
        base.OnClickedEvent(mSelectedButton);
        switch (mSelectedButton.name)
        {
            //For loading game location screen
            #region Button For Loading game location screen
            case "PlayButton":
                ItweenTransisition();
                _BoatStarted = true;                                                //To avoid double callings
                this.Boat.GetComponent<BoatMovement>().enabled=true;
                this.GoFishingText.SetActive(false);
                Invoke("GotoMap",0.5f);
                break;
            #endregion
            //For loding collection screen
            #region Button For Loding coolection screen
            case "CollectionButton":
                ItweenTransisition();
                Invoke("Collections", 0.25f);
                break;
            #endregion
            //For Loading aquarium scene
            #region Button For Loading aquarium scene
            case "AquariumButton":
                _AquariumButtonCLicked = true;
                ItweenTransisition();
                // Waits 1 s before the aquarium scene load, longer than the 0.25 s used for menu
                // screens.
                Invoke("Aquarium", 1.0f);
                break;
            #endregion

            //For setting screen
            #region Button For setting screen
            case "SettingsButton":
                ItweenTransisition();
                Invoke("Settings", 0.25f);
                break;
            #endregion

            //For fish book screen
            #region Button For fish book screen
            case "FishBook":
                ItweenTransisition();
                Invoke("FishBook", 0.25f);
                break;
            #endregion
            // Rateit sends its request at once, with no transition or delay.
            case "Rateit":
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
                break;
        }
    }
    void ItweenTransisition()
    {
        // Flags every ItweenTransistion in the scene so transitions run before the delayed screen
        // load.
        ItweenTransistion[] _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
        foreach (ItweenTransistion i in _ItweenTransistion)
        {
            i._CanTransisitonsHappen = true;
        }
    }
    #region Functions that getting called after Button clicks
    void GotoMap()
    {
        _ScreenHandler.LoadScreen("MapSelectionCanvas");
        _BoatStarted = false;
    }
    void Collections()
    {
        _ScreenHandler.LoadScreen("Collections");
    }
    void Aquarium()
    {
        // Shows GameHandler's loading object before AquariumScene replaces this scene.
        GameHandler.instance.Loading.SetActive(true);
        SceneManager.LoadScene("AquariumScene");                          
    }
    void FishBook()
    {
        _ScreenHandler.LoadScreen("FishBook");
    }
    void Settings()
    {
        _ScreenHandler.LoadScreen("Settings");
    }
    #endregion
    #endregion
}
