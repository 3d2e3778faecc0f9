/*
 * Serializable pair of a fish type and an integer probability value, editable in the Unity
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public struct FishElement
{
    public eFishType _FishType;
    public int _FishProbablity;
}
