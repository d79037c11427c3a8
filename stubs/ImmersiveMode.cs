// Stand-in for Android's immersive mode: there are no system bars to hide here.
using UnityEngine;

public class ImmersiveMode
{
	public static readonly ImmersiveMode instance = new ImmersiveMode();

	public void EnableImmersiveMode()
	{
		Debug.Log("immersive mode: on");
	}
}
