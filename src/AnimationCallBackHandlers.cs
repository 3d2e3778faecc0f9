/*
 * Holds a single callback and invokes it when AnimationEventCall runs, doing nothing if none is
 * attached; attaching a new callback replaces the old one.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationCallBackHandlers : MonoBehaviour
{
    public delegate void AnimationDelegate();
    public AnimationDelegate delegateforAnimation;


    public void AttachAnimationEvent(AnimationDelegate ad)
    {
        delegateforAnimation = ad;
    }

    public void AnimationEventCall()
    {
        if (delegateforAnimation != null)
        {
            delegateforAnimation();
        }
    }
}
