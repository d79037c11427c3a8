/*
 * Writes the name of the loaded scene into TimerLabel at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceNameLabel : MonoBehaviour 
{
	public Text TimerLabel;

	void Start()
	{
		TimerLabel.text = Application.loadedLevelName;
	}
}
