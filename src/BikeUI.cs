using System;
using UnityEngine;

/// <summary>
/// A bike card of the menu, named like its Bikes member; the lock overlay shows while it is locked.
/// </summary>
public class BikeUI : MonoBehaviour
{
	public GameObject LockOverlay;

	public bool isDisabled = false;

	public bool IsLocked;

	public void UpdateState()
	{
		IsLocked = !Singletone<PlayerData>.instance.IsBikeUnlocked((Bikes)Enum.Parse(typeof(Bikes), name));
		LockOverlay.SetActive(IsLocked);
	}
}
