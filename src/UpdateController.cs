/*
 * True only on a version key's first check, and only if the tutorial has ended; that check stores
 * the key.
 */
using UnityEngine;

public class UpdateController
{
	public const string v130 = "v1.3";

	public static bool IsVersionUpdatedTo(string versionCode)
	{
		if (Singletone<PlayerData>.instance.HasKey(versionCode))
		{
			return false;
		}
		Singletone<PlayerData>.instance.SetKey(versionCode);
		if (Singletone<PlayerData>.instance.TutorialEnded)
		{
			return true;
		}
		return false;
	}
}
