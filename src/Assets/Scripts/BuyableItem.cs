using UnityEngine;

/// An item being bought: placing it pays for it, ending the buying without placing it removes it.
public class BuyableItem : MonoBehaviour
{
    private bool isBuying;
    private bool bought;

    public int Price { get; set; }

    public bool IsBuying
    {
        get { return isBuying; }
        set
        {
            isBuying = value;
            if (!isBuying && !bought)
            {
                SendMessage("ItemBuyingCancelled");
                Destroy(gameObject);
            }
        }
    }

    public void Place()
    {
        bought = true;
        Managers.Player.Money -= Price;
        SendMessage("ItemBought");
        Managers.Objects.BuyingManager.ExitBuyingModeItemBought();
    }
}
