/*
 * Runs the reeling fight. ReelController calls ReduceFishDistance while the reel turns clockwise
 * and IncreaseFishDistance otherwise. Each call moves the hook controller, then sets distance,
 * line tension and fish strength through properties whose setters refresh the HUD and run checks.
 * Tension is derived from distance as 1 − distance·2/1000, clamped to 0–1, and strength is clamped
 * to 0–1000. GameHandler's bite event must call SetHookTarget and CreateFish first, because
 * reeling reads the hook controller and the fish they set. The fight ends in FishEscaped, or in a
 * catch animation once strength reaches 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


using CAnimationFramework.CAction;

//main class which does all the fishing operations like reducing, increasing distance and also controlls fish movements
public class FishingHandler : MonoBehaviour
{


    /// <summary>
    /// Supplies the thrown hook; that hook's parent becomes the hook controller that reeling moves.
    /// </summary>
    public FishingRodHandler sFishingRodHandler;
    /// <summary>
    /// serialize line tension field and make it private,encapsulate it cuz it can be accessed via animations.
    /// </summary>
    [SerializeField]
    private float fFishingDistance, fLineTension,fRightMotionXLimit, fLeftMotionXLimit;

    /// <summary>
    /// ReelController only drives the reel in Idle, Fishing and Tired; a catch switches this to
    /// Picked.
    /// </summary>
    public eFishingState _FishingState;

    /// <summary>
    /// fish strength serialized to see changes in inspector during gameplay
    /// </summary>
    [SerializeField]
    private float fFishStrenght = 1000;

    /// <summary>
    /// Every registered distance label, kept so that UpdateDistanceTexts can refresh all of them.
    /// </summary>
    private List<Text> texts_Distance = new List<Text>();
    private Image image_LineTension, image_FishStrength;

    /// <summary>
    /// Distance is measured to this point, and reeling in pulls the hook's z toward its z.
    /// </summary>
    private Vector3 m_FishingTargetPos = new Vector3(0,-40,150);
    /// <summary>
    /// The hook controller animates here over 0.2 s on a catch; the same vector also goes to the
    /// rotate action.
    /// </summary>
    private Vector3 mTargetHookPositionAtCatch = new Vector3(0,-5,70);
    /// <summary>
    /// The running catch animation, which stops itself in its completion callback.
    /// </summary>
    private CActionSet mFishMovementAction;
    public bool _FirstTimeThrow;
    public static FishingHandler instance;
    [SerializeField]
    FishGenerator sFishGenerator;

    private CActionSet mHookMovementAction;
    private Transform mTargetHookController;
    private Vector3 mHookCurrentPosition;
    private FishHandler mCurrentFishHandler;
    private bool HasFirstTut;

    #region mono methods
    /// <summary>
    /// static instance to avoid refrencing by GetComponent
    /// </summary>
    void Awake()
    {
        instance = this;
        // Setting tension through the property rather than the field also runs UpdateLineTension,
        // so indicators and tutorial hints match the start value of 0.5.
        _LineTension = 0.5f;
    }
    #endregion

    #region mono methods
    /// <summary>
    /// hooks all fishing hud related things stored in HookUi script refrence.
    /// </summary>
    /// <param name="hookUI">hook user interface.</param>
    public void AddHookHUD(HookUiElements hookUI)
    {
        // Registers all three hook HUD elements, so later distance, tension and strength changes
        // show on them.
        AddDistanceTexts(hookUI._DistanceValue);
        AddLineTensionImage(hookUI._LineTensionValue);
        AddFishStrengthImage(hookUI._FishStrengthValue);
    }

    public void AddDistanceTexts(Text mText)
    {
        if (texts_Distance.Contains(mText))
            return;
        texts_Distance.Add(mText);
        // Adds the text only once, so handing the same HUD over twice never duplicates updates.
        mText.text = ((int)(fFishingDistance*2/10)).ToString("f2") + " ft";
    }
    /// <summary>
    /// updates all distance value.
    /// </summary>
    void UpdateDistanceTexts()
    {
        for (int i = 0; i < texts_Distance.Count; i++)
        {
            // Unity's bool check is false for destroyed Text objects, so those labels are skipped.
            // Example: distance 150 gives (int)(150·2/10) = 30, shown as "30.00 ft".
            if (texts_Distance[i])
                texts_Distance[i].text = ((int)(fFishingDistance*2/10)).ToString("f2") + " ft";
        }
    }

    public void AddLineTensionImage(Image mLineTexture)
    {
        // Only one tension image is kept; a later call replaces the earlier one.
        image_LineTension = mLineTexture;
        image_LineTension.fillAmount = fLineTension;
    }

    void UpdateLineTension()
    {
        // && binds tighter than ||, so the warnings show in two bands: 0.9 up to but not including
        // 0.99, and 0 up to 0.1. For example, 0.95 and 0.05 show them, while 0.5 and exactly 1
        // hide them.
        if (_LineTension>=0.9f && _LineTension<0.99 || _LineTension>=0 && _LineTension<0.1f)
        {
            if (GamePlayScreen._Instance != null)
            {
                GamePlayScreen._Instance.LowHealthIndicator1.SetActive(true);
                GamePlayScreen._Instance.LowHealthIndicator2.SetActive(true);
            }
           
        }
        else
        {
            if (GamePlayScreen._Instance != null)
            {
                GamePlayScreen._Instance.LowHealthIndicator1.SetActive(false);
                GamePlayScreen._Instance.LowHealthIndicator2.SetActive(false);
            }
              

        }

        // Tutorial hints are handled only while the TutorialHasDone pref is 0.
        if(PlayerPrefs.GetInt("TutorialHasDone")==0)
        {


            // At tension 0.8 or more (distance 100 or less) with the rotate hint hidden, this
            // shows the second hint and clears tTutorialOn, which lets IncreaseFishDistance pay
            // out line again.
            if (_LineTension >= 0.8f && _LineTension < 0.99 && ! GamePlayScreen._Instance.RotateTutorial.activeSelf)
            {
                if (GamePlayScreen._Instance != null)
                {
                    tTutorialOn = false;
                    GamePlayScreen._Instance.TutorialText2.SetActive(true);
                }

            }
            else
            {
                if (GamePlayScreen._Instance != null)
                {
                  
                    GamePlayScreen._Instance.TutorialText2.SetActive(false);
                }


            }
        }

        // The warning and tutorial updates above still run before any tension image is registered,
        // as with the 0.5 set in Awake.
        if (image_LineTension == null)
        {
            
            return;
        }
        image_LineTension.fillAmount = fLineTension;
    }

    public void AddFishStrengthImage(Image mStrengthTexture)
    {
        image_FishStrength = mStrengthTexture;
        image_FishStrength.fillAmount = fFishStrenght;
    }

    void UpdateFishStrenght()
    {
        if (image_FishStrength == null)
            return;
        // Strength is kept on a 0–1000 scale, so it is divided to get a 0–1 fill; 250 gives 0.25.
        image_FishStrength.fillAmount = fFishStrenght/1000f;
    }
    #endregion

    #region getters and setters

    public float _FishingDistance
    {
        get
        {
            return fFishingDistance;
        }
        set
        {
            fFishingDistance = value;

            // Labels are refreshed first, then CheckForFishingDistance tests strength for a catch
            // on every distance change.
            UpdateDistanceTexts();

            CheckForFishingDistance();
        }
    }

    public float _LineTension
    {
        get
        {
            return fLineTension;
        }
        set
        {
            fLineTension = value;

            // Distances above 500 give a negative raw tension, which is stored as 0.
            fLineTension = Mathf.Clamp(fLineTension, 0, 1);

            UpdateLineTension();

            CheckForLineBreakEvent();            
        }
    }

    public float _FishStrength
    {
        get
        {
            return fFishStrenght;
        }
        set
        {
            fFishStrenght = value;

            // The clamp stops the +0.1 steps from IncreaseFishDistance at 1000 and the reductions
            // at 0, which is the catch condition.
            fFishStrenght = Mathf.Clamp(fFishStrenght, 0, 1000);

            UpdateFishStrenght();
        }
    }
    #endregion

    #region core methods
   

    void StartFishMovements()
    {
        _FishingState = eFishingState.Fishing;
    }


    void StartFishAction(Transform mHook,Vector3 mTargetPos,float mTime)
    {
        // Stops the previous hook move so two moves never drive the same hook; when this one
        // arrives, OnHookReachedTargetPos sets the state to Idle.
        if (mHookMovementAction != null)
        {
            mHookMovementAction.Stop();
        }
        CMoveTo hookMoveAction = CMoveTo.Move(mHook, mTargetPos, mTime);
        mHookMovementAction = CActionSet.CreateAndRunWithMainAction(hookMoveAction, OnHookReachedTargetPos, eActionUpdateMode.Update_FPSDependant);
    }
    void OnHookReachedTargetPos()
    {
        _FishingState = eFishingState.Idle;
    }
    public void SetHookTarget()
    {
        // Must run before either reel method, because both move this controller.
        mTargetHookController = sFishingRodHandler.GetThrownHook().transform.parent;
    }
    //ReduceFish method is used to reduce distance and line tension on mouse drag rotation
    public void ReduceFishDistance(float mIntensity)
    {
        GamePlayScreen._Instance._castButton.GetComponent<AudioSource>().mute = false;
        // Reeling in raises tension. At 0.95 or more (distance 25 or less) the fish escapes and
        // the hook does not move.
        if (_LineTension >= 0.95f)
        {
            FishEscaped();
            return;
        }

        mHookCurrentPosition.Set(mTargetHookController.position.x, mTargetHookController.position.y, mTargetHookController.position.z);
        // Intensity 0.5 gives a speed of 25, so z moves up to 25 units per second toward the
        // target z, while x steps at most 1 unit per call toward the target x.
        float mSpeed = Mathf.Abs(mIntensity * 50);
        mHookCurrentPosition.z = Mathf.MoveTowards(mHookCurrentPosition.z, m_FishingTargetPos.z, mSpeed * Time.deltaTime);
        mHookCurrentPosition.x = Mathf.MoveTowards(mHookCurrentPosition.x, m_FishingTargetPos.x, 1);

        mTargetHookController.position = mHookCurrentPosition;
        // The distance setter runs the catch check here, before strength is reduced below, so a
        // zero reached in this call is only detected on the next distance update.
        _FishingDistance = Vector3.Distance(mHookCurrentPosition, m_FishingTargetPos);

        //line tension calculation
        _LineTension = 1.0f - fFishingDistance*(2)/1000;

        //fish strenght calculation
        if (sFishGenerator.GetCurrentFishHandler().GetComponent<FishHandler>()._FishType == eFishType.Fish)
        {
            // mSpeed/50 equals |intensity|. Fish over weight 10 lose 0.7·|intensity|; lighter fish
            // lose 7·|intensity|/weight, so 0.5 at weight 5 loses 0.7. Non-fish lose
            // 2·|intensity|. This reads mCurrentFishHandler, which CreateFish sets.
            if (mCurrentFishHandler.GetComponent<FishHandler>().weightofFish > 10)
            {
                _FishStrength -= (mSpeed / 50 / 10) * 7;
            }
            else
            {
                _FishStrength -= (mSpeed / 50 / (mCurrentFishHandler.GetComponent<FishHandler>().weightofFish)) * 7;
            }
        }
        else
        {
            _FishStrength -= (mSpeed / 50 / (5)) * 10;

        }
    }

    private bool tTutorialOn;
    /// <summary>
    /// Sets tTutorialOn after the given wait; IncreaseFishDistance starts it with 0 to pause
    /// line-out during the tutorial.
    /// </summary>
    IEnumerator TutorialOn(bool ison,float Time)
    {
        
       
        yield return new WaitForSeconds(Time);
        tTutorialOn = ison;
    }

    private void IncreaseLineTension()
    {
       
    }
    //Increase Fish Distance is used when mouse rotation is in anti-clockwise direction
    public void IncreaseFishDistance()
    {

        // The cast button's audio is muted while line goes out; ReduceFishDistance unmutes it.
        GamePlayScreen._Instance._castButton.GetComponent<AudioSource>().mute = true;

        // While the tutorial is unfinished, line-out stops once tension drops to 0.25 (distance
        // 375 or more). It resumes only after UpdateLineTension clears tTutorialOn at 0.8.
        if (PlayerPrefs.GetInt("TutorialHasDone") == 0)
        {
            if (tTutorialOn)
            {
                return;
            }
            

            if (_LineTension <= 0.25f)
            {
                StartCoroutine(TutorialOn(true, 0f));
            }
        }



        // Up to 500 units the hook drifts away: z gains Random.Range(1, 3), an int of 1 or 2,
        // capped at 500·deltaTime. Beyond 500 the fish escapes and tension is forced to 1.
        if (_FishingDistance <= 500f)
        {
            mHookCurrentPosition.Set(mTargetHookController.position.x, mTargetHookController.position.y, mTargetHookController.position.z);
            mHookCurrentPosition.z = Mathf.MoveTowards(mHookCurrentPosition.z, mHookCurrentPosition.z + UnityEngine.Random.Range(1, 3), 500 * Time.deltaTime);
            mHookCurrentPosition.x = Mathf.MoveTowards(mHookCurrentPosition.x, m_FishingTargetPos.x, 1);

            mTargetHookController.position = mHookCurrentPosition;
            _FishingDistance = Vector3.Distance(mHookCurrentPosition, m_FishingTargetPos);
            _LineTension = 1.0f - fFishingDistance *(2)/ 1000;
        }
        else
        {
            FishEscaped();
            _LineTension = 1;

        }
        // Both branches add 0.1 per call, so letting line out slowly restores strength.
        if (sFishGenerator.GetCurrentFishHandler().GetComponent<FishHandler>()._FishType == eFishType.Fish)
        {
            _FishStrength += .1f;
        }
        else
        {
            _FishStrength += .1f;

        }
     }

    void CheckForLineBreakEvent()
    {
    }

    public void CheckForFishingHorizontalMotion()
    {
    }
    void ChangeMotionToRight()
    {
    }
    void ChangeMotionToLeft()
    {
    }

    /// <summary>
    /// checks for fishing distance and changes the fishing state to picked
    /// </summary>
    void CheckForFishingDistance()
    {
        // A catch depends only on strength reaching 0, and it is checked each time distance is
        // set.
        if (fFishStrenght <= 0)
        {
            _FishingState = eFishingState.Picked;
            GameHandler.instance.BubbleEffect.SetActive(false);
            GuiHandler.instance.s_GamePlayCanvas.DisableReelControll();
            GameHandler.instance._FishingRod.GetComponent<FishingRodHandler>().PickUpFish();
            // Moves the caught fish and all of its children to layer 0.
            SetLayerRecursively(instance.GetCurrentGeneratedFishObject(), 0);

            // The controller's z is snapped to 0 before the 0.2 s move-and-rotate starts.
            mTargetHookController.position = new Vector3(mTargetHookController.position.x, mTargetHookController.position.y, 0);
            CMoveTo fishMoveAction = CMoveTo.Move(mTargetHookController, mTargetHookPositionAtCatch, .2f);
            CRotateTo fishRotAction = CRotateTo.Rotate(mTargetHookController, mTargetHookPositionAtCatch, .2f);
            CSpawnAction sAction = CSpawnAction.SpawnWithActions(fishMoveAction, fishRotAction);
            mFishMovementAction = CActionSet.CreateAndRunWithMainAction(sAction, OnTargetPositionReachOnCatch, eActionUpdateMode.Update_FPSDependant);
        }
    }
    public static void SetLayerRecursively(GameObject go, int layerNumber)
    {
        // Passing true includes inactive children, and the result also contains go's own
        // transform.
        foreach (Transform trans in go.GetComponentsInChildren<Transform>(true)) {
            trans.gameObject.layer = layerNumber;
        }
    }
    void OnTargetPositionReachOnCatch()
    {
        mFishMovementAction.Stop();
        AudioHandler.Instace.GetComponent<AudioSource>().PlayOneShot(AudioHandler.Instace._Clips[9]);
        // Shows the fish result screen for fish and the object result screen for other catch
        // types.
        if (GetCurrentGeneratedFishObject().GetComponent<FishHandler>()._FishType == eFishType.Fish)
            GuiHandler.instance.LoadFishCollectedScreen();
        else
            GuiHandler.instance.LoadObjectCollectedScreen();

        mTargetHookController.gameObject.SetActive(false);
        GameHandler.instance.sCameraBlur.enabled = true;
    }
   void FishEscaped()
    {
        // Shows the escape screen, hides the hook controller and blurs the camera, the same ending
        // as a catch.
        GuiHandler.instance.LoadFishEscapedScreen();
        mTargetHookController.gameObject.SetActive(false);
      

        GameHandler.instance.sCameraBlur.enabled = true;
    }
    #endregion

    #region public methods
    public void CreateFish()
    {
        // Spawns the fish at the thrown hook and caches its handler for the weight used in
        // ReduceFishDistance. Setting the state to Fishing lets ReelController drive the reel.
        sFishGenerator.CreateFish(sFishingRodHandler.GetThrownHook().transform);
        mCurrentFishHandler = sFishGenerator.GetCurrentFishHandler();
        StartFishMovements();
        ChangeMotionToLeft();
    }

    public GameObject GetCurrentGeneratedFishObject()
    {
        return sFishGenerator.GetCurrentGeneratedFishObject();
    }
    #endregion
}
