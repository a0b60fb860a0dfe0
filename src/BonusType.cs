/*
 * Enumerates bonus kinds, with None as the zero default.
 */
using UnityEngine;

public enum BonusType
{
	None,
	Bouncy,
	Sticky,
	MoonGravity,
	ReverseGravity,
	Freeze,
	SuperGravity,
	ReduceTraps
}
