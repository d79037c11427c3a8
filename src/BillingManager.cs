/*
 * Singleton passing connection and product purchases to UM_InAppPurchaseManager.
 */
using UnityEngine;

public class BillingManager : Singletone<BillingManager>
{
	public void Init()
	{
		UM_InAppPurchaseManager.Connect();
	}

	public void Purchase(string productId)
	{
		UM_InAppPurchaseManager.Purchase(productId);
	}
}
