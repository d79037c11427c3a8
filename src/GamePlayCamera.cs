using UnityEngine;

public class GamePlayCamera : MonoBehaviour
{
	public Transform target;

	public Vector3 positionOffset;

	private BikeFollowObject bfo;

	private bool isStart = true;

	private void Start()
	{
		bfo = target.GetComponent<BikeFollowObject>();
	}

	public void LateUpdate()
	{
		if (Singletone<GamePlayController>.instance.IsRaceFinished)
		{
			return;
		}
		GameObject gameObject = GameObject.FindGameObjectWithTag(Tags.BIKE);
		if (gameObject != null)
		{
			// A first-person anchor on the bike takes over the camera; the following logic is
			// skipped.
			FPSCampPointer componentInChildren = gameObject.GetComponentInChildren<FPSCampPointer>();
			if (componentInChildren != null)
			{
				transform.position = componentInChildren.transform.position;
				transform.rotation = componentInChildren.transform.rotation;
				return;
			}
			Vector3 position = gameObject.transform.position;
			position += positionOffset;
			float num = position.x - transform.position.x;
			// After the first frame, a jump of more than 3 units along x moves camera and target
			// by one unit per frame and stops the target following the bike, easing out sudden
			// leaps.
			if (!isStart && Mathf.Abs(num) > 3f)
			{
				if (num < 0f)
				{
					target.transform.position += Vector3.left;
					transform.position += Vector3.left;
				}
				else
				{
					target.transform.position += Vector3.right;
					transform.position += Vector3.right;
				}
				bfo.followBike = false;
			}
			else
			{
				// The first frame always snaps to the offset position so the camera doesn't glide
				// in from its scene position.
				isStart = false;
				transform.position = position;
				bfo.followBike = true;
			}
		}
		transform.LookAt(target.position);
	}
}
