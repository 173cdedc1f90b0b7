using System.Collections.Generic;
using UnityEngine;

/// The cave's chests, where the gems are collected, and the jewelery chest.
public class ChestManager : MonoBehaviour
{
    private static ChestManager instance = null;

    public static ChestManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(ChestManager)) as ChestManager;
            if (instance == null)
            {
                Debug.LogError("No ChestManager found!");
            }
        }

        return instance;
    }

    public GameObject chestJewelery;
    // a chest costs chestPrice, and chestPriceIncrease more for each chest the cave already has
    public int chestPrice = 100;
    public int chestPriceIncrease = 100;

    private List<Chest> caveChests = new List<Chest>();
    private int gemCount = 0;
    private int jewelCount = -1;

    public delegate void ChestNumberChangedHandler(int chestCount);
    public event ChestNumberChangedHandler ChestNumberChanged;

    public delegate void GemCountChangedHandler();
    public event GemCountChangedHandler GemCountChanged;

    public GameObject ChestJewelery
    {
        get { return chestJewelery; }
    }

    public void RegisterChest(GameObject chest)
    {
        Chest caveChest = chest.GetComponent<Chest>();
        caveChests.Add(caveChest);

        // the chest's gems are shown by the first chest progress that has no chest yet
        foreach (ChestProgressScript chestProgress in Managers.Objects.ChestProgresses.GetComponentsInChildren<ChestProgressScript>())
        {
            if (chestProgress.Chest == null)
            {
                chestProgress.Chest = caveChest;
                break;
            }
        }

        if (ChestNumberChanged != null)
            ChestNumberChanged(caveChests.Count);
    }

    public GameObject GetNotFullCaveChest()
    {
        foreach (Chest chest in caveChests)
        {
            if (chest.GetNumberOfGemsInChest() < chest.Capacity)
                return chest.gameObject;
        }
        return null;
    }

    public int GetNextChestPrice()
    {
        return chestPrice + caveChests.Count * chestPriceIncrease;
    }

    public int GetOverallChestsCapacity()
    {
        int capacity = 0;
        foreach (Chest chest in caveChests)
            capacity += chest.Capacity;
        return capacity;
    }

    public int GetOverallCollectedGemCount()
    {
        int count = 0;
        foreach (Chest chest in caveChests)
            count += chest.GetNumberOfGemsInChest();
        return count;
    }

    // The gems are counted each frame, so that whatever puts a gem in a chest or takes it out is followed.
    private void Update()
    {
        int newGemCount = GetOverallCollectedGemCount();
        if (newGemCount != gemCount)
        {
            gemCount = newGemCount;
            if (GemCountChanged != null)
                GemCountChanged();
        }

        int newJewelCount = chestJewelery.GetComponent<Chest>().GetNumberOfGemsInChest();
        if (newJewelCount != jewelCount)
        {
            jewelCount = newJewelCount;
            JeweleryGemScript.UpdateJeweleryGems();
        }
    }
}
