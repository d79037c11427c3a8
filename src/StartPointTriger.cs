using UnityEngine;

public class StartPointTriger : BasePointTriger
{
	protected override void PointTrigered()
	{
		// Starts the race the first time anything enters this trigger.
		Singletone<GamePlayController>.instance.StartRace();
	}
}
