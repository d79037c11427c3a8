/*
 * On click, passes the chosen lang to LocalizationController.FillLocalizationDict.
 */
using UnityEngine;

public class LocalizatioButton : MonoBehaviour
{
	public LangCode lang;
	public void OnLocalizationClick()
	{
		SA_Singleton<LocalizationController>.instance.FillLocalizationDict(lang);	
	}
}
