/*
 * Marked serializable, with two motion types: WalkCycle as 0 and Grounded as 1.
 */
using UnityEngine;

[System.Serializable]
public enum MotionType
{
	WalkCycle = 0,
	Grounded = 1
};
