/*
 * Once the bike's x passes restartCoord, reloads the current scene and removes this component.
 */
using UnityEngine;

public class RestartController : MonoBehaviour
{
	public float restartCoord = 100f;

	private void Start()
	{
	}

	public void FixedUpdate()
	{
		if (Singletone<GamePlayController>.instance.Bike.transform.position.x > restartCoord)
		{
			Application.LoadLevel(Application.loadedLevelName);
			Object.Destroy(this);
		}
	}
}
