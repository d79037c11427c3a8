/*
 * Stops time by setting Time.timeScale to 0; only UnfreezeGame sets it back to 1.
 */
using UnityEngine;

public class TimeController : MonoBehaviour
{
	private bool isFreeze = false;
	
	public void FreezeGame()
	{
		if (isFreeze)
		{
			isFreeze = false;
		}
		else
		{
			isFreeze = true;
			Time.timeScale = 0f;
		}
	}
	
	public void UnfreezeGame()
	{			
		Time.timeScale = 1f;
		isFreeze = false;
	}
}
