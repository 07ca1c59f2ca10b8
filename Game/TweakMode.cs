/*
 * Serializable two-value choice between simple and advanced tweaking.
 */
using UnityEngine;

[System.Serializable]
public enum TweakMode { 
	Simple,
	Advanced,
}
