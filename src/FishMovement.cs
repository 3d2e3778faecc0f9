using UnityEngine;

/// <summary>
/// Swims: sways the fish sideways along its local x while enabled. It moves by the change of the
/// sway each frame, so other movers of the fish still apply, and takes the sway back when disabled.
/// </summary>
public class FishMovement : MonoBehaviour
{
    public float _Speed = 2.0f;
    public float _Amplitude = 0.2f;

    private float mTime;
    private float mOffset;

    void OnEnable()
    {
        mTime = 0.0f;
        mOffset = 0.0f;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        float lOffset = Mathf.Sin(mTime * _Speed) * _Amplitude;
        Move(lOffset - mOffset);
        mOffset = lOffset;
    }

    void OnDisable()
    {
        Move(-mOffset);
        mOffset = 0.0f;
    }

    void Move(float pDeltaX)
    {
        Vector3 lPos = transform.localPosition;
        lPos.x += pDeltaX;
        transform.localPosition = lPos;
    }
}
