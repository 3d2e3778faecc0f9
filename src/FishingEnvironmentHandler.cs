/*
 * Holds a static handle to the handler plus environment kinds, unlock values, materials and
 * textures.
 */
using UnityEngine;

public class FishingEnvironmentHandler : MonoBehaviour {
	public static FishingEnvironmentHandler instance;
	public int[] _unlockvaluesforenvironment;
	public enum eFishingEnvironment
	{
		Pond,
		Lake,
		River,
		Beach,
		DeepSea,

	}

	public eFishingEnvironment _eFishingEnvironment;

	public Material Bg;
	public Material WaterPro;
	public Texture[] _Textures;
	/// <summary>
	/// Each construction overwrites the static instance, assigned here rather than in Awake.
	/// </summary>
	FishingEnvironmentHandler()
	{
		instance = this;
	}




}
