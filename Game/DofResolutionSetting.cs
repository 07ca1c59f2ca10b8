/*
 * Serializable three-step resolution level: low, normal or high.
 */
using UnityEngine;

[System.Serializable]
public enum DofResolutionSetting {
	Low,
	Normal,
	High,
}
