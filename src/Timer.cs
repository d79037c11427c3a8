using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Race time in scaled seconds, shown on the Text beside it.
/// </summary>
public class Timer : MonoBehaviour
{
	public float CurrentTime;

	private bool isRunning = false;

	private Text label;

	void Start()
	{
		label = GetComponent<Text>();
	}

	public void StartTimer()
	{
		CurrentTime = 0f;
		isRunning = true;
	}

	public void StopTimer()
	{
		isRunning = false;
	}

	void Update()
	{
		if (isRunning)
		{
			CurrentTime += Time.deltaTime;
		}
		label.text = CurrentTime.ToString("0.00");
	}
}
