/*
 * Serializable set of three flare styles: ghosting, Hollywood, or both combined.
 */
using UnityEngine;

[System.Serializable]
public enum LensflareStyle {
	Ghosting,
	Hollywood,
	Combined,
}
