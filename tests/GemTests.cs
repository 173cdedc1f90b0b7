using UnityEngine;
using Xunit;

public class GemTests : GameTest
{
    private Chest BuyChest()
    {
        Open("Cave");
        session.Do("click Toolbar/BuyChest");
        session.Do("place 1 0 0");
        return Find("Chest(Clone)").GetComponent<Chest>();
    }

    [Fact]
    public void GemCountsFollowTheGemsInTheCaveChests()
    {
        BuyChest();

        session.Do("key F3");
        session.Do("wait 1");

        Assert.Equal("9/30", TextOf("ChestProgresses/ChestProgress1/Count"));
        // 9 of 30 gems give 0.3 on both the chest bar and the cave's gem bar.
        Assert.Equal(0.3f, Find("ChestProgresses/ChestProgress1/Bar").GetComponent<UIProgressBar>().Value, 2);
        Assert.Equal(0.3f, Find("GemProgressBar").GetComponent<UIProgressBar>().Value, 2);
    }

    [Fact]
    public void OnlyTheFirstGemsAreDrawnAndNoGemGoesIntoAFullChest()
    {
        Chest chest = BuyChest();

        // Four presses at 9 each would make 36, but the chest stops at 30 and no not-full chest is
        // left.
        for (int i = 0; i < 4; i++)
            session.Do("key F3");

        GemScript[] gems = chest.GetComponentsInChildren<GemScript>();
        Assert.Equal(30, gems.Length);
        // Of the 30 gem objects, only the first ten have their renderer on.
        Assert.True(gems[9].renderer.enabled);
        Assert.False(gems[10].renderer.enabled);
        Assert.Null(Managers.Objects.ChestManager.GetNotFullCaveChest());
        Assert.Equal("30/30", TextOf("ChestProgresses/ChestProgress1/Count"));
    }

    [Fact]
    public void AJewelSoldAddsItsPriceAndItsCountFollows()
    {
        Open("Cave");
        Chest jewelery = Managers.Objects.ChestManager.ChestJewelery.GetComponent<Chest>();
        Assert.Equal("2", TextOf("JeweleryGems/Jewel1/@count"));
        Assert.False(Find("JeweleryGems/Jewel3").GetComponent<MeshRenderer>().enabled);

        session.Do("click Jewel1/SellArrow");

        // Each sale adds 50. Only two jewels are held, so the third click adds nothing and money
        // ends at 300 + 2 × 50 = 400.
        Assert.Equal(350, Managers.Player.Money);
        Assert.Equal(1, jewelery.GetNumberOfGemOfType(GEM_TYPE.GEM_1A));
        Assert.Equal("1", TextOf("JeweleryGems/Jewel1/@count"));

        session.Do("click Jewel1/SellArrow");
        session.Do("click Jewel1/SellArrow");

        Assert.Equal(400, Managers.Player.Money);
        Assert.Equal("0", TextOf("JeweleryGems/Jewel1/@count"));
        Assert.True(Find("JeweleryGems/Jewel1").GetComponent<OnHoverTrigger>().deactivated);
    }
}
