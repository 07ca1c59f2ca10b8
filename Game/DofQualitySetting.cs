/*
 * Serializable three-step quality level: low, medium or high.
 */
using UnityEngine;

[System.Serializable]
public enum DofQualitySetting {
	Low,
	Medium,
	High,
}
