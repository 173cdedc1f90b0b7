/*
 * Chest purchase whose price is asked from ChestManager on every read, so it rises as more chests
 * are bought. OnStart subscribes RefreshPrice to ChestNumberChanged to keep the label current, and
 * the button is enabled only if the player has ChestEnabled. A click spawns a chest and passes it
 * to buying mode one frame later.
 */
using UnityEngine;
using System.Collections;

public class BuyChestButton : BuyButton
{
    public override int Price
    {
        get { return Managers.Objects.ChestManager.GetNextChestPrice(); }
    }

    protected override void OnStart()
    {
        // change text and price, when chest bought
        Managers.Objects.ChestManager.ChestNumberChanged += RefreshPrice;
        // DISABLE BUTTON IF NOT PAID
        gameObject.GetComponent<UIButton>().controlIsEnabled = Managers.Player.ChestEnabled;
    }

    private void RefreshPrice(int chestCount)
    {
        // The count argument is ignored; the price is fetched again from ChestManager.
        string newPrice = "" + Price;
        SpriteText text = GetComponentInChildren<SpriteText>();
        if (text != null)
            text.Text = newPrice;
    }

    protected override IEnumerator TurnBuildingOn()
    {
        Managers.Objects.EditManager.ExitEditMode();

        // Spawn chest
        GameObject newChest = (GameObject)Instantiate(Managers.Prefabs.chestPrefab);
        // The chest has no parent here, so its local position equals its world position.
        newChest.transform.localPosition = new Vector3(999f, 999f, 0f);
        BuyableItem buyable = newChest.GetComponent<BuyableItem>();
        buyable.Price = Price;

        yield return 0;

        Managers.Objects.BuyingManager.EnterBuyingMode(buyable);
    }
}
