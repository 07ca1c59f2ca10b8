/*
 * Serializable set of four object states: enabled, disabled, and the two transitions between them.
 */
using UnityEngine;

[System.Serializable]
public enum ObjectState{
	ENABLED,
	DISABLED,
	ENABLING,
	DISABLING
}
