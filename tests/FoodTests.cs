using UnityEngine;
using Xunit;

public class FoodTests : GameTest
{
    private FoodRack rack;

    // A food rack bought and placed (money 300 -> 200), full, less the food taken.
    private void BuyRack(int foodTaken)
    {
        Open("Cave");
        session.Do("click Toolbar/BuyFoodRack");
        session.Do("place 3 0 0");
        rack = Find("FoodRack(Clone)").GetComponent<FoodRack>();
        for (int i = 0; i < foodTaken; i++)
            rack.GetFood();
    }

    private static float FoodBar()
    {
        return Find("FoodProgressBar").GetComponent<UIProgressBar>().Value;
    }

    [Fact]
    public void FillingARackBuysTheMissingFoodAndTheBubbleGoes()
    {
        BuyRack(3);
        // A full rack holds 5 food, so taking 3 leaves 2 and the bar reads 2/5 = 0.4.
        Assert.Equal(0.4f, FoodBar(), 2);

        session.Do("click FoodRack(Clone)/FillBubble");
        session.Do("wait 0.5");

        // Each missing food costs 1, so 3 missing take money from 200 to 197.
        Assert.Equal(197, Managers.Player.Money);
        Assert.True(rack.IsFull());
        Assert.Equal(new[] { "-$3", "Food +3" }, InfoTexts());
        Assert.Equal(1f, FoodBar());
        Assert.Null(Find("FoodRack(Clone)/FillBubble"));

        // a second rack's bubble is its own, not playing the first one's animation
        session.Do("click Toolbar/BuyFoodRack");
        // FindLast picks the newest rack, not the filled one found by name earlier.
        GameObject second = Engine.SceneObjects().FindLast(delegate(GameObject go) { return go.name == "FoodRack(Clone)"; });
        Assert.False(second.transform.FindChild("FillBubble").animation.IsPlaying("bubbleDown"));
    }

    [Fact]
    public void TooLittleMoneyFillsTheRackInPartAndTheBubbleStays()
    {
        BuyRack(3);
        Managers.Player.Money = 2;

        session.Do("click FoodRack(Clone)/FillBubble");

        // Money of 2 buys two of the three missing food at 1 each. The count goes from 2 to 4, and
        // the bubble stays because the rack is not full.
        Assert.Equal(0, Managers.Player.Money);
        Assert.Equal(4, rack.FoodCount);
        Assert.NotNull(Find("FoodRack(Clone)/FillBubble"));
    }

    [Theory]
    [InlineData(0, 200, "Already full!")]
    [InlineData(1, 0, "Not enough money!")]
    public void NothingIsBoughtForAFullRackOrWithNoMoney(int foodTaken, int money, string reason)
    {
        BuyRack(foodTaken);
        Managers.Player.Money = money;

        session.Do("click FoodRack(Clone)/FillBubble");

        Assert.Equal(money, Managers.Player.Money);
        Assert.Equal(new[] { reason }, InfoTexts());
        // Only the no-money case plays the deny sound; a full rack just shows its message.
        Assert.Equal(money == 0, Managers.Audio.Deny.isPlaying);
    }

    [Fact]
    public void ARackLaysItsFoodOnItsFoodPointGivesItOneByOneAndIsClickableByNight()
    {
        BuyRack(0);
        Transform foodPoint = rack.transform.FindChild("FoodPoint");
        Assert.Equal(5, foodPoint.GetComponentsInChildren<FoodScript>().Length);
        // The first of the five food lies at x -1.5 on the food point.
        Assert.Equal(-1.5f, foodPoint.GetComponentsInChildren<FoodScript>()[0].transform.localPosition.x, 3);

        GameObject food = rack.GetFood();

        Assert.NotNull(food.GetComponent<FoodScript>());
        Assert.Null(food.transform.parent);
        Assert.Equal(4, rack.FoodCount);
        // One food taken at 1 each makes the price to fill the rack 1.
        Assert.Equal(1, rack.GetPriceToFullFill());

        rack.FoodCount = 2;
        rack.Restore();
        session.Do("wait 0.1");
        Assert.Equal(2, foodPoint.GetComponentsInChildren<FoodScript>().Length);

        // After 20 seconds the collider is 2.7 wide, and ten seconds later it shrinks to 0.01.
        session.Do("wait 20");
        Assert.Equal(2.7f, rack.GetComponent<BoxCollider>().size.x);
        session.Do("wait 10");
        Assert.Equal(0.01f, rack.GetComponent<BoxCollider>().size.x);
    }
}
