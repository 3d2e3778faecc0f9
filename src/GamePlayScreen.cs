/*
 * Runs the in-game HUD. On wake it registers itself with the GUI and fishing singletons, restores
 * the coin, hook and objective state kept in PlayerPrefs, and may offer an environment unlock.
 * Button clicks and the Escape key are routed to pause, objectives, tackle box or casting, and
 * each screen is opened 0.25 s after every ItweenTransistion has been flagged so its transition
 * can play. Casting is a state machine on _CastElements._CastState: a press in None readies the
 * rod, SetToCastingSelection moves to SelectingCastRegion, and the next press throws the hook and
 * locks the state at Casted. EnableHookUi and DisableReelControll then switch the reel and hook UI
 * on and off.
 */
using System.Linq;
using UnityEngine;
using CAnimationFramework.CAction;
using UnityEngine.UI;

/// <summary>
/// Inspector-filled group of the cast button, its progress bar, pin pivot and label, plus the
/// current cast state that OnCast switches on.
/// </summary>
[System.Serializable]
public class CastUiElements
{
    public eCaseState _CastState;
    public GameObject _CastButton;
    public GameObject _CastProgressBG;
    public GameObject _CastProgress;
    public GameObject _CastPinPivot;
    public GameObject _CastText;
}

/// <summary>
/// Hook-phase HUD handles. Awake passes this group to FishingHandler.AddHookHUD, and EnableHookUi
/// and DisableHookUi toggle its three Transforms.
/// </summary>
[System.Serializable]
public class HookUiElements
{
    public Transform _DistanceObj;
    public Transform _LineTensionUi;
    public Transform _FishStrengthUi;

    public Text _DistanceValue;
    public Image _LineTensionValue;
    public Image _FishStrengthValue;
}

public class GamePlayScreen : UiManager
{
    #region public and private variables
    [SerializeField]
    CastUiElements _CastElements;
    public HookUiElements _HookElements;
    [SerializeField]
    CastRegionSelection _CastRegion;

    [SerializeField]
    Transform                               _TackleButton;
    [SerializeField]
    Transform                               _ObjectivesButton;
    [SerializeField]
    GameObject                              _PauseButton;
    /// <summary>
    /// Holds the running scale-down action so a later cast in None can stop the previous one before
    /// starting another.
    /// </summary>
    CActionSet                              mGamePlayCanvasActions = null;

    public GameObject _castButton, CoinsText, Collect, CoinsHolder, NoHooksText , TapTutorial,TutorialText,RotateTutorial , TutorialText2 , ReverseRotationTut;
    public GameObject LowHealthIndicator1, LowHealthIndicator2, PointBar;
    public GameObject EnvironMentUnlockMap,HookCount,Timer;
    public Sprite[] _Sprites;

    public static GamePlayScreen _Instance;
    
    /// <summary>
    /// Loaded in Start from a per-environment PlayerPrefs key. A value of 1 shows the Collect
    /// object and any other value hides it.
    /// </summary>
    int _CollectObjectIndicator = 0;
    /// <summary>
    /// Keeps the spawned unlock popup so CheckForUnlockEnvironMent creates at most one per screen
    /// instance.
    /// </summary>
    GameObject TempEnv = null;
    ItweenTransistion[] _ItweenTransistion;
    #endregion

    #region unity functions
    void Awake()
    {
        base.Init();
        _Instance=this;
        // Registers this screen with GuiHandler as s_GamePlayCanvas, replacing any earlier
        // registration.
        GuiHandler.instance.s_GamePlayCanvas = this;
        FishingHandler.instance.AddHookHUD(_HookElements);//Hooking distance UI
        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt ("Coins") + string.Empty;
        FishingRodHandler._instance.Rods ();			//Reel models
        GameHandler.instance.BaitsRenderers ();		//Bait Models
        // Picks the cast button sprite for the selected reel; see CastButtonEvent for the index
        // rule.
        CastButtonEvent();//setting  alteranative for cast
        // Rebuilds each objective list's names from keys CurrentEnvironmentObjectives + i + j.
        // Here i is the list index and j runs up to the count stored for the current environment.
        // Empty strings are skipped and Contains prevents duplicates, so running Awake again adds
        // nothing already present.
        for (int i = 0; i < objectivesOrderhandler._instance._ObjectiveList.Length; i++)
        {
            for (int j = 0; j < PlayerPrefs.GetInt("CurrentEnvironMentObjectiveLength" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment);j++ )
            {
                if (PlayerPrefs.GetString("CurrentEnvironmentObjectives" + i + j) != string.Empty)
                {
                    if (!objectivesOrderhandler._instance._ObjectiveList[i]._ObjectiveNames.Contains(string.Empty + PlayerPrefs.GetString("CurrentEnvironmentObjectives" + i + j)))
                    {
                        objectivesOrderhandler._instance._ObjectiveList[i]._ObjectiveNames.Add(PlayerPrefs.GetString("CurrentEnvironmentObjectives" + i + j));	//Keep track of list of already made objectives
                    }
                }
            }
        }
        // The unlock check runs only while GameHandler's flag is set. CheckForUnlockEnvironMent
        // clears the flag, so the offer is made once until something sets it again.
        if (GameHandler._CanShowEnvironMentUnlock)
        {
            CheckForUnlockEnvironMent();
        }
        Timer.SetActive(true);                                          //Setting Time limit
        // The FirstlaunchHookCount flag makes this grant of 300 seconds and 15 hooks happen once.
        // After the flag is 1, the stored time and hook count are left alone.
        if (PlayerPrefs.GetInt("FirstlaunchHookCount") == 0)            // Time refill on Launch (To avoid exploiting aquaruim activity)
        {
            PlayerPrefs.SetFloat("CurrentTime", 300);
            PlayerPrefs.SetInt("HookCount", 15);
            PlayerPrefs.SetInt("FirstlaunchHookCount", 1);
        }
    }

    // Use this for initialization
    void Start()
    {
        _CollectObjectIndicator = PlayerPrefs.GetInt("CollectObjectIndicator" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment);
        if (_CollectObjectIndicator == 1)
        {
            Collect.SetActive(true);
        }
        else
        {
            Collect.SetActive(false);
        }
        HookCount.GetComponent<Text>().text = PlayerPrefs.GetInt("HookCount") + string.Empty;
        // With zero or fewer hooks the video button is shown and the cast button is left as it
        // was. Otherwise the cast button is made interactable.
        if(PlayerPrefs.GetInt("HookCount") <= 0)
        {
            TimerScript.Instance.VideoButton.SetActive(true);
        }
        else
        {
            _castButton.GetComponent<Button>().interactable = true;
        }
        CoinsHolder.SetActive(true);
        //Handling Tutorial screens
        if(PlayerPrefs.GetInt("TutorialHasDone") == 0)
        {
            // Shows the tap tutorial after 0.25 s while TutorialHasDone is still 0.
            Invoke("Tutorial", 0.25f);
        }
    }
    #endregion

    #region tutorial helper functions
    void Tutorial()
    {
        TapTutorial.SetActive(true);
    }
    /// <summary>
    /// Opens the objectives screen, then loads GamePlayCanvas again through this screen's handler.
    /// </summary>
    void ReloadPOpUP()
    {
        GuiHandler.instance.LoadObjectiveScreen();
        _ScreenHandler.LoadScreen("GamePlayCanvas");
    }
    #endregion

    #region Environment Unlock helper function
    /// <summary>
    /// Environments are checked in order Lake, River, Beach, DeepSea, and only the first locked one
    /// whose level gate (5, 10, 15, 20) is met is considered. Example: at CurrentLevel 12 with Lake
    /// locked and coins below _unlockvaluesforenvironment[0], no popup appears and River is never
    /// checked.
    /// </summary>
    void CheckForUnlockEnvironMent()
    {
        if (PlayerPrefs.GetInt("Lake") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 5)
        {
            // Prices are indexed 0 to 3 in the same order as the branches.
            if (PlayerPrefs.GetInt("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment[0])
            {
                if (TempEnv == null)
                {
                    TempEnv = Instantiate(EnvironMentUnlockMap);
                    TempEnv.GetComponent<EnvironMentUnlockHandler>()._Text.text = "you have sufficient coins to unlock Lake !";
                }
            }
        }
        else if (PlayerPrefs.GetInt("River") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 10)
        {
            if (PlayerPrefs.GetInt("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment[1])
            {
                if (TempEnv == null)
                {
                    TempEnv = Instantiate(EnvironMentUnlockMap);
                    TempEnv.GetComponent<EnvironMentUnlockHandler>()._Text.text = "you have sufficient coins to unlock River !";
                }
            }
        }
        else if (PlayerPrefs.GetInt("Beach") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 15)
        {
            if (PlayerPrefs.GetInt("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment[2])
            {
                if (TempEnv == null)
                {
                    TempEnv = Instantiate(EnvironMentUnlockMap);
                    TempEnv.GetComponent<EnvironMentUnlockHandler>()._Text.text = "you have sufficient coins to unlock Beach !";
                }
            }
        }
        else if (PlayerPrefs.GetInt("DeepSea") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 20)
        {
            if (PlayerPrefs.GetInt("Coins") >= FishingEnvironmentHandler.instance._unlockvaluesforenvironment[3])
            {
                if (TempEnv == null)
                {
                    TempEnv = Instantiate(EnvironMentUnlockMap);
                    TempEnv.GetComponent<EnvironMentUnlockHandler>()._Text.text = "you have sufficient coins to unlock DeepSea !";
                }
            }
        }
        // Cleared whether or not a popup was shown.
        GameHandler._CanShowEnvironMentUnlock = false;
    }
    #endregion

    public void CastButtonEvent()
    {
        // The index is ReelSelectedNumber minus 1, so reel 1 uses _Sprites[0]. The stored value
        // must therefore be between 1 and _Sprites.Length.
        _castButton.GetComponent<Image>().sprite = _Sprites[PlayerPrefs.GetInt("ReelSelectedNumber") - 1];
    }

    void Update()
    {
        // Escape pauses only when no TackleBox or EnvironMentUnlock(Clone) object exists and no
        // cast is under way (state None). It flags every transition and opens pause 0.25 s later,
        // as the pause button does.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!GameObject.Find("TackleBox") &&
                !GameObject.Find("EnvironMentUnlock(Clone)") && _CastElements._CastState == eCaseState.None)
            {
                ItweenTransistion[] transitions = FindObjectsOfType<ItweenTransistion>();
                foreach (ItweenTransistion i in transitions)
                {
                    i._CanTransisitonsHappen = true;
                }
                Invoke("pauseEvent", 0.25f);
            }
        }
    }

    /// <summary>
    /// Clicks are ignored while the tackle box or unlock popup is in the scene. Buttons are told
    /// apart by GameObject name, so renaming a button in the scene silently drops its case.
    /// </summary>
    public override void OnClickedEvent(Transform mSelectedButton)
    {
        if (!GameObject.Find("TackleBox") && !GameObject.Find("EnvironMentUnlock(Clone)"))
        {
            base.OnClickedEvent(mSelectedButton);

            // Collected on each click, because the screen-opening cases flag every transition
            // before their delayed call.
            _ItweenTransistion = FindObjectsOfType<ItweenTransistion>();
            switch (mSelectedButton.name)
            {
                //pause screen or  Game play options
                case "PauseButton":
                    foreach (ItweenTransistion i in _ItweenTransistion)
                    {
                        i._CanTransisitonsHappen = true;
                    }
                    Invoke("pauseEvent", 0.25f);
                    break;
                //Button for the three casting button events
                case "CastButton":
                    // The video button is the out-of-hooks signal set in Start. While it is active
                    // the cast is refused and NoHooksText is shown.
                    if (TimerScript.Instance.VideoButton.activeSelf)
                    {
                        NoHooksText.SetActive(true);
                    }
                    else
                    {
                        // Pause stays hidden for the whole cast until EnablePauseButton shows it
                        // again.
                        _PauseButton.SetActive(false);
                        OnCast();
                    }
                    break;
                //Option to show completed objectives
                case "ObjectivesButton":
                    foreach (ItweenTransistion i in _ItweenTransistion)
                    {
                        i._CanTransisitonsHappen = true;
                    }
                    Invoke("ObjectivesButtonEvent", 0.25f);
                    // Records the first objectives visit per environment; the flag is only ever
                    // set to 1 here.
                    if (PlayerPrefs.GetInt("FirstClickedObjective" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment) == 0)
                    {
                        PlayerPrefs.SetInt("FirstClickedObjective" + (int)FishingEnvironmentHandler.instance._eFishingEnvironment,1);
                    }
                    break;
                //Option to show tackle shop
                case "TackleBoxButton":
                    foreach (ItweenTransistion i in _ItweenTransistion)
                    {
                        i._CanTransisitonsHappen = true;
                    }
                    Invoke("TackleBoxEvent", 0.25f);
                    break;
                default:
                    break;
            }
        }
    }
    void pauseEvent()
    {
        GuiHandler.instance.PauseGameEvent();
    }
    void ObjectivesButtonEvent()
    {
        GuiHandler.instance.LoadObjectiveScreen();
    }
    void TackleBoxEvent()
    {
        GameHandler.instance._TackleBox.SetActive(true);
    }

    //set up all casting releated stuffs in here
    void OnCast()
    {
        // In None, a press disables the cast button, readies the rod, stops any previous canvas
        // action and shrinks the tackle and objectives buttons to zero over 0.3 s in parallel. The
        // state stays None until SetToCastingSelection. In SelectingCastRegion, a press hides the
        // cast UI, starts ThrowHook on this component and sets Casted. No case handles Casted, so
        // further presses do nothing.
        switch(_CastElements._CastState)
        {
            case eCaseState.None:
                DisableCastButton();
                GameHandler.instance._FishingRodHandler.GetReadyToThrowHook();

                if(mGamePlayCanvasActions != null)
                {
                    mGamePlayCanvasActions.Stop();
                }

                CScaleTo tackleButtonScaleAction = CScaleTo.Scale(_TackleButton, new Vector3(0.0f,0.0f,0.0f), 0.3f);
                CScaleTo objectiveButtonScaleAction = CScaleTo.Scale(_ObjectivesButton, new Vector3(0.0f, 0.0f, 0.0f), 0.3f);
                CSpawnAction spawnAction = CSpawnAction.SpawnWithActions(tackleButtonScaleAction, objectiveButtonScaleAction);

                // The completion delegate stops the set once both scale actions finish, and the
                // update mode follows the frame rate.
                mGamePlayCanvasActions = CActionSet.CreateAndRunWithMainAction(spawnAction, delegate
                {
                    mGamePlayCanvasActions.Stop();
                }, eActionUpdateMode.Update_FPSDependant);
                  
                    //first cast tutorial screen
                    if (PlayerPrefs.GetInt("TutorialHasDone") == 0)
                    {
                        TapTutorial.SetActive(true);
                    }
                    break;

            case eCaseState.SelectingCastRegion:
                    SelectCastingRegion();
                    // Running the coroutine on this screen ties the throw's lifetime to this
                    // component.
                    StartCoroutine(GameHandler.instance._FishingRodHandler.ThrowHook());
                    _CastElements._CastState = eCaseState.Casted;   //for locking the state
                    //casting tutorial screen
                    if (PlayerPrefs.GetInt("TutorialHasDone") == 0) 
                {
                    TapTutorial.SetActive(false);
                }
                    break;
        }
    }

    //set the cast UI and cast ball for casting state
    public void SetToCastingSelection()
    {
        // Shows the bar and pin and resets the cast ball through CastSelection. It then arms the
        // next press to throw before re-enabling the button with its animated label.
        SetCastElementsEnabled(true);
        _CastRegion.CastSelection();                             //Castball force set to zero for reach position selection
        _CastElements._CastState = eCaseState.SelectingCastRegion;//for locking the state
        _CastElements._CastText.GetComponent<Text>().text = "Cast"; // Cast text normal mode

        EnableCastButton(true);
        
    }

    //Set the cast UI and cast ball for selecting state
    void SetCastElementsEnabled(bool state)
    {
        _CastElements._CastProgressBG.SetActive(state);//All these UI elements set or set false if show
        _CastElements._CastProgress.SetActive(state);
        _CastElements._CastPinPivot.SetActive(state);
    }
    //deactivates all cast UI and cast ball
    void SelectCastingRegion()
    {
        DisableCastButton();

        SetCastElementsEnabled(false);
        _CastElements._CastText.SetActive(false);
    }

    //interaction control for casting
    void DisableCastButton()
    {
        // _CastText is already a GameObject, so .gameObject returns the same object.
        _CastElements._CastText.gameObject.SetActive(false);
        _CastElements._CastButton.GetComponent<Button>().interactable = false;
    }
    void EnableCastButton(bool ActivateCastText = true)
    {
        // When false, the label is left as it was. EnableHookUi uses this to make the button
        // interactable without showing the Cast text.
        if (ActivateCastText)
        {
            _CastElements._CastText.gameObject.SetActive(true);
            _CastElements._CastText.GetComponent<AnimationWithCurves_UI>().Animate();
        }
        _CastElements._CastButton.GetComponent<Button>().interactable = true;
    }
    //Interaction control for hooking
    public void EnableHookUi()
    {
        // Vibrates only when the stored VibrationEnabled value is 0.
        if (PlayerPrefs.GetInt("VibrationEnabled") == 0)
        {
            Handheld.Vibrate();
        }
        _HookElements._DistanceObj.gameObject.SetActive(true);  //Distance and stain of fish showing
        _HookElements._LineTensionUi.gameObject.SetActive(true);
        _HookElements._FishStrengthUi.gameObject.SetActive(true);
        EnableCastButton(false);
        // Turns on the ReelController on the cast button, so the same button reels during the hook
        // phase.
        _CastElements._CastButton.GetComponent<ReelController>().enabled = true;
        _PauseButton.SetActive(false);
    }
    void DisableHookUi()
    {
        _HookElements._DistanceObj.gameObject.SetActive(false);
        _HookElements._LineTensionUi.gameObject.SetActive(false);
        _HookElements._FishStrengthUi.gameObject.SetActive(false);
        _CastElements._CastButton.GetComponent<ReelController>().enabled = true;
    }
    //function that disable control over castUI and hookUi
    public void DisableReelControll()
    {
        // Hides the label and the whole cast button object, then the hook HUD.
        _CastElements._CastText.SetActive(false);
        _CastElements._CastButton.SetActive(false);
        DisableHookUi();
    }
    public void EnablePauseButton()
    {
        _PauseButton.SetActive(true);
    }
}
