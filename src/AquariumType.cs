/*
 * Names two aquarium variants; the enum carries no other data or behavior.
 */
using UnityEngine;

public enum AquariumType
{
    Type1,
    Type2
}
