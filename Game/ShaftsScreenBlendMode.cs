/*
 * Serializable pair of blend options for the shafts: screen or add.
 */
using UnityEngine;

[System.Serializable]
public enum ShaftsScreenBlendMode {
	Screen,
	Add,
}
