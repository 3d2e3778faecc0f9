/*
 * Drives one transform property from three AnimationCurves sampled over elapsed time. Start caches
 * the transform and, when _ConsiderInialValues is set, the starting position (world or local),
 * rotation and scale, then starts the animation if _SelfStart is set. Animate resets the elapsed
 * time and restarts the coroutine that _ModifyProperty selects by name. Each coroutine loops until
 * stopped: it waits a frame, advances time by deltaTime times the shared time scale, samples the
 * curves and writes the result. StopAnimating and OnDisable stop that same named coroutine, so
 * _ModifyProperty should not change while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationWithCurves : ActionScript 

{
    #region Variables
	public bool _SelfStart = true;
	public eProperty _ModifyProperty;
	public AnimationCurve _Xcurve;
	public AnimationCurve _Ycurve;
	public AnimationCurve _Zcurve;
    /// <summary>
    /// When false, the initial vectors stay at zero, so position and scale curves give absolute
    /// values instead of offsets.
    /// </summary>
    public bool _ConsiderInialValues = true;
	
	protected Transform mT_Transform;
	protected Vector3 mTargetVector = new Vector3(0,0,0);
	protected Vector3 mTargetRot = new Vector3(0, 0, 0);
	protected Vector3 mInitialPos = new Vector3(0,0,0);
	protected Vector3 mInitialRot = new Vector3(0,0,0);
	protected Vector3 mInitialScale = new Vector3(0,0,0);
    /// <summary>
    /// Makes the position modes read and write localPosition instead of world position.
    /// </summary>
    public bool _ConsiderLocalAnimation;
	
	/// <summary>
	/// Elapsed time, already multiplied by the shared time scale, used as the curve sampling point.
	/// </summary>
	protected float mfValue;
	#endregion

	void Start () 
	{
		mT_Transform = transform;
        if (_ConsiderInialValues)
        {
            if (!_ConsiderLocalAnimation)
            {
                mInitialPos = transform.position;
            }
            else
                mInitialPos = transform.localPosition;

            mInitialRot = transform.eulerAngles;
            mInitialScale = transform.localScale;
        }
        if (_SelfStart)
        {
            Animate();
        }
	}


	public override void Animate () 
	{
        // A coroutine cannot be started on an inactive object, so the call returns without
        // changing anything.
        if (!gameObject.activeInHierarchy) return;
        mfValue = 0f;
		switch (_ModifyProperty)
		{
		    case eProperty.Position:
					// Stopping by name first keeps two copies of the same coroutine from writing
					// the property at once; it only stops copies that were started by name.
					StopCoroutine("StartAnimation_Position");
					StartCoroutine("StartAnimation_Position");
				break;
			case eProperty.Rotation:
					StopCoroutine("StartAnimation_Rotation");
					StartCoroutine("StartAnimation_Rotation");
				break;
			case eProperty.Scale:
					StopCoroutine("StartAnimation_Scale");
					StartCoroutine("StartAnimation_Scale");
				break;
            case eProperty.PositionInX:
                StopCoroutine("StartAnimation_PositionX");
                StartCoroutine("StartAnimation_PositionX");
                break;
		}
	}


    public override void StopAnimating()
    {
        // On an inactive object the method returns before stopping anything or resetting mfValue.
        if (!gameObject.activeInHierarchy) return;
        switch (_ModifyProperty)
        {
            case eProperty.Position:
                StopCoroutine("StartAnimation_Position");
                break;
            case eProperty.Rotation:
                StopCoroutine("StartAnimation_Rotation");
                break;
            case eProperty.Scale:
                StopCoroutine("StartAnimation_Scale");
                break;
            case eProperty.PositionInX:
                StopCoroutine("StartAnimation_PositionX");
                break;
        }
        mfValue = 0f;
    }


	IEnumerator StartAnimation_Scale()
	{
        mfValue = 0;
	    while (true)
	    {
            // Yielding first means the first write happens on the next frame, with mfValue already
            // above zero.
            yield return null;
            mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            mTargetVector.x = _Xcurve.Evaluate(mfValue);
            mTargetVector.y = _Ycurve.Evaluate(mfValue);
            mTargetVector.z = _Zcurve.Evaluate(mfValue);

            // Curves are offsets from the cached scale; initial (1,1,1) with curves giving
            // (0.2,0.2,0) yields (1.2,1.2,1).
            mT_Transform.localScale = mInitialScale + mTargetVector;
	
	    }
	}

	IEnumerator StartAnimation_Position()
	{
        mfValue = 0;
		while (true)
		{
			yield return null;
			mfValue += Time.deltaTime * AnimationStateController._TimeScale;
			mTargetVector.x = _Xcurve.Evaluate(mfValue);
			mTargetVector.y = _Ycurve.Evaluate(mfValue);
			mTargetVector.z = _Zcurve.Evaluate(mfValue);
            
            if (!_ConsiderLocalAnimation)
            {
                // Same offset rule as scale, applied to the position cached in Start, so curves at
                // zero leave the object where it started.
                mT_Transform.position = mInitialPos + mTargetVector;
            }
            else
                mT_Transform.localPosition = mInitialPos + mTargetVector;
		}
	}

	IEnumerator StartAnimation_Rotation()
	{
		mfValue = 0;
		while (true)
		{
			yield return null;

			mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            mTargetVector.x = _Xcurve.Evaluate(mfValue);
            mTargetVector.y = _Ycurve.Evaluate(mfValue);
            mTargetVector.z = _Zcurve.Evaluate(mfValue);

            // Rotation curves are absolute Euler angles; the cached rotation is not added.
            mT_Transform.eulerAngles = mTargetVector;
		}
	}


    IEnumerator StartAnimation_PositionX()
    {
        mfValue = 0;
        while (true)
        {
            yield return null;
            mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            mTargetVector.x = _Xcurve.Evaluate(mfValue);
            // Only x follows its curve; y and z are set to the current offset from the start, so
            // writing mInitialPos plus the offset leaves whatever y and z the object has now, e.g.
            // start y 2 and current y 5 gives offset 3 and writes 5 back.
            Vector3 lPosition = _ConsiderLocalAnimation ? mT_Transform.localPosition : mT_Transform.position;
            mTargetVector.y = lPosition.y - mInitialPos.y;
            mTargetVector.z = lPosition.z - mInitialPos.z;

            if (!_ConsiderLocalAnimation)
            {
                mT_Transform.position = mInitialPos + mTargetVector;
            }
            else
                mT_Transform.localPosition = mInitialPos + mTargetVector;
        }
    }

    void OnDisable()
    {
        StopAnimating();
    }
}
