// Stand-in for the Standard Assets image effects: the blur is a plain behaviour; only enabled is used.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour { }
}
