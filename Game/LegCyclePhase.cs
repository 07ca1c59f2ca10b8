/*
 * Lists four leg cycle phases, Stance, Lift, Flight and Land, numbered 0 to 3.
 */
using UnityEngine;

public enum LegCyclePhase
{
	Stance = 0,
	Lift = 1,
	Flight = 2,
	Land = 3
}
