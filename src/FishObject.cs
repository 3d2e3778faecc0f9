/*
 * Plain component holding per-fish data set in the Unity Inspector; it runs no logic.
 */
using UnityEngine;

public class FishObject : MonoBehaviour {
	[Range(1.0f,3.0f)]
	public float _FishResistance;
	public float _LineTensionFactor;
	public eFishType _FishType;
	public int CoinsForRelease;
	public float MinWieght;
	public float MaxWeight;
	public float weightofFish;
	public AquariumType _AquariumType;
}
