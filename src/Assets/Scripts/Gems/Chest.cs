using UnityEngine;

/// A chest: the gems in it are its children.
public class Chest : MonoBehaviour
{
    public int capacity = 30;
    // only the first gems put in a chest are drawn, the others are in it unseen
    public int displayedGemCount = 10;

    public int Capacity
    {
        get { return capacity; }
    }

    public int GetNumberOfGemsInChest()
    {
        return GetComponentsInChildren<GemScript>().Length;
    }

    public bool ShouldBeNextGemDisplayed()
    {
        return GetNumberOfGemsInChest() < displayedGemCount;
    }

    public bool ExistsGemOfType(GEM_TYPE gemType)
    {
        return GetNumberOfGemOfType(gemType) > 0;
    }

    public int GetNumberOfGemOfType(GEM_TYPE gemType)
    {
        int count = 0;
        foreach (GemScript gem in GetComponentsInChildren<GemScript>())
        {
            if (gem.gemType == gemType)
                count++;
        }
        return count;
    }

    private void ItemBought()
    {
        Managers.Objects.ChestManager.RegisterChest(gameObject);
    }
}
