/*
 * Offers a one-time cash reward. A PlayerData key named after this GameObject marks the reward as
 * claimed. Start hides the label once it is claimed, and otherwise shows "$" followed by the
 * amount. FreeClick pays and sets the key only if it is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFreeMoneyForClick : MonoBehaviour
{
    public Text moneyLabel;
    public int amount = 100;

    void Start()
    {
        if (Singletone<PlayerData>.instance.HasKey(gameObject.name))
        {
            moneyLabel.gameObject.SetActive(false);
        }
        else
        {
            moneyLabel.text = "$" + amount;
            moneyLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// AddMoney has no claim check of its own, so calling it directly pays every time.
    /// </summary>
    public void AddMoney()
    {
        moneyLabel.gameObject.SetActive(false);
        Singletone<CashController>.instance.AddToPlayerCash(amount);
    }

    public void FreeClick()
    {
        if (!Singletone<PlayerData>.instance.HasKey(gameObject.name))
        {
            this.AddMoney();

            // The key is the object's name, so objects with the same name share a single claim.
            Singletone<PlayerData>.instance.SetKey(gameObject.name);
        }
    }
}
