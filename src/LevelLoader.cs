/*
 * Hands a scene name to Unity's level loading via the singleton.
 */
using UnityEngine;

public class LevelLoader : Singletone<LevelLoader>
{
	public void LoadLevel(string name)
	{
		Application.LoadLevel(name);
	}
}
