using UnityEngine;

[System.Serializable]
public enum radarLocationValues { //Values for the radar locations
	topLeft,
	topCenter,
	topRight,
	middleLeft, //Middle Locations
	middleCenter,
	middleRight,
	bottomLeft,
	bottomCenter,
	bottomRight,
	custom
};
