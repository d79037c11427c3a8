/*
 * Once triggered, registers this object's position with GamePlayController as the newest
 * checkpoint.
 */
using UnityEngine;

public class CheckPointTriger : BasePointTriger
{
	protected override void PointTrigered()
	{
		Singletone<GamePlayController>.instance.RegisterNewCheckpoint(transform.position);
	}
}
