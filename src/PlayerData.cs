/*
 * Declares bike and region enums and a singleton of player settings and progress kept in
 * PlayerPrefs through PrefsDataLoader. Most properties read their key on every get and write
 * through on every set, so backing fields only hold the last value. Unlocks and flags are
 * presence-only keys.
 */
using System;
using UnityEngine;

public enum Bikes
{
	/// <summary>
	/// Bike names double as unlock keys through ToString, so renaming a member drops its saved
	/// unlock.
	/// </summary>
	MotoA_00 = 0,
	MotoA_01,
	MotoA_02,
	MotoB_00,
	MotoB_01,
	MotoB_02,
	MotoC_00,
	MotoC_01,
	MotoC_02,
}

public enum UserLocation
{
	Undefined = -1,
	Sng,
	Other
}
public class PlayerData : Singletone<PlayerData>
{
	#region [ SystemSettings ]
	private const string PLAYER_LEVEL 		= "PLAYER_LEVEL";
	private const string CURRENT_MOTO_NAME 	= "CURRENT_CAR_NAME";
	private const string MUSIC_VOLUME 		= "MUSIC_VOLUME";
	private const string SOUND_VOLUME 		= "SOUND_VOLUME";
	private const string MAIN_MENU_STATE	= "MAIN_MENU_STATE";
	private const string TUTORIAL_ENDED 	= "TUTORIAL";	

	private IPlayerDataLoader _dataLoader;
	
	private const string CASH 				= "CASH";
	private const string VERSION_REWARD 	= "VERSION_REWARD";
	
    #endregion

	
	/// <summary>
	/// Set in the constructor so the loader exists before Awake calls LoadPlayerData.
	/// </summary>
	protected PlayerData() : base()
	{
		_dataLoader = new PrefsDataLoader();
	}
	
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		LoadPlayerData();
	}
	
	private void LoadPlayerData()
	{
		_currentMotoName			= _dataLoader.GetString(CURRENT_MOTO_NAME);
	}
    
	#region [ Properties ]
	public bool TutorialEnded
	{
		get
		{
			return _dataLoader.HasKey(TUTORIAL_ENDED);
		}
		set
		{
			// Setting false does nothing: the key is never deleted, so once true it stays true.
			if (value)
				_dataLoader.SetInt(TUTORIAL_ENDED, 1);
		}
	}
	
	private int _playerLevel = 1;
	
	public int PlayerLevel
	{
		get
		{
			// A missing or zero stored level reads as 1, since GetInt returns 0 for a missing key.
			_playerLevel = _dataLoader.GetInt(PLAYER_LEVEL) == 0 ? 1 : _dataLoader.GetInt(PLAYER_LEVEL);
			return _playerLevel;
		}
		set
		{
			_playerLevel = value;
			_dataLoader.SetInt(PLAYER_LEVEL, _playerLevel);
		}
	}

	private string _currentMotoName;
	
	public string CurrentMotoName
	{
		get
		{
			_currentMotoName			= _dataLoader.GetString(CURRENT_MOTO_NAME);
			return _currentMotoName;    
		}
		set
		{
			_currentMotoName			= value;
			_dataLoader.SetString(CURRENT_MOTO_NAME, _currentMotoName);
		}
	}	

	private float musicValue;

	public float MusicVolume
	{
		get
		{
			// Defaults to 0.3 until a volume is saved; a saved 0 stays 0 because only HasKey is
			// checked, not the value.
			if( _dataLoader.HasKey(MUSIC_VOLUME) )

				musicValue 			= _dataLoader.GetFloat(MUSIC_VOLUME);        
			else
				musicValue 			= 0.3f;
			
			return musicValue;
		}
		set
		{
			musicValue 			= value;
			_dataLoader.SetFloat(MUSIC_VOLUME, musicValue);
		}
	}
	
	private float soundValue;
	public float SoundVolume
	{
		get
		{
			// Same rule as MusicVolume, with a default of 0.7.
			if( _dataLoader.HasKey(SOUND_VOLUME) )
				soundValue 			= _dataLoader.GetFloat(SOUND_VOLUME);
			else
				soundValue 			= 0.7f;
			
			return soundValue;
		}
		set
		{
			soundValue 			= value;
			_dataLoader.SetFloat(SOUND_VOLUME, soundValue);
		}
	}
	
	private int mainMenuState;
	public int MainMenuState
	{
		get
		{
			mainMenuState 				= _dataLoader.GetInt(MAIN_MENU_STATE);
			return mainMenuState;
		}
		set
		{
			mainMenuState		= value;
			_dataLoader.SetInt(MAIN_MENU_STATE, mainMenuState);
		}
	}
	

	
	public bool IsBlockUnlocked(TrackBlocks block)
	{
		switch(block)
		{
		// Cube_1 is always unlocked; other blocks need a saved key of "Block_" plus the name, e.g.
		// Block_forest.
		case TrackBlocks.Cube_1:
			return true;
		default:
			break;
		}
				
		if (_dataLoader.HasKey("Block_" + block))
			return true;
		
		return false;
	}
	
	public void UnlockBlock(TrackBlocks block)
	{
		_dataLoader.SetInt("Block_" + block, 1);
	}
	
	public bool IsBikeUnlocked(Bikes bike)
	{
		switch(bike)
		{
		// MotoA_00 is always unlocked; others need a key equal to the bike name, such as MotoB_01.
		case Bikes.MotoA_00:
			return true;
		default:
			break;
		}
		
		if (_dataLoader.HasKey(bike.ToString()))
			return true;
		
		return false;
	}
	public void UnlockBike(Bikes bike)
	{
		_dataLoader.SetInt(bike.ToString(), 1);
	}
	
	public bool IsAlreadyRated
	{
		get
		{
			if(_dataLoader.HasKey("IsAlreadyRated")) return true;
			else return false;
		}
	}
	public void ApproveRatedState(int k)
	{
		_dataLoader.SetInt("IsAlreadyRated",k);
	}
	
	public int Cash
	{
		get
		{
			return _dataLoader.GetInt(CASH);
		}
		set
		{
			_dataLoader.SetInt(CASH, value);
		}
	}
	
	public LangCode SavedLangCode
	{
		get
		{
			if(_dataLoader.HasKey("SavedLangCode"))
			{
				// Enum.Parse throws if the saved text no longer names a LangCode member.
				return (LangCode)Enum.Parse(typeof(LangCode), _dataLoader.GetString("SavedLangCode"));
			}
			return LangCode.Undefined;
		}	
		set
		{
			_dataLoader.SetString("SavedLangCode",value.ToString());
		}
	}
		
	public static UserLocation CurrentLocation
	{
		get
		{
			// Russian, Ukrainian and Belarusian system languages map to Sng; every other language
			// maps to Other.
			switch (Application.systemLanguage)
			{
				case SystemLanguage.Russian:
				case SystemLanguage.Ukrainian:
				case SystemLanguage.Belarusian:
					return UserLocation.Sng;
				default: 
					return UserLocation.Other;
			}
		}
	}
	#endregion
	
    #region [ Additional Generalized methods ]

    public bool HasKey(string key)
    {     
        return _dataLoader.HasKey(key);
    }    
	
	public void SetKey(string key)
	{
	    // Stores the key as its own value; only its presence matters to HasKey.
	    _dataLoader.SetString(key,key);
	}
    #endregion
}
