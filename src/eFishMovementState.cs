/*
 * Horizontal movement states of a fish: none, moving right, or moving left.
 */
using UnityEngine;

public enum eFishMovementState
{
	_None,
	MovingRight,
	_MovingLeft
}
