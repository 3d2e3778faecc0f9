/*
 * Tells whether a catch is a fish or a non-fish object.
 */
using UnityEngine;

public enum eFishType
{
	Fish,
	Object
}
