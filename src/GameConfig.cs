using System;
using System.Collections.Generic;
using UnityEngine;

public class GameConfig : Singletone<GameConfig>
{
	/// <summary>
	/// Bike prefab names, in the order of the Bikes enum.
	/// </summary>
	public List<string> Motos = new List<string>(Enum.GetNames(typeof(Bikes)));
}
