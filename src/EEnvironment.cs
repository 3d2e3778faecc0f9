/*
 * Lists the fishing environments, from ponds and rivers up to named seas and reefs.
 */
using UnityEngine;

public enum eEnvironment
{
    ePond,
    eLake,
    eRiver,
    eSea,
    eDeepSea,
    eBeach,
    eAmazon,
    eNile,
    eGreatBarrierReef
}
