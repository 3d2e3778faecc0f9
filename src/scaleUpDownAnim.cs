using UnityEngine;

/// <summary>
/// Pulses the object's scale about the scale it had when enabled; puts that scale back when
/// disabled.
/// </summary>
public class scaleUpDownAnim : MonoBehaviour
{
    public float _Speed = 4.0f;
    public float _Amount = 0.1f;

    private Vector3 mStartScale;
    private float mTime;
    private bool mPulsing;

    void OnEnable()
    {
        mStartScale = transform.localScale;
        mTime = 0.0f;
        mPulsing = true;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        transform.localScale = mStartScale * (1.0f + Mathf.Sin(mTime * _Speed) * _Amount);
    }

    void OnDisable()
    {
        if (mPulsing)
        {
            transform.localScale = mStartScale;
            mPulsing = false;
        }
    }
}
