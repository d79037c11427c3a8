/// <summary>
/// Device storage behind PlayerData.
/// </summary>
public interface IPlayerDataLoader
{
	/// <summary>
	/// Stores and reads strings, ints and floats by string key, with HasKey telling whether a key
	/// exists.
	/// </summary>
	string GetString(string key);
	int GetInt(string key);
	float GetFloat(string key);
	bool HasKey(string key);
	void SetString(string key, string value);
	void SetInt(string key, int value);
	void SetFloat(string key, float value);
}
