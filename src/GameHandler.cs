/*
 * Seeds persistent defaults, schedules reminder notifications, builds the chosen environment when
 * play starts, and runs the wait-for-bite step. On first launch it wipes PlayerPrefs, grants 100
 * coins, and unlocks and selects item 1 of the reel, rod, bite and lure lists. StartGameEvent
 * shows the rod, one boat and one water, and plays one clip for the environment
 * FishingEnvironmentHandler reports. InvokeFishing waits 3–9 seconds; then FishHookEvent sets the
 * hook target and creates a fish on FishingHandler, handing the fight to FishingHandler and
 * ReelController.
 */
using CAnimationFramework.CAction;
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class GameHandler : MonoBehaviour {
    //variables

    public static GameHandler instance;
    /// <summary>
    /// The static instance is assigned in the constructor, and other scripts reach this component
    /// through it.
    /// </summary>
    private GameHandler()
    {
        instance = this;
    }

    [HideInInspector]
    public FishingRodHandler _FishingRodHandler;
    [HideInInspector]
    public CameraController sCameraController;

    /// <summary>
    /// FishingHandler enables this blur when a fish is caught or escapes.
    /// </summary>
    public BlurOptimized sCameraBlur;
    public Transform _FishingRod;
    public GameObject _WaterBase, _TackleBox;

    public GameObject WaterRippleEffect, BubbleEffect, BaitRenderer, Hook, Loading, FishParticles;

    public bool _ByPassUI = true;

    /// <summary>
    /// StartGameEvent indexes Boats 0–2 and _Waters 0–4, so these arrays need at least 3 and 5
    /// entries.
    /// </summary>
    public GameObject[] _Waters,Boats;
    public Texture[] Rods, Reelss,Lures,Baits;
    public enum Reels { Reel1, Reel2, Reel3, Reel4, Reel5,Reel6 }
    public Reels _Reels;
    public static bool _CanShowEnvironMentUnlock;
    /// <summary>
    /// Holds the running bite delay so that a new InvokeFishing can stop it first.
    /// </summary>
    CActionSet mFishingWaitAction;
    GameObject mHookTransform;
    bool _CanSearchForFish;
    //functions

    //mono methods

    private void Awake()
    {

        // Wipes all prefs once while the flag is 0. Because DeleteAll also clears the coin and
        // unlock keys, InitialConditions and Start reseed them.
        if (PlayerPrefs.GetInt("FirstLaunchPlayerPrefsDelete") == 0)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("FirstLaunchPlayerPrefsDelete", 1);
        }

        // Each launch cancels pending notifications and resets the ten per-slot flags, so the next
        // pause schedules every slot again.
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
        for (int i = 1; i <= 10; i++)
        {
            PlayerPrefs.SetInt("NotificationHasDoneOnDay" + i, 0);
        }
    }
    void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        _FishingRodHandler = _FishingRod.GetComponent<FishingRodHandler>();
        // The rod and water stay hidden until StartGameEvent.
        _FishingRod.gameObject.SetActive(false);
        _WaterBase.SetActive(false);

        InitialConditions();

        // Selection numbers are 1-based and 0 means unset, so item 1 of each list ends up unlocked
        // and selected; BaitsRenderers subtracts 1 to get an index.
        if (PlayerPrefs.GetInt("ReelUnLock" + 1) == 0)
        {
            PlayerPrefs.SetInt("ReelUnLock" + 1, 1);
        }
        if (PlayerPrefs.GetInt("ReelSelectedNumber") == 0)
        {
            PlayerPrefs.SetInt("ReelSelectedNumber", 1);
        }

        if (PlayerPrefs.GetInt("RodUnLock" + 1) == 0)
        {
            PlayerPrefs.SetInt("RodUnLock" + 1, 1);
        }
        if (PlayerPrefs.GetInt("RodSelectedNumber") == 0)
        {
            PlayerPrefs.SetInt("RodSelectedNumber", 1);
        }

        if (PlayerPrefs.GetInt("BiteUnLock" + 1) == 0)
        {
            PlayerPrefs.SetInt("BiteUnLock" + 1, 1);
        }

        if (PlayerPrefs.GetInt("BiteSelectedNumber") == 0)
        {
            PlayerPrefs.SetInt("BiteSelectedNumber", 1);
        }
        if (PlayerPrefs.GetInt("LureUnLock" + 1) == 0)
        {
            PlayerPrefs.SetInt("LureUnLock" + 1, 1);
        }

        if (PlayerPrefs.GetInt("LureSelectedNumber") == 0)
        {
            PlayerPrefs.SetInt("LureSelectedNumber", 1);
        }
    }


    void InitialConditions()
    {
        if (PlayerPrefs.GetInt("FirstLaunch") == 0)
        {
            // The 100 coins are granted only while the FirstLaunch flag is 0.
            PlayerPrefs.SetInt("Coins", 100);
            PlayerPrefs.SetInt("FirstLaunch", 1);
        }

    }

    void Update()
    {
    }

    //main methods

    /// <summary>
    /// start game event
    /// </summary>
    public void StartGameEvent()
    {
        GuiHandler.instance._MainScreenManager.LoadScreen("GamePlayCanvas");
        _FishingRod.gameObject.SetActive(true);
        // Pond uses clip 5, boat 0, water 0; Lake uses clip 4, boat 2, water 1; River uses clip 6,
        // boat 2, water 2; Beach uses clip 3, boat 1, water 3; DeepSea uses clip 0, boat 1, water
        // 4. Any other value leaves boats and waters as they were, but the water base is still
        // shown.
        if (FishingEnvironmentHandler.instance._eFishingEnvironment == FishingEnvironmentHandler.eFishingEnvironment.Pond)
        {
            AudioHandler.Instace.PlayClips(5);
            Boats[0].SetActive(true);
            Boats[1].SetActive(false);
            Boats[2].SetActive(false);
            _Waters[0].SetActive(true);
            _Waters[1].SetActive(false);
            _Waters[2].SetActive(false);
            _Waters[3].SetActive(false);
            _Waters[4].SetActive(false);
        }
        else if (FishingEnvironmentHandler.instance._eFishingEnvironment == FishingEnvironmentHandler.eFishingEnvironment.Lake)
        {
            AudioHandler.Instace.PlayClips(4);
            Boats[0].SetActive(false);
            Boats[2].SetActive(true);
            Boats[1].SetActive(false);
            _Waters[0].SetActive(false);
            _Waters[1].SetActive(true);
            _Waters[2].SetActive(false);
            _Waters[3].SetActive(false);
            _Waters[4].SetActive(false);
        }
        else if (FishingEnvironmentHandler.instance._eFishingEnvironment == FishingEnvironmentHandler.eFishingEnvironment.River)
        {
            AudioHandler.Instace.PlayClips(6);
            Boats[0].SetActive(false);
            Boats[1].SetActive(false);
            Boats[2].SetActive(true);
            _Waters[0].SetActive(false);
            _Waters[1].SetActive(false);
            _Waters[2].SetActive(true);
            _Waters[3].SetActive(false);
            _Waters[4].SetActive(false);
        }
        else if (FishingEnvironmentHandler.instance._eFishingEnvironment == FishingEnvironmentHandler.eFishingEnvironment.Beach)
        {
            AudioHandler.Instace.PlayClips(3);
            Boats[0].SetActive(false);
            Boats[1].SetActive(true);
            Boats[2].SetActive(false);
            _Waters[0].SetActive(false);
            _Waters[2].SetActive(false);
            _Waters[1].SetActive(false);
            _Waters[3].SetActive(true);
            _Waters[4].SetActive(false);
        }
        else if (FishingEnvironmentHandler.instance._eFishingEnvironment == FishingEnvironmentHandler.eFishingEnvironment.DeepSea)
        {
            AudioHandler.Instace.PlayClips(0);
            Boats[0].SetActive(false);
            Boats[1].SetActive(true);
            Boats[2].SetActive(false);
            _Waters[0].SetActive(false);
            _Waters[3].SetActive(false);
            _Waters[1].SetActive(false);
            _Waters[2].SetActive(false);
            _Waters[4].SetActive(true);
        }
        _WaterBase.SetActive(true);
    }

    public void ZoomInCamera()
    {
        // Zoom codes 1, 2 and 3 go to CameraController; FishHookEvent uses 3.
        sCameraController.StartCameraZoom(1);
    }

    public void ZoomOutSlow()
    {
        sCameraController.StartCameraZoom(2);
    }

    public void ZoomOutCamera()
    {
        sCameraController.StartCameraZoom(3);
    }

    void OnApplicationQuit()
    {
        // RestartGame is reset to 0 whenever the app quits.
        PlayerPrefs.SetInt("RestartGame", 0);
    }
    void OnApplicationPause(bool pause)
    {

        if (pause)
        {
            // count advances only for slots 8–10 that are actually sent.
            int count = 1;
            for (int i = 1; i <= 10; i++)
            {
                // Slots 1–7 fire i days out. Later slots fire 7 + 7·count days out, so if all
                // three are unsent they fire at 14, 21 and 28 days.
                if (i > 7)
                {
                    // Each slot is flagged once sent, so pausing again never schedules the same
                    // reminder twice until CancelAll on launch clears the flags.
                    if (PlayerPrefs.GetInt("NotificationHasDoneOnDay" + i) == 0)
                    {
                        Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                        TimeSpan.FromDays((7 + 7 * count)),
                                        "Fishing3d!",
                                        "you got enough hooks to catch the fish!",
                                        new Color(0, 0.6f, 1),
                                        Assets.SimpleAndroidNotifications.NotificationIcon.Message);
                        PlayerPrefs.SetInt("NotificationHasDoneOnDay" + i, 1);
                        count += 1;
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("NotificationHasDoneOnDay" + i) == 0)
                    {
                        Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
                                            TimeSpan.FromDays(i),
                                            "Fishing3d!",
                                            "you got enough hooks to catch the fish!",
                                            new Color(0, 0.6f, 1),
                                            Assets.SimpleAndroidNotifications.NotificationIcon.Message);
                        PlayerPrefs.SetInt("NotificationHasDoneOnDay" + i, 1);
                    }
                }
            }

            // On pause, RestartGame is cleared unless MainScreenManager records that the aquarium
            // button was clicked.
            if (MainScreenManager.instance != null)
            {
                if (MainScreenManager.instance._AquariumButtonCLicked == false)
                {
                    PlayerPrefs.SetInt("RestartGame", 0);
                }
            }
        }


    }

    
    public void InvokeFishing()
    {
        WaterRippleEffect.SetActive(true);
        


        _CanSearchForFish = true;
        // The hook stays hidden during the wait; FishHookEvent shows it again.
        Hook.SetActive(false);

        if (mFishingWaitAction != null)
        {
            mFishingWaitAction.Stop();
        }
        // The int Random.Range excludes its upper bound, so the wait is a whole 3 to 9 seconds.
        CDelayTime delayAction = CDelayTime.Delay(UnityEngine.Random.Range(3, 10));
        CSpawnAction sAction = CSpawnAction.SpawnWithActions(delayAction);
        mFishingWaitAction = CActionSet.CreateAndRunWithMainAction(sAction, FishHookEvent, eActionUpdateMode.Update_FPSDependant);
    }
    void FishHookEvent()
    {


        // Stops the rod's search and shows the strike indicator.
        FishingRodHandler._instance._CanSearchForFish = false;
        FishingRodHandler._instance.Stike.SetActive(true);
        if (mFishingWaitAction != null)
        {
            mFishingWaitAction.Stop();
        }
        WaterRippleEffect.SetActive(false);
        Hook.SetActive(true);
        BubbleEffect.SetActive(true);



        ZoomOutCamera();
        // SetHookTarget and CreateFish must both run before reeling starts, because
        // FishingHandler's reel methods move the hook controller and read the fish handler these
        // calls set.
        FishingHandler.instance.SetHookTarget();
        GuiHandler.instance.s_GamePlayCanvas.EnableHookUi();

        mHookTransform = FishingHandler.instance.sFishingRodHandler.GetThrownHook();
        // Once its parent has been taken as the hook controller, the thrown hook object itself is
        // hidden.
        mHookTransform.SetActive(false);
        FishingHandler.instance.CreateFish();
        FishingRodHandler._instance._hasThrown = true;

    }
    public void BaitsRenderers()
    {
        // The 1-based lure selection indexes the Baits textures: LureSelectedNumber 1 selects
        // Baits[0].
        int CurrentSelctedBaitIndex = PlayerPrefs.GetInt("LureSelectedNumber") - 1;
        BaitRenderer.GetComponent<MeshRenderer>().material.mainTexture = Baits[CurrentSelctedBaitIndex];
    }
}
