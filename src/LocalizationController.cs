/*
 * Holds the token-to-text table for one language and notifies listeners when it is reloaded. Awake
 * keeps the object across scenes and picks a language. It uses the one saved in PlayerData;
 * otherwise it maps a Belarusian, Russian or Ukrainian device language and anything else to EN.
 * FillLocalizationDict saves the choice, loads the table from the "Localization" sheet through
 * GoogleDocAPI, then raises LocalizationUpdated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationController : SA_Singleton<LocalizationController>
{
	private Dictionary<string, string> localization = new Dictionary<string, string>();

	private LangCode _currentLang = LangCode.EN;

	/// <summary>
	/// Starts with an empty handler, so FillLocalizationDict can invoke it before anyone
	/// subscribes.
	/// </summary>
	public Action LocalizationUpdated = delegate
	{
	};

	public LangCode currentLang
	{
		get
		{
			return _currentLang;
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		InitLocalization();
	}

	private void InitLocalization()
	{
		if (Singletone<PlayerData>.instance.SavedLangCode != LangCode.Undefined)
		{
			FillLocalizationDict(Singletone<PlayerData>.instance.SavedLangCode);
			return;
		}
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Belarusian:
			FillLocalizationDict(LangCode.BY);
			break;
		case SystemLanguage.Russian:
			FillLocalizationDict(LangCode.RU);
			break;
		case SystemLanguage.Ukrainian:
			FillLocalizationDict(LangCode.UA);
			break;
		default:
			FillLocalizationDict(LangCode.EN);
			break;
		}
	}

	public void FillLocalizationDict(LangCode lang)
	{
		_currentLang = lang;
		Singletone<PlayerData>.instance.SavedLangCode = _currentLang;
		GDCellRange langRange = new GDCellRange("B1");
		List<string> langCodes = GoogleDocAPI.GetList<string>("Localization", langRange);
		GDCellRange keyRange = new GDCellRange("A2", GDRanageDirection.Collumn);
		// The list read from B1 holds language codes, and the code's index plus one is passed with
		// the keys from A2 down. For example, codes [EN, RU] give RU the value 2; a code absent
		// from the list gives -1 + 1 = 0.
		GDCellDictionaryRange dictRange = new GDCellDictionaryRange(keyRange, langCodes.IndexOf(lang.ToString()) + 1);
		localization = GoogleDocAPI.GetDictionary<string, string>("Localization", dictRange);
		LocalizationUpdated();
	}

	public string GetLocalizedString(string tocken)
	{
		if (localization.ContainsKey(tocken))
		{
			return localization[tocken];
		}
		// A missing token is logged and returned unchanged, so a label shows the token instead of
		// nothing.
		Debug.LogWarning("No Localization found for " + tocken + ", lang code: " + _currentLang);
		return tocken;
	}
}
