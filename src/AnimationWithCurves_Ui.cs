/*
 * Curve-driven animation for UI elements: anchored position, rotation, scale, Image fill, Image
 * color or alpha, and Text alpha. Start looks up the RectTransform, Image and Text, then calls
 * Animate now or after _DelayValue seconds. Animate refreshes the references, captures the current
 * values as the base when _ConsiderInialValues is set, and restarts the coroutine chosen by
 * _ModifyProperty. Each coroutine waits a frame, advances scaled time, samples the curves and
 * writes the result until StopAnimating or OnDisable stops it by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimationWithCurves_UI : ActionScript
{

    #region Variables
    public bool _SelfStart = true;
    public eProperty_UI _ModifyProperty;
    /// <summary>
    /// Start sets this to play; the scale coroutine checks it once when it starts and ends at once
    /// for any other state.
    /// </summary>
    public ePlayingStates _eplaystate;
    [SerializeField]
    bool _IsIntialDelayRequired;
    [SerializeField]
    float _DelayValue;
    public AnimationCurve _Xcurve;
    public AnimationCurve _Ycurve;
    public AnimationCurve _Zcurve;
    /// <summary>
    /// Base values are captured in Animate, not Start, so each call takes the current state as its
    /// new base; restarting mid-animation offsets from wherever the element is at that moment.
    /// </summary>
    public bool _ConsiderInialValues = true;

    protected Transform mT_Transform;
    protected RectTransform mRT_RectTransform;
    protected Vector3 mTargetVector = Vector3.zero;
    protected Color mTargetColor = new Color(1, 1, 1, 1);
    protected Vector3 mInitialPos = Vector3.zero;
    protected Vector3 mInitialRot = Vector3.zero;
    protected Vector3 mInitialScale = Vector3.zero;
    protected Color mInitialColor = new Color(1, 1, 1, 1);
    protected float mInitialFillValue;
    protected float mInitialAlpha;
    protected float mfValue;
    /// <summary>
    /// Stays null when the object has no Image; the fill, color and alpha modes write through it.
    /// </summary>
    private Image mImage;
    /// <summary>
    /// Only assigned in Start, so the text alpha mode needs Start to have run and a Text on the
    /// object.
    /// </summary>
    private Text mText;
    #endregion

    void Start()
    {
        _eplaystate = ePlayingStates.play;
        mT_Transform = transform;
        // Null on an object without a RectTransform; the position mode and the base capture in
        // Animate read it.
        mRT_RectTransform = mT_Transform.GetComponent<RectTransform>();

        if (mT_Transform.GetComponent<Image>() != null)
        {
            mImage = mT_Transform.GetComponent<Image>();
        }
        if (mT_Transform.GetComponent<Text>() != null)
        {
            mText = mT_Transform.GetComponent<Text>();
        }
        if (_SelfStart)
        {
            if (_IsIntialDelayRequired)
            {
                // Invoke calls Animate by name; the activeInHierarchy check in Animate still
                // applies when the delay ends.
                Invoke("Animate", _DelayValue);

            }
            else
                Animate();

        }

    }

    public override void Animate()
    {
        if (!gameObject.activeInHierarchy) return;
        // References are looked up again so Animate also works when called before Start.
        mT_Transform = transform;
        mRT_RectTransform = mT_Transform.GetComponent<RectTransform>();
        if (mT_Transform.GetComponent<Image>() != null)
        {
            mImage = mT_Transform.GetComponent<Image>();
        }
        if (_ConsiderInialValues)
        {
            mInitialPos = mRT_RectTransform.anchoredPosition3D;
            mInitialRot = transform.eulerAngles;
            mInitialScale = transform.localScale;
            if (mImage != null)
            {
                mInitialColor = mImage.color;
                mInitialFillValue = mImage.fillAmount;
                // Captured alpha is stored separately from mInitialColor, which the color mode
                // reads its alpha from.
                mInitialAlpha = mImage.color.a;
            }
        }
        
        // Restarting always samples the curves from time zero.
        mfValue = 0;
        switch (_ModifyProperty)
        {
            case eProperty_UI.Position:
                StopCoroutine("StartAnimation_Position");
                StartCoroutine("StartAnimation_Position");
                break;
            case eProperty_UI.Rotation:
                StopCoroutine("StartAnimation_Rotation");
                StartCoroutine("StartAnimation_Rotation");
                break;
            case eProperty_UI.Scale:
                StopCoroutine("StartAnimation_Scale");
                StartCoroutine("StartAnimation_Scale");
                break;
            case eProperty_UI.FillAmount:
                StopCoroutine("StartAnimation_Fill");
                StartCoroutine("StartAnimation_Fill");
                break;
            case eProperty_UI.color:
                StopCoroutine("StartAnimation_Color");
                StartCoroutine("StartAnimation_Color");
                break;
            case eProperty_UI.Alpha:
                StopCoroutine("StartAnimation_Alpha");
                StartCoroutine("StartAnimation_Alpha");
                break;
            case eProperty_UI.TextAlpha:
                StopCoroutine("StartAnimation_TextAlpha");
                StartCoroutine("StartAnimation_TextAlpha");
                break;
        }
    }


    public override void StopAnimating()
    {
        if (!gameObject.activeInHierarchy) return;
        switch (_ModifyProperty)
        {
            case eProperty_UI.Position:
                StopCoroutine("StartAnimation_Position");
                break;
            case eProperty_UI.Rotation:
                StopCoroutine("StartAnimation_Rotation");
                break;
            case eProperty_UI.Scale:
                StopCoroutine("StartAnimation_Scale");
                break;
            case eProperty_UI.FillAmount:
                StopCoroutine("StartAnimation_Fill");
                break;
            case eProperty_UI.color:
                StopCoroutine("StartAnimation_Color");
                break;
            case eProperty_UI.Alpha:
                StopCoroutine("StartAnimation_Alpha");
                break;
            case eProperty_UI.TextAlpha:
                StopCoroutine("StartAnimation_TextAlpha");
                break;
        }

        mfValue = 0;
    }


    IEnumerator StartAnimation_Scale()
    {
        // If not in play state the coroutine ends at once and scale is left unchanged.
        if (_eplaystate == ePlayingStates.play)
        {
            mfValue = 0;
           
            while (true)
            {
                yield return null;
                mfValue += Time.deltaTime * AnimationStateController._TimeScale;
                mTargetVector.x = _Xcurve.Evaluate(mfValue);
                mTargetVector.y = _Ycurve.Evaluate(mfValue);
                mTargetVector.z = _Zcurve.Evaluate(mfValue);
                mT_Transform.localScale = mInitialScale + mTargetVector;

            }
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
            // Offsets apply to anchoredPosition3D, so motion is relative to the anchors rather
            // than world space.
            mRT_RectTransform.anchoredPosition3D = mInitialPos + mTargetVector;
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

            // As in the non-UI version, rotation curves give absolute Euler angles.
            mT_Transform.eulerAngles = mTargetVector;
        }
    }

    IEnumerator StartAnimation_Color()
    {
        mfValue = 0;

        while (true)
        {
            yield return null;

            mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            // The three curves map to red, green and blue as absolute values, not offsets from the
            // initial color.
            mTargetColor.r = _Xcurve.Evaluate(mfValue);
            mTargetColor.g = _Ycurve.Evaluate(mfValue);
            mTargetColor.b = _Zcurve.Evaluate(mfValue);
            // Alpha is held at the value captured in Animate; with _ConsiderInialValues false or
            // no Image at that time, mInitialColor keeps its default alpha of 1.
            mTargetColor.a = mInitialColor.a;
            mImage.color = mTargetColor;
        }
    }

    IEnumerator StartAnimation_Fill()
    {
        mfValue = 0;

        while (true)
        {
            yield return null;
            mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            // Fill is the captured fill plus the curve value; e.g. base 0.5 and curve 0.25 gives
            // 0.75.
            mImage.fillAmount = mInitialFillValue + _Xcurve.Evaluate(mfValue);
        }
    }


    IEnumerator StartAnimation_Alpha()
    {
        mfValue = 0;
        while (true)
        {
            yield return null;

            mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            // Reading the current color each frame keeps any RGB changes made elsewhere; only
            // alpha is replaced, by the absolute curve value.
            mTargetColor = mImage.color;
            mTargetColor.a = _Xcurve.Evaluate(mfValue);
            mImage.color = mTargetColor;
        }
    }


    IEnumerator StartAnimation_TextAlpha()
    {
        mfValue = 0;
        while (true)
        {
            yield return null;

            mfValue += Time.deltaTime * AnimationStateController._TimeScale;
            // Same rule as image alpha, applied to the Text color.
            mTargetColor = mText.color;
            mTargetColor.a = _Xcurve.Evaluate(mfValue);
            mText.color = mTargetColor;
        }
    }

    void OnDisable()
    {
        // Stops the running coroutine when the component or object is disabled.
        StopAnimating();
    }
}
