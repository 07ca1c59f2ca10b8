/*
 * Serializable two-value choice between a simple and an advanced correction setting.
 */
using UnityEngine;

[System.Serializable]
public enum ColorCorrectionMode {
	Simple,
	Advanced,
}
