/*
 * Swings this object's Z rotation back and forth between mMinRotation and mMaxRotation and shows
 * the current angle as a fill on _ProgressImage. CastSelection must be called first: it sets
 * mRangePivot, which Update writes to, applies the starting angle and enables the component. Each
 * frame Update moves the angle toward the current bound at mSpeedToRotate degrees per second and
 * turns around when it gets there.
 */
using UnityEngine;

public class CastRegionSelection : MonoBehaviour 
{
	[SerializeField]
	private UnityEngine.UI.Image _ProgressImage;
	[SerializeField]
	private float mMinRotation;
	[SerializeField]
	private float mMaxRotation;
	[SerializeField]
	private float mSpeedToRotate;
	
	private Transform mRangePivot;
	
	private float mCurrentZRotation;
	/// <summary>
	/// Reused each frame so the Euler angles are written without allocating; only z ever changes.
	/// </summary>
	private Vector3 mCalcRotation =new Vector3(0, 0 , 0);
	
	enum eFillingState
	{
		Increasing ,
		Decreasing
	}
	
	/// <summary>
	/// Starts as Increasing, the enum's default value, so the first swing heads toward
	/// mMaxRotation.
	/// </summary>
	eFillingState _FillingState;
	
	public void CastSelection()
	{
		this.mRangePivot =transform;
		SetInitialConditions();
		
		this.enabled = true;
	}
	
	void SetInitialConditions()
	{
        mCalcRotation.Set (0, 0 , mCurrentZRotation);
        this.mRangePivot.eulerAngles = mCalcRotation;

        // The starting fill maps mMinRotation to 0.01 rather than 0, unlike Update. Example: with
        // bounds 0 and 90 and a start angle of 45, the fill is 0.01 + 0.99 × 0.5 ≈ 0.505.
        _ProgressImage.fillAmount = LinearRelationValue(mMinRotation, 0.01f, mMaxRotation, 1, mCalcRotation.z);

    }

	
	void Update () 
	{
		switch (_FillingState) 
		{
		case eFillingState.Increasing:
			
			mCurrentZRotation = Mathf.MoveTowards(mCurrentZRotation ,mMaxRotation , mSpeedToRotate * Time.deltaTime);
			
			// MoveTowards never overshoots and stops exactly on the target, so this check does
			// trigger and reverses the direction.
			if(Mathf.Approximately(mCurrentZRotation , mMaxRotation))
			{
				_FillingState = eFillingState.Decreasing;
			}
			break;
			
			case eFillingState.Decreasing:
			
			mCurrentZRotation = Mathf.MoveTowards(mCurrentZRotation ,mMinRotation , mSpeedToRotate * Time.deltaTime);	
			
			if(Mathf.Approximately(mCurrentZRotation , mMinRotation))
			{
				_FillingState = eFillingState.Increasing;
			}
			break;
			
		}

        mCalcRotation.z = mCurrentZRotation;

        mRangePivot.eulerAngles = mCalcRotation;

        _ProgressImage.fillAmount = LinearRelationValue(mMinRotation, 0, mMaxRotation, 1, mCalcRotation.z);
    }
	
	

    /// <summary>
    /// Straight-line map through (initXValue, initYValue) and (finalXValue, finalYValue). Example:
    /// bounds 0 to 90 with fill 0 to 1 gives a slope of 1/90, so an angle of 30 yields about 0.333.
    /// </summary>
    float LinearRelationValue(float initXValue, float initYValue, float finalXValue, float finalYValue, float CurrentXValue)
    {
        float mSlope = ((finalYValue - initYValue) / (finalXValue - initXValue));

        return ((mSlope) * (CurrentXValue - initXValue) + initYValue);
    }
}
