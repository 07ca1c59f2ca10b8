/*
 * Serializable list of five movement states, from idle through jumping, in declared order.
 */
using UnityEngine;

[System.Serializable]
public enum CharacterState {
	Idle,
	Walking,
	Trotting,
	Running,
	Jumping,
}
