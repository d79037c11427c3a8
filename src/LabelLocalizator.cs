/*
 * Sets the Text on its object to the localized string for token at Start, and again on each
 * LocalizationUpdated event; OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelLocalizator : MonoBehaviour
{
	public string token;

	private Text _text;

	private void Start()
	{
		_text = GetComponent<Text>();
		UpdateLocalization();
		LocalizationController.instance.LocalizationUpdated += LocalizationUpdated;
	}

	private void LocalizationUpdated()
	{
		UpdateLocalization();
	}

	private void UpdateLocalization()
	{
		_text.text = LocalizationController.instance.GetLocalizedString(token);
	}

	private void OnDestroy()
	{
		if (LocalizationController.HasInstance)
		{
			LocalizationController.instance.LocalizationUpdated -= LocalizationUpdated;
		}
	}
}
