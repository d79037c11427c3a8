using System;
using UnityEngine;

/// <summary>
/// The player's cash, kept in PlayerData; every change is announced with the new amount.
/// </summary>
public class CashController : Singletone<CashController>
{
	public event Action<int> OnMoneyAmountUpdated = delegate { };

	public int Cash
	{
		get
		{
			return Singletone<PlayerData>.instance.Cash;
		}
	}

	public void AddToPlayerCash(int amount)
	{
		Singletone<PlayerData>.instance.Cash += amount;
		OnMoneyAmountUpdated(Cash);
	}
}
