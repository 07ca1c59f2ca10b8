/*
 * Serializable choice of one of the three coordinate axes: X, Y or Z.
 */
using UnityEngine;

[System.Serializable]
public enum DesiredAxis {
	X,
	Y,
	Z,
}
