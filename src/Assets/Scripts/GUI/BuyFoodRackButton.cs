/*
 * Food rack purchase whose price comes from the food manager on every read. Whenever
 * FoodRacksChanged fires, the label is rewritten with the new price. The button is enabled at
 * Start only if FoodRackEnabled is set. A click spawns a rack and hands it to buying mode one
 * frame later.
 */
using UnityEngine;
using System.Collections;

public class BuyFoodRackButton : BuyButton
{
    public override int Price
    {
        get { return Managers.Food.GetNextFoodRackPrice(); }
    }

    protected override void OnStart()
    {
        // change text and price, when rack bought
        Managers.Food.FoodRacksChanged += delegate(int foodRacksCount)
        {
            // This anonymous handler is kept nowhere, so nothing here can remove it. It skips the
            // update when no label is found.
            SpriteText text = GetComponentInChildren<SpriteText>();
            if (text != null)
                text.Text = "" + Price;
        };

        // DISABLE BUTTON IF NOT PAID
        gameObject.GetComponent<UIButton>().controlIsEnabled = Managers.Player.FoodRackEnabled;
    }

    protected override IEnumerator TurnBuildingOn()
    {
        Managers.Objects.EditManager.ExitEditMode();

        // Spawn food rack
        GameObject newRack = (GameObject)Instantiate(Managers.Prefabs.foodRackPrefab);
        // The rack waits at (999, 999) until buying mode places it.
        newRack.transform.localPosition = new Vector3(999f, 999f, 0f);
        BuyableItem buyable = newRack.GetComponent<BuyableItem>();
        buyable.Price = Price;

        yield return 0;

        Managers.Objects.BuyingManager.EnterBuyingMode(buyable);
    }
}
