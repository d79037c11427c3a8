/*
 * Shows the player's cash as "$ " followed by the amount in the Text on the same object. The label
 * is filled once in Start and again on every CashController money event; the handler is removed on
 * destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyLabelUI : MonoBehaviour
{
	Text _text;

	void Start()
	{
		_text = GetComponent<Text>();
		this.OnCashUpdate();

        Singletone<CashController>.instance.OnMoneyAmountUpdated += this.OnMoneyAmountUpdated;
	}

    void OnMoneyAmountUpdated(int updatedCash)
    {
        // The amount passed with the event is ignored, and Cash is read again instead.
        this.OnCashUpdate();
    }

	void OnCashUpdate()
	{
		_text.text = "$ " + Singletone<CashController>.instance.Cash;
	}

	void OnDestroy()
	{
        // Removes the handler only when a CashController instance still exists.
        if (Singletone<CashController>.HasInstance)
        {
            Singletone<CashController>.instance.OnMoneyAmountUpdated -= this.OnMoneyAmountUpdated;
        }
	}
}
