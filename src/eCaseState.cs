/*
 * States of a cast: none, choosing the cast region, and cast done.
 */
using UnityEngine;

public enum eCaseState
{
	None,
	SelectingCastRegion,
	Casted,
}
