/*
 * Each frame, moves this object to the target's position shifted up 0.07 and right 0.03.
 */
using UnityEngine;

public class BodyFollow : MonoBehaviour
{
	public Transform target;

	private Vector3 temp;

	private float offset = 0.07f;

	private void Update()
	{
		temp = target.transform.position;
		temp.y += offset;
		temp.x += 0.03f;
		transform.position = temp;
	}
}
