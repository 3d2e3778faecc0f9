/*
 * Holds per-fish objective settings. On Awake it picks its objective environment from the current
 * fishing environment, so FishingEnvironmentHandler.instance must exist before this object wakes.
 */
using UnityEngine;

public class fishObjective : MonoBehaviour
{
    public FishObjectiveEnvironment _FishObjectiveEnvironment;
    private int _CurrenFishEnv;

    public int IncrementCatchCount;
    public int IncrementweightCount;
    public int CoinsforReleasingfromAquarium;
    public int CoinsValueForObjectives;
    public float MaximumWeight;
    public Sprite Fish2d;

    public enum FishObjectiveEnvironment
    {
        fishobjenv1,
        fishobjenv2,
        fishobjenv3,
        fishobjenv4,
        fishobjenv5,
    }

    void Awake()
    {
        // The environment is stored as an int, so the switch compares it against cast enum
        // members.
        _CurrenFishEnv = (int)FishingEnvironmentHandler.instance._eFishingEnvironment;

        CheckFishEnv();
    }

    void CheckFishEnv()
    {
        // Maps Pond, Lake, River, Beach and DeepSea to fishobjenv1 through fishobjenv5 in that
        // order; any other value leaves the serialized choice unchanged.
        switch (_CurrenFishEnv)
        {
            case (int)FishingEnvironmentHandler.eFishingEnvironment.Pond:
                _FishObjectiveEnvironment = FishObjectiveEnvironment.fishobjenv1;
                break;

            case (int)FishingEnvironmentHandler.eFishingEnvironment.Lake:
                _FishObjectiveEnvironment = FishObjectiveEnvironment.fishobjenv2;
                break;

            case (int)FishingEnvironmentHandler.eFishingEnvironment.River:
                _FishObjectiveEnvironment = FishObjectiveEnvironment.fishobjenv3;
                break;
            case (int)FishingEnvironmentHandler.eFishingEnvironment.Beach:
                _FishObjectiveEnvironment = FishObjectiveEnvironment.fishobjenv4;
                break;

            case (int)FishingEnvironmentHandler.eFishingEnvironment.DeepSea:
                _FishObjectiveEnvironment = FishObjectiveEnvironment.fishobjenv5;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
