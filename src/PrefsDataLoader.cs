/*
 * Implements IPlayerDataLoader directly over PlayerPrefs, reading missing ints and floats as 0,
 * and stores int arrays as one pipe-separated string.
 */
using System;
using System.Text;
using UnityEngine;

public class PrefsDataLoader : IPlayerDataLoader
{
	public string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public float GetFloat(string key)
	{
		return PlayerPrefs.GetFloat(key, 0.0f);
	}
	
	public bool HasKey(string key)
	{
		if (PlayerPrefs.HasKey(key))
			return true;
		
		return false;
	}
	
	public void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
	
	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
	
	public void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}
	
	public int[] GetIntArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			// A stored "3|10|7" becomes {3, 10, 7}; a part that is not a number makes
			// Convert.ToInt32 throw.
			string[] valuesInStringFormat = PlayerPrefs.GetString(key).Split('|');
			
			int[] values = new int[valuesInStringFormat.Length];
			for (int i = 0; i < valuesInStringFormat.Length; i++)
			{
				values[i] = Convert.ToInt32(valuesInStringFormat[i]);
			}
			
			return values;
		}
		
		// A missing key gives an empty array, not null.
		return new int[0];
	}
	
	public void SetIntArray(string key, int[] data)
	{
		// An empty array writes nothing, so any earlier value under the key stays.
		if (data.Length == 0)
			return;
		
		StringBuilder valuesInStringFormat = new StringBuilder();
		
		// Every element but the last gets a trailing '|', so {3, 10, 7} becomes "3|10|7".
		for (int i = 0; i < data.Length-1; i++)
		{
			valuesInStringFormat.Append(data[i]).Append('|');
		}
		
		valuesInStringFormat.Append(data[data.Length-1]);
		
		try
		{
			PlayerPrefs.SetString(key, valuesInStringFormat.ToString());
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
}
