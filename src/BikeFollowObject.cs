using UnityEngine;

/// <summary>
/// The camera's target: it follows the bike while followBike is set.
/// </summary>
public class BikeFollowObject : MonoBehaviour
{
	public bool followBike = true;

	void Update()
	{
		GameObject bike = GameObject.FindGameObjectWithTag(Tags.BIKE);
		if (followBike && bike != null)
		{
			transform.position = bike.transform.position;
		}
	}
}
