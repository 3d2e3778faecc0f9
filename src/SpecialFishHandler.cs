using UnityEngine;

/// <summary>
/// Marks a special (rare) fish; the screens look for it with GetComponent.
/// </summary>
public class SpecialFishHandler : MonoBehaviour
{
}
