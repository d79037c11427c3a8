/*
 * Once triggered, tells GamePlayController to finish the race.
 */
using UnityEngine;

public class FinishPointTriger : BasePointTriger
{
	protected override void PointTrigered()
	{
		Singletone<GamePlayController>.instance.FinishRace();
	}
}
