using System;
using UnityEngine;

[Serializable]
public class Helicopter_Script : MonoBehaviour
{
	/// <summary>
	/// Units per second along the heading while a flight button is held.
	/// </summary>
	public float speed = 20;

	public virtual void MoveForward ()
	{
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	public virtual void MoveBackward ()
	{
		transform.position -= transform.forward * speed * Time.deltaTime;
	}
}
