// Stand-in for the engine's standard camera script SmoothFollow; the game calls none of its
// members, so it is empty.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
}
