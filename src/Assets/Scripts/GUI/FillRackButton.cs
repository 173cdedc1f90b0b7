/*
 * Buys as much food as the player can afford for one rack, up to its free space. It charges the
 * money, adds the food, and shows floating text. When the rack becomes full, it plays an animation
 * and then destroys the button. When nothing is bought, the message tells whether the rack was
 * already full or the money is too low.
 */
using UnityEngine;
using System.Collections;

public class FillRackButton : MonoBehaviour
{
    public FoodRack rackToFill;

    public void OnClick()
    {
        // Example: food price 10, money 25 and 4 free slots give a full price of 40, which is more
        // than 25, so price is 20 and foodAmount is 2.
        int price = rackToFill.GetPriceToFill();
        // This is true when at least one food is affordable. It tells a zero price on a full rack
        // apart from a zero price caused by low money.
        bool isEnoughMoney = Managers.Player.Money >= Managers.Food.FoodPrice;

        // The money is taken before adding food. A zero price leaves both unchanged.
        Managers.Player.Money -= price;
        int foodAmount = price / Managers.Food.FoodPrice;

        rackToFill.AddFoods(foodAmount);

        // A zero price while enough money remains can only mean there was no free slot.
        if (price > 0)
        {
            Managers.Audio.Cash.Play();
            ShowBuyInfo(price, foodAmount);

            if (rackToFill.IsFull())
            {
                animation.Play("bubbleDown");
                // The button object is destroyed 0.4 seconds after the bubble animation ends.
                Destroy(gameObject, animation["bubbleDown"].length + 0.4f);
            }
        }
        else if (isEnoughMoney)
        {
            // since we dont know if button's parent is "check buttons" or Food rack bubble it's better to creade
            // info text as top level object
            LanguageDataPool.Item item = Languages.Instance.GetLocalizedItem("alreadyFull");
            MakeInfoText(item, item.value);
        }
        else
        {
            Managers.Audio.Deny.Play();

            LanguageDataPool.Item item = Languages.Instance.GetLocalizedItem("notEnoughMoney");
            MakeInfoText(item, item.value);

            // indicate money panel
            GameObject GUIMarker = (GameObject)Instantiate(Managers.Prefabs.GUIMarker);
            GUIMarker.transform.parent = Managers.Objects.MoneyTopPanel.transform;
            GUIMarker.transform.localPosition = new Vector3(1.25f, -0.25f, -1);
        }
    }

    private void MakeInfoText(LanguageDataPool.Item item, string text)
    {
        GameObject infoText = (GameObject)Instantiate(Managers.Prefabs.infoTextBig);
        // The text appears one unit above the button in world space.
        infoText.transform.position = transform.position + new Vector3(0, 1f, 0);

        SpriteText t = infoText.GetComponentInChildren<SpriteText>();
        t.renderer.material.color = Color.white;
        // The localized properties are applied first, and the given text then replaces the item's
        // value.
        Languages.Instance.ApplyProperties(t, item);

        t.Text = text;
    }

    private void ShowBuyInfo(int price, int foods)
    {
        StartCoroutine(ShowBuyInfoCoroutine(price, foods));
    }

    private IEnumerator ShowBuyInfoCoroutine(int price, int foods)
    {
        LanguageDataPool.Item item = Languages.Instance.GetLocalizedItem("food");
        MakeInfoText(item, "-$" + price);

        // The second text comes 0.4 seconds later, so the two texts don't appear at once.
        yield return new WaitForSeconds(0.4f);

        MakeInfoText(item, item.value + " +" + foods);
    }
}
