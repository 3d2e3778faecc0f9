/*
 * Three-way setting for HDR bloom: automatic, forced on, or forced off.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
}
