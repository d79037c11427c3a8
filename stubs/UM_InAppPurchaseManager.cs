// Stand-in for the in-app billing service: it connects, and every purchase answers unpaid.
using System;
using UnityEngine;

public class UM_PurchaseResult
{
	public string ProductId;
	public bool isSuccess;
}

public static class UM_InAppPurchaseManager
{
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction = delegate { };

	public static void Connect()
	{
		Debug.Log("billing: connected");
	}

	public static void Purchase(string productId)
	{
		Debug.Log("billing: " + productId + " is not paid");
		UM_PurchaseResult result = new UM_PurchaseResult();
		result.ProductId = productId;
		result.isSuccess = false;
		OnPurchaseFlowFinishedAction(result);
	}
}
