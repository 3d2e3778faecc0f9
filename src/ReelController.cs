/*
 * Turns drags on an on-screen reel area into reeling. Clockwise motion calls
 * FishingHandler.ReduceFishDistance with the drag strength. Anticlockwise dragging for over half a
 * second, or letting go, calls IncreaseFishDistance every frame. The touch area is defined on a
 * 320×480 reference screen and scaled in Awake. FishingHandler.instance must already be set when
 * this Awake runs, since it is cached there. The component also spins the reel graphic and toggles
 * the tension and strength animators and the tutorial hints.
 */
using UnityEngine;

public class ReelController : MonoBehaviour
{
    // mono methods
    float fWidthFactor, fHeightFactor;
    FishingHandler sFishingHandler;
    public Animator LineTensionAnimator, FishStrenghtAnimator;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    bool _CanRotate;

    private float timer;

    bool IsClockWiseRotation;

    bool IsClockWiseRotationOccured;
    private Vector2 deltaPositions = new Vector2();  
    void Awake()
    {
        // At 640×960 both factors are 2, so the default rect 0,0,100,100 becomes 0,0,200,200.
        fWidthFactor = Screen.width / 320.0f;
        fHeightFactor = Screen.height / 480.0f;

        mReelControllRect = ResolutionHelper(mReelControllRect);

        sFishingHandler = FishingHandler.instance;

        // Disabled here, so Update does nothing until something enables the component.
        this.enabled = false;
        
    }

    void Update()
    {
        // Any other state, such as Picked after a catch, leaves the reel untouched.
        switch (sFishingHandler._FishingState)
        {
            case eFishingState.Idle:
            case eFishingState.Fishing:
            case eFishingState.Tired:
                {
                   
                    ControllReel();

                    break;
                }
        }
    }
    bool dragging = true;
    Vector2 mInputDrag = new Vector2(0,0);
    Vector3 mSpeed = new Vector3(0, 0, 0);
    /// <summary>
    /// When clockwise motion stops or the drag ends, speed is replaced by this small value and then
    /// eased toward zero.
    /// </summary>
    Vector3 mDecelerationSpeed = new Vector3(0.1f, 0.1f, 0);
    float mLerpSpeedToZero = 0.1f;
    /// <summary>
    /// Multiplies each speed component into the degrees the reel turns per frame.
    /// </summary>
    float mRotationStepSpeed=5;
    void ControllReel()
    {
        //mouse controll for testing////////////////////////////////////////////////////////////////////////////
        if (Input.GetMouseButtonDown(0) && IsInsideRect(mReelControllRect, Input.mousePosition))
        {
            // The press must start inside the rect; after that the drag counts anywhere while the
            // button is held.
            _CanRotate = true;
            dragging = true;
            firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        }

        if (Input.GetMouseButton(0) && dragging&&_CanRotate)
        {
            LineTensionAnimator.enabled = true;
            FishStrenghtAnimator.enabled = true;
            if (PlayerPrefs.GetInt("TutorialHasDone") == 0)
            {
                GamePlayScreen._Instance.TutorialText.SetActive(false);
                GamePlayScreen._Instance.RotateTutorial.SetActive(false);
            }
            FishingRodHandler._instance._CanSearchForFish = true;
            mInputDrag = deltaXAndDeltaY();

            mSpeed.Set(mInputDrag.x, mInputDrag.y, 0);
            IsClockWiseRotation = false;


            // On the right half the vertical delta is negated. That way the same turning sense
            // gives a negative y in either half, and a negative y counts as clockwise.
            if (Input.mousePosition.x > mReelControllRect.x + mReelControllRect.width / 2)
            {
                mSpeed.y = -mSpeed.y;
                if (mSpeed.y < 0)
                {
                    IsClockWiseRotation = true;
                    IsClockWiseRotationOccured = true;
                }
            }
            else if (mSpeed.y < 0)
            {
                IsClockWiseRotation = true;
                IsClockWiseRotationOccured = true;

            }
            if (Screen.height - Input.mousePosition.y < mReelControllRect.y + mReelControllRect.width / 2)
            {
                mSpeed.x = -mSpeed.x;

            }
            if (IsClockWiseRotation)
            {
                // Clockwise motion resets the timer, so paying out needs a fresh half second of
                // other motion.
                timer = 0;

                // Intensity is the mean of the absolute deltas: (0.4, −0.6) gives 0.5.
                sFishingHandler.ReduceFishDistance((Mathf.Abs(mInputDrag.x) + Mathf.Abs(mInputDrag.y)) / 2);

            }
            else
            {


                if (IsClockWiseRotationOccured)
                {
                    IsClockWiseRotationOccured = false;
                    mSpeed = mDecelerationSpeed;

                }
                mSpeed = Vector3.Lerp(mSpeed, Vector3.zero, mLerpSpeedToZero * Time.deltaTime);

                  timer += Time.deltaTime;

                  // Line is paid out only after more than 0.5 s of continuous non-clockwise
                  // dragging.
                  if (timer > 0.5f)
                  {
                  
                      sFishingHandler.IncreaseFishDistance();

                  }
             }
        }
        else
        {
            // After release, line is paid out every frame and the tension and strength animators
            // stop.
            if (dragging)
            {
                dragging = false;
                mSpeed = mDecelerationSpeed;
            }
            mSpeed = Vector3.Lerp(mSpeed, Vector3.zero, mLerpSpeedToZero * Time.deltaTime);
            sFishingHandler.IncreaseFishDistance();
           
            LineTensionAnimator.enabled = false;
            FishStrenghtAnimator.enabled = false;
            FishingRodHandler._instance._CanSearchForFish = false;


            if (PlayerPrefs.GetInt("TutorialHasDone") == 0)
            {
                
                    // During the tutorial, the rotate hints show again on release unless the
                    // second hint is already visible.
                    if (!GamePlayScreen._Instance.TutorialText2.activeSelf)
                    {

                        GamePlayScreen._Instance.TutorialText.SetActive(true);
                        GamePlayScreen._Instance.RotateTutorial.SetActive(true);
                    }
                    else
                    {
                        GamePlayScreen._Instance.TutorialText.SetActive(false);
                        GamePlayScreen._Instance.RotateTutorial.SetActive(false);

                    }

                
            }
        }
        sFishingHandler.CheckForFishingHorizontalMotion();
        // Spins the reel graphic about z by both speed components.
        transform.Rotate(Vector3.forward * mSpeed.x * mRotationStepSpeed);
        transform.Rotate(Vector3.forward * mSpeed.y * mRotationStepSpeed);
    }

    //helper methods
    #region  helper methods
    Vector2 deltaXAndDeltaY()
    {
        deltaPositions.Set(Input.GetAxis("Mouse X"), -Input.GetAxis("Mouse Y"));
        return deltaPositions;
    }
    [SerializeField]
    Rect mReelControllRect = new Rect(0,0,100,100);
    Rect ResolutionHelper(Rect mRect)
    {
        return new Rect(mRect.x * fWidthFactor, mRect.y * fHeightFactor, mRect.width * fWidthFactor, mRect.height * fHeightFactor);
    }
    bool IsInsideRect(Rect mRect, Vector3 mInputPos)
    {
        // Rect y counts from the top, while Input.mousePosition counts from the bottom. At screen
        // height 960, a rect at y 0 with height 200 becomes y 760, covering the top 200 pixels.
        mRect.y = Screen.height - mRect.y - mRect.height;
        return mRect.Contains(mInputPos);

    }
    #endregion














}
