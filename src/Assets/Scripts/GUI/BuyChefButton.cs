/*
 * Chef purchase at a fixed price set in the inspector. At Start, the button is disabled and "sold
 * out" is shown if a chef already exists; nothing here updates that state afterwards. A click
 * spawns the chef under the cave and then hands it to the buying manager for placement.
 */
using UnityEngine;
using System.Collections;

public class BuyChefButton : BuyButton
{
    public GameObject soldOutText;
    public int price;
    public override int Price
    {
        get { return price; }
    }

    protected override void OnStart()
    {
        if (Managers.Objects.Chef != null)
        {
            gameObject.GetComponent<UIButton>().controlIsEnabled = false;
            soldOutText.SetActiveRecursively(true);
        }
        else
        {
            soldOutText.SetActiveRecursively(false);
            gameObject.GetComponent<UIButton>().controlIsEnabled = true;
        }
    }

    protected override IEnumerator TurnBuildingOn()
    {
        // Edit mode is left before placing the new item.
        Managers.Objects.EditManager.ExitEditMode();        

        // instantiate new chef
        GameObject chef = (GameObject)Instantiate(Managers.Prefabs.chefPrefab);
        chef.transform.parent = Managers.Objects.Cave.transform;
        // The new chef waits at (999, 999) local until buying mode moves it.
        chef.transform.localPosition = new Vector3(999f, 999f, 0);
        BuyableItem buyable = chef.GetComponent<BuyableItem>();
        buyable.Price = Price;

        // Waits one frame before buying mode receives the spawned item.
        yield return 0;

        // switch building manager
        Managers.Objects.BuyingManager.EnterBuyingMode(buyable);
    }
}
