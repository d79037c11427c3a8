using UnityEngine;

/// <summary>
/// A wheel on its suspension; grounded while it touches something.
/// </summary>
public class Wheel2D : MonoBehaviour
{
	public GameObject suspension;

	public bool IsGrounded;

	void OnCollisionEnter(Collision collision)
	{
		IsGrounded = true;
	}

	void OnCollisionExit(Collision collision)
	{
		IsGrounded = false;
	}
}
