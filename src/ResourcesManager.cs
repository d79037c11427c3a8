/*
 * Loads assets by name from the Resources subfolders Bikes, Prefabs, UI and Particles; every
 * method except LoadUISprite also instantiates a copy in the scene.
 */
using UnityEngine;

public static class ResourcesManager
{
	public static GameObject LoadPrefab(string name)
	{
		// If nothing exists at the path, Resources.Load returns null and Instantiate throws.
		return Object.Instantiate(Resources.Load("Bikes/" + name)) as GameObject;
	}

	public static BikeControl LoadPlayersPrefab(string name)
	{
		GameObject go = Object.Instantiate(Resources.Load("Bikes/" + name)) as GameObject;
		// Null if the prefab has no BikeControl component.
		return go.GetComponent<BikeControl>();
	}

	public static GameObject LoadObjectPrefab(string name)
	{
		return Object.Instantiate(Resources.Load("Prefabs/" + name)) as GameObject;
	}

	public static Sprite LoadUISprite(string name)
	{
		return Resources.Load<Sprite>("UI/" + name);
	}
	
	public static GameObject LoadParticle(string name)
	{
		return Object.Instantiate(Resources.Load("Particles/" + name)) as GameObject;
	}
}
