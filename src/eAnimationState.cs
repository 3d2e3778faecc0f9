using UnityEngine;

/// <summary>
/// Play is the first member and so the default.
/// </summary>
public enum eAnimationState
{
	Play,
	Pause
}
