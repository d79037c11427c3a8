/*
 * Runs a two-step tutorial. Each trigger hit calls ShowTutorialByState, which pauses time and
 * shows the first image, then the second. A mouse press hides the open image, resumes time and
 * brings back the matching controls. Dismissing the second image marks the tutorial ended in
 * PlayerData and destroys this object, so Start removes it on later runs.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{
	public GameObject first;

	public GameObject second;

	private int TutorialState;

	private bool HideFirstRequired;

	private bool HideSecondRequired;

	private void Start()
	{
		if (Singletone<PlayerData>.instance.TutorialEnded)
		{
			Object.Destroy(gameObject);
			return;
		}
		Singletone<GameUIController>.instance.HideGoBreak();
		Singletone<GameUIController>.instance.HideLeftRight();
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (HideFirstRequired)
			{
				HideFirst();
			}
			if (HideSecondRequired)
			{
				HideSecond();
			}
		}
	}

	public void ShowTutorialByState()
	{
		switch (TutorialState)
		{
		case 0:
			ShowFirst();
			break;
		case 1:
			ShowSecond();
			break;
		// Any state past the two steps just shows the game UI.
		default:
			Singletone<GameUIController>.instance.ShowUI();
			break;
		}
	}

	public void ShowSecond()
	{
		HideSecondRequired = true;
		// timeScale 0 freezes the game while the image is shown; Update still runs, so the press
		// that dismisses it is still read.
		Time.timeScale = 0f;
		ShowImage(second);
		TutorialState++;
	}

	public void HideSecond()
	{
		HideSecondRequired = false;
		Time.timeScale = 1f;
		HideImage(second);
		Singletone<GameUIController>.instance.ShowLeftRight();
		Singletone<PlayerData>.instance.TutorialEnded = true;
		Object.Destroy(gameObject);
	}

	private void ShowFirst()
	{
		Time.timeScale = 0f;
		ShowImage(first);
		HideFirstRequired = true;
		TutorialState++;
	}

	public void HideFirst()
	{
		HideFirstRequired = false;
		Time.timeScale = 1f;
		HideImage(first);
		Singletone<GameUIController>.instance.ShowGoBreak();
	}

	private void HideImage(GameObject img)
	{
		img.SetActive(false);
	}

	private void ShowImage(GameObject img)
	{
		img.SetActive(true);
	}
}
