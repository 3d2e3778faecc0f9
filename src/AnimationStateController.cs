/*
 * Shared static state; both curve animators multiply each frame's time step by _TimeScale.
 */
using UnityEngine;

public static class AnimationStateController 
{
    public static eAnimationState _eState;
    public static float _TimeScale = 1.0f;
}
