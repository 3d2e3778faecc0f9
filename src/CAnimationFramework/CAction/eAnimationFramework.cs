/*
 * Enums naming playback state, update loop timing, and the transform and UI properties an action
 * can animate.
 */
using UnityEngine;

public enum ePlayingStates
{
    play,
    pause
}

namespace CAnimationFramework.CAction
{
    /// <summary>
    /// Each value pairs a Unity update loop with frame-rate dependent or independent stepping.
    /// </summary>
    public enum eActionUpdateMode
    {
        FixedUpdate_FPSDependant,
        FixedUpdate_FPSIndependant,
        Update_FPSDependant,
        Update_FPSIndependant,
        LateUpdate_FPSDependant,
        LateUpdate_FPSIndependant,
    }
}
public enum eProperty
{
    Position,
    Rotation,
    Scale,
    PositionInX
}
public enum eProperty_UI
{
    Position,
    Rotation,
    Scale,
    FillAmount,
    color,
    Alpha,
    TextAlpha
}
