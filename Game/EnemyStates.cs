/*
 * Serializable set of four enemy states: idle, running, firing and dead.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum EnemyStates {
	IDLE,
	RUN,
	FIRE,
	DEAD
}
