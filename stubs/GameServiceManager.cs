// Stand-in for the sign-in service: no player is ever signed in.
using UnityEngine;

public class GameServiceManager : Singletone<GameServiceManager>
{
	public void Connect()
	{
		Debug.Log("sign-in: no player is signed in");
	}
}
