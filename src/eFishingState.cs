/*
 * Fishing progress states: idle, fishing, tired, and picked.
 */
using UnityEngine;

public enum eFishingState
{
	Idle,
	Fishing,
	Tired,
	Picked
}
