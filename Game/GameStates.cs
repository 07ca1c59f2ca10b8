/*
 * Serializable set of four game states: playing, paused, completed and failed.
 */
using UnityEngine;

[System.Serializable]
public enum GameStates{
	PLAY,
	PAUSED,
	COMPLETED,
	FAILED
}
