/*
 * Places the gameplay camera in each LateUpdate and stops moving it once the race is finished. If
 * the object tagged Bike has an FPSCampPointer child, the camera copies that pointer's position
 * and rotation. Otherwise it follows the bike at positionOffset and looks at target. It also sets
 * followBike on the target's BikeFollowObject, so the camera and that object take turns moving.
 */
using UnityEngine;

public class GamePlayCamera : MonoBehaviour
{
	public Transform target;

	public Vector3 positionOffset;

	private BikeFollowObject followObject;

	private bool isStart = true;

	private void Start()
	{
		followObject = target.GetComponent<BikeFollowObject>();
	}

	public void LateUpdate()
	{
		if (Singletone<GamePlayController>.instance.IsRaceFinished)
		{
			return;
		}
		GameObject bike = GameObject.FindGameObjectWithTag(Tags.BIKE);
		if (bike != null)
		{
			FPSCampPointer fpsPointer = bike.GetComponentInChildren<FPSCampPointer>();
			if (fpsPointer != null)
			{
				transform.position = fpsPointer.transform.position;
				transform.rotation = fpsPointer.transform.rotation;
				return;
			}
			Vector3 position = bike.transform.position;
			position += positionOffset;
			float deltaX = position.x - transform.position.x;
			// After the first frame, a gap of more than 3 units in x moves the camera and the
			// target 1 unit per frame toward the bike. For example, with bike plus offset at x 10
			// and the camera at 5, both step right. A smaller gap snaps the camera onto the offset
			// point.
			if (!isStart && Mathf.Abs(deltaX) > 3f)
			{
				if (deltaX < 0f)
				{
					target.transform.position += Vector3.left;
					transform.position += Vector3.left;
				}
				else
				{
					target.transform.position += Vector3.right;
					transform.position += Vector3.right;
				}
				followObject.followBike = false;
			}
			else
			{
				isStart = false;
				transform.position = position;
				followObject.followBike = true;
			}
		}
		transform.LookAt(target.position);
	}
}
