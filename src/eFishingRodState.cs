/*
 * Rod stages from idle through ready, throwing, fishing and picking.
 */
using UnityEngine;

public enum eFishingRodState
{
	Idle,
	ReadyToThrow,
	Throwing,
	Fishing,
	Picking
}
