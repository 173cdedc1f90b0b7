using UnityEngine;
using Xunit;

/// <summary>
/// Drives the Cave toolbar through session commands to check buying. A click starts a purchase on
/// BuyingManager, and placing the item pays for it and registers it. Too little money, a full cave,
/// a locked tab or a cancel ends the purchase with nothing paid. The setUp delegate passed to Open
/// changes player state before the scene's scripts start, which is how each refusal case is set up.
/// Starting money is 300, as the refusal and cancel tests assert.
/// </summary>
public class BuyingTests : GameTest
{
    [Fact]
    public void APlacedChestIsPaidAndRegistered()
    {
        Open("Cave");
        Assert.Equal("100", TextOf("Toolbar/BuyChest/Price"));

        session.Do("click Toolbar/BuyChest");
        Assert.True(Managers.Objects.BuyingManager.IsBuying);
        session.Do("place 1 0 0");

        // Money is the starting 300 less the price of 100 shown before the click, and the next
        // chest's price then reads 200.
        Assert.Equal(200, Managers.Player.Money);
        Assert.False(Managers.Objects.EditManager.InEditMode);
        Assert.Equal("0/30", TextOf("ChestProgresses/ChestProgress1/Count"));
        Assert.Equal("200", TextOf("Toolbar/BuyChest/Price"));
        Assert.NotNull(Managers.Objects.ChestManager.GetNotFullCaveChest());
    }

    [Fact]
    public void TooLittleMoneyIsDeniedAndNothingIsBought()
    {
        // 99 is one short of the chest price of 100.
        Open("Cave", delegate { Managers.Player.Money = 99; });

        session.Do("click Toolbar/BuyChest");

        Assert.True(Managers.Audio.Deny.isPlaying);
        Assert.Equal(new[] { "Not enough money!" }, InfoTexts());
        Assert.NotNull(Find("MoneyTopPanel/GUIMarker(Clone)"));
        Assert.False(Managers.Objects.BuyingManager.IsBuying);
    }

    [Fact]
    public void ANestIsNotBoughtWhenTheCavePopulationIsMaxed()
    {
        Open("Cave", delegate
        {
            Managers.Player.TrollEnabled = true;
            // Filling the cave up to its maximum before start makes the nest purchase refused at
            // once.
            Managers.Player.CavePopulation = Managers.Player.MaxCavePopulation;
        });

        session.Do("click Toolbar/BuyTroll");

        Assert.Equal(new[] { "Expand your cave first!" }, InfoTexts());
        Assert.False(Managers.Objects.BuyingManager.IsBuying);
        Assert.Equal(300, Managers.Player.Money);
    }

    [Fact]
    public void LockedTabsAndASoldOutChefCannotBeBought()
    {
        // A chef object assigned before start makes the chef button disabled and shown as sold
        // out.
        Open("Cave", delegate { Managers.Objects.chef = new GameObject("Chef"); });

        Assert.False(Find("Toolbar/BuyGnome").GetComponent<UIButton>().controlIsEnabled);
        Assert.False(Find("Toolbar/BuyChef").GetComponent<UIButton>().controlIsEnabled);
        Assert.True(Find("Toolbar/BuyChef/SoldOut").active);

        session.Do("click Toolbar/BuyGnome");

        Assert.False(Managers.Objects.BuyingManager.IsBuying);
    }

    [Theory]
    [InlineData("click Toolbar/BuyFoodRack")]
    [InlineData("key Escape")]
    [InlineData("click Toolbar/Edit")]
    public void BuyingCancelledRemovesTheItemUnpaid(string cancel)
    {
        Open("Cave");
        session.Do("click Toolbar/BuyFoodRack");
        Assert.NotNull(Find("FoodRack(Clone)"));

        // Each of the three inputs is a click on the same buy button, Escape or the edit button.
        // Each must remove the unplaced rack without opening the escape menu or edit mode, and
        // leave the money at 300.
        session.Do(cancel);

        Assert.Null(Find("FoodRack(Clone)"));
        Assert.False(Managers.Objects.BuyingManager.IsBuying);
        Assert.False(Managers.Objects.EditManager.InEditMode);
        Assert.False(Managers.Objects.EscapeMenu.GetComponent<TransitionScript>().IsShown);
        Assert.Equal(300, Managers.Player.Money);
    }

    [Fact]
    public void TheEditButtonSwitchesEditMode()
    {
        Open("Cave");

        session.Do("click Toolbar/Edit");
        Assert.True(Managers.Objects.EditManager.InEditMode);

        session.Do("click Toolbar/Edit");
        Assert.False(Managers.Objects.EditManager.InEditMode);
    }
}
