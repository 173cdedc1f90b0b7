using UnityEngine;

/// The chapter's three dragons, in the order their tabs open.
public enum CHAPTER_DRAGON_ORDER
{
    FIRST,
    SECOND,
    THIRD
}

/// What the player has in the cave: money, essences, the tabs and the shop unlocked, the population.
public class PlayerManager : MonoBehaviour
{
    public int Money { get; set; }
    public int Essences { get; set; }

    public bool Dragon1Enabled { get; set; }
    public bool Dragon2Enabled { get; set; }
    public bool Dragon3Enabled { get; set; }
    public bool FoodRackEnabled { get; set; }
    public bool ChestEnabled { get; set; }
    public bool ChefEnabled { get; set; }
    public bool TrollEnabled { get; set; }
    public bool GremlinEnabled { get; set; }
    public bool GnomeEnabled { get; set; }
    public bool ShopEnabled { get; set; }

    public int CavePopulation { get; set; }
    public int MaxCavePopulation { get; set; }

    public bool CavePopulationMaxed
    {
        get { return CavePopulation >= MaxCavePopulation; }
    }

    public bool IsDragonEnabled(CHAPTER_DRAGON_ORDER dragonOrder)
    {
        switch (dragonOrder)
        {
            case CHAPTER_DRAGON_ORDER.FIRST:
                return Dragon1Enabled;
            case CHAPTER_DRAGON_ORDER.SECOND:
                return Dragon2Enabled;
            default:
                return Dragon3Enabled;
        }
    }
}
