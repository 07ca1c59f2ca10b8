/*
 * Names two decal modes, MESH_COLLIDER and MESH_FILTER, fixed as values 0 and 1.
 */
using UnityEngine;

public enum DecalMode
{
	MESH_COLLIDER=0,
	MESH_FILTER=1
}
