/*
 * Gremlin nest purchase at a fixed price, enabled only while the player has GremlinEnabled. When
 * the cave population is maxed, the click shows the "expandCave" message and a marker on the top
 * panel instead of buying. Otherwise it spawns the nest prefab, sets its BuyableItem price, and
 * enters buying mode one frame later.
 */
using UnityEngine;
using System.Collections;

public class BuyGremlinButton : BuyButton
{
    public GameObject nestPrefab;
    public int price;
    public override int Price
    {
        get { return price; }
    }

    protected override void OnStart()
    {
        // The unlock state is read once, at Start.
        gameObject.GetComponent<UIButton>().controlIsEnabled = Managers.Player.GremlinEnabled;
    }

    protected override IEnumerator TurnBuildingOn()
    {
        Managers.Objects.EditManager.ExitEditMode();        

        // Spawn nest
        GameObject newNest = (GameObject)Instantiate(nestPrefab);
        newNest.transform.localPosition = new Vector3(999f, 999f, 0f);
        BuyableItem buyable = newNest.GetComponent<BuyableItem>();
        // The price is copied onto the item now, so buying mode charges this button's price.
        buyable.Price = Price;

        yield return 0;

        Managers.Objects.BuyingManager.EnterBuyingMode(buyable);
    }

    protected override bool CanBuyWithMoney()
    {
        // Blocks the purchase when the population cap is reached, even with enough money.
        return !Managers.Player.CavePopulationMaxed;
    }

    protected override void ShowCantBuyWithMoneyReason()
    {
        // create info text
        GameObject infoText = (GameObject)Instantiate(Managers.Prefabs.infoTextBig);
        Vector3 myPos = transform.position;
        infoText.transform.position = new Vector3(myPos.x, myPos.y + 2, myPos.z - 1);
        Languages.Instance.SimpleLocalization(infoText.GetComponentInChildren<SpriteText>(), "expandCave");

        // indicate population
        GameObject GUIMarker = (GameObject)Instantiate(Managers.Prefabs.GUIMarker);
        GUIMarker.transform.parent = Managers.Objects.MoneyTopPanel.transform;
        // This marker sits at x -2 on the top panel, apart from the money marker used for low
        // funds.
        GUIMarker.transform.localPosition = new Vector3(-2, -0.25f, -1);
    }
}
